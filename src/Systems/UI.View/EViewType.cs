/*
 * View kinds; also the container ids under which IView is resolved.
 */
namespace PC.UI {

    public enum EViewType {
        Default,
        DepositGroup,
        BuildingPriority,
        NeedsFilter,
        District
    }
}

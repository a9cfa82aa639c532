/*
 * Read-only tick counter; PCTimeManager adds one per update.
 */
namespace PC {

    public interface ITimeManager {
        int CurrentTick { get; }
    }
}

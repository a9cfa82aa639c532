/*
 * Adds a late callback, which OnLateUpdate calls only on registered objects implementing it.
 */
namespace PC {

    public interface IUpdatableWithLateUpdate : IUpdatable {
        void PCLateUpdate();
    }
}

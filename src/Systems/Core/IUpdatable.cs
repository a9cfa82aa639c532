/*
 * Per-frame callback that PCUpdateController calls on each registered object.
 */
namespace PC {

    public interface IUpdatable {
        void PCUpdate();
    }
}

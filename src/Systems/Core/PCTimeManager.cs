/*
 * Counts updates: CurrentTick starts at zero and rises by one per PCUpdate.
 */
namespace PC {

    public class PCTimeManager : ITimeManager, IUpdatable {
        public int CurrentTick { get; private set; }

        public void PCUpdate() {
            CurrentTick++;
        }
    }
}

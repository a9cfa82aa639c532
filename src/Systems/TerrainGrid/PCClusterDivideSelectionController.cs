/*
 * Tracks a divide in progress: StartDivide sets the flag, StopDivide clears it, and
 * IsActiveEditing reports it.
 */
namespace PC.TerrainGrid {

    public class PCClusterDivideSelectionController {
        private bool IsDividing;

        public bool IsActiveEditing() {
            return IsDividing;
        }

        public void StartDivide() {
            IsDividing = true;
        }

        public void StopDivide() {
            IsDividing = false;
        }
    }
}

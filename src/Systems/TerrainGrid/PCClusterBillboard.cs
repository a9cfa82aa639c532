/*
 * StartDrag remembers the controller and makes this billboard its dragging one; CancelDrag clears
 * that slot.
 */
namespace PC.TerrainGrid {

    public class PCClusterBillboard {
        private PCTerrainGridSelectionController SelectionController;

        public void StartDrag(PCTerrainGridSelectionController selectionController) {
            SelectionController = selectionController;
            selectionController.ActiveDraggingBillboard = this;
        }

        public void CancelDrag() {
            // Called before StartDrag, SelectionController is null and this throws
            // NullReferenceException.
            SelectionController.ActiveDraggingBillboard = null;
        }
    }
}

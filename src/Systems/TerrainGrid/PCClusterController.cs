/*
 * Holds a settable transfer-mode flag and has no other behavior.
 */
namespace PC.TerrainGrid {

    public class PCClusterController {
        public bool IsInTransferMode { get; set; }
    }
}

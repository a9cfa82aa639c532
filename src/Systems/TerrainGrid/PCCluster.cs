/*
 * A district's selection flag; selecting or deselecting twice changes nothing more.
 */
namespace PC.TerrainGrid {

    public class PCCluster {
        public bool IsSelected { get; private set; }

        public void SelectCluster() {
            IsSelected = true;
        }

        public void DeselectCluster() {
            IsSelected = false;
        }
    }
}

/*
 * Holds the visible grid overlays as names in a set, toggled by one setter per overlay, plus the
 * billboard being dragged, if any.
 */
using System.Collections.Generic;

namespace PC.TerrainGrid {

    public class PCTerrainGridSelectionController {
        /// <summary>
        /// Enumerates alphabetically: showing NeedsFilter, then Default, lists "Default,
        /// NeedsFilter". The field is readonly, but callers can still add or remove entries
        /// directly.
        /// </summary>
        public readonly SortedSet<string> VisibleOverlays = new SortedSet<string>();

        /// <summary>
        /// Null means no drag; PCClusterBillboard sets and clears it.
        /// </summary>
        public PCClusterBillboard ActiveDraggingBillboard { get; set; }

        public bool IsActiveDraggingBillboard() {
            return ActiveDraggingBillboard != null;
        }

        /// <summary>
        /// The five public setters differ only in the overlay name they pass.
        /// </summary>
        public void SetDefaultViewVisibilty(bool visible) {
            SetOverlayVisibility("Default", visible);
        }

        public void SetBuildingPriorityViewVisibilty(bool visible) {
            SetOverlayVisibility("BuildingPriority", visible);
        }

        public void SetNeedsFilterViewVisibilty(bool visible) {
            SetOverlayVisibility("NeedsFilter", visible);
        }

        public void SetDepositFilterViewVisibilty(bool visible) {
            SetOverlayVisibility("DepositFilter", visible);
        }

        public void SetClusterFilterViewVisibilty(bool visible) {
            SetOverlayVisibility("ClusterFilter", visible);
        }

        /// <summary>
        /// Add and Remove are idempotent: showing twice keeps one entry, and hiding an absent
        /// overlay changes nothing.
        /// </summary>
        private void SetOverlayVisibility(string overlay, bool visible) {
            if (visible) {
                VisibleOverlays.Add(overlay);
            }
            else {
                VisibleOverlays.Remove(overlay);
            }
        }
    }
}

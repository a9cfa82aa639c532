/*
 * The default mode only switches the selection controller's default visibility and adds no input
 * handling, so it never hides itself.
 */
using PC.TerrainGrid;
using UnityEngine;
using Zenject;

namespace PC.UI {
    public class PCViewDefault : PCView {
        [SerializeField]
        [Inject]
        private LazyInject<PCTerrainGridSelectionController> SelectionController;

        public override void Initialize(EViewType viewType) {
            base.Initialize(viewType);
        }

        /// <summary>
        /// The manager calls this from its late update rather than at the moment of the switch.
        /// </summary>
        internal override void DoShow() {
            SelectionController.Value.SetDefaultViewVisibilty(true);
            base.DoShow();
        }

        internal override void DoHide() {
            SelectionController.Value.SetDefaultViewVisibilty(false);
            base.DoHide();
        }
    }
}

/*
 * Building-priority mode: showing and hiding it switches the selection controller's
 * building-priority visibility, and while it is active a right-click closes it.
 */
using PC.PCInput;
using PC.TerrainGrid;
using UnityEngine;
using Zenject;

namespace PC.UI {
    public class PCViewBuildingPriority : PCView {
        [SerializeField][Inject]
        private LazyInject<PCTerrainGridSelectionController> SelectionController;
        
        [Inject]
        private IInputManager InputManager;

        private bool ReadyToHide;

        public override void Initialize(EViewType viewType) {
            base.Initialize(viewType);
        }


        /// <summary>
        /// Right-click gesture: a press arms ReadyToHide, and the release hides the view only if it
        /// is still armed. Moving the mouse past the interaction threshold while the button is
        /// held, or any frame with no button state, disarms it. So a press, drag and release leaves
        /// the view open.
        /// </summary>
        public override void OnUpdate() {
            base.OnUpdate();
            if (InputManager.IsMouseRightButtonDown) {
                ReadyToHide = true;
            }
            else if (InputManager.IsMouseRightButtonUp) {
                if (ReadyToHide) {
                    Hide();
                }
                ReadyToHide = false;
            }
            else if (InputManager.IsMouseRightButton) {
                if (InputManager.MouseAxisExceedsInteractionThreshold) {
                    ReadyToHide = false;
                }
            }
            else {
                ReadyToHide = false;
            }
        }

        internal override void DoShow() {
            // The controller is updated before base.DoShow, so EventShow handlers see the new
            // visibility.
            SelectionController.Value.SetBuildingPriorityViewVisibilty(true);
            base.DoShow();
        }

        internal override void DoHide() {
            SelectionController.Value.SetBuildingPriorityViewVisibilty(false);
            base.DoHide();
        }
    }
}

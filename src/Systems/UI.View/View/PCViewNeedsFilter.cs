/*
 * Needs-filter mode: showing it turns on the selection controller's needs filter, switches the
 * heatmap to its NeedsFilter type and raises the audio-snapshot event with "Pause". Hiding it
 * restores the Default heatmap and sends "Default". While the view is active, a right-click that
 * is pressed and released without moving past the interaction threshold hides it.
 */
using PC.PCInput;
using PC.TerrainGrid;
using PC.WorldView;
using UnityEngine;
using VM;
using Zenject;

namespace PC.UI {
    public class PCViewNeedsFilter : PCView {
        [SerializeField]
        [Inject]
        private LazyInject<PCTerrainGridSelectionController> SelectionController;
        [SerializeField]
        [Inject]
        private LazyInject<PCHeatmapController> HeatmapController;

        [Inject]
        private IInputManager InputManager;

        [Inject(Id = "CoreEventAudioSnapshotChanged")]
        private PCCoreEventStringParameter CoreEventAudioSnapshotChanged;
        private bool ReadyToHide;

        public override void Initialize(EViewType viewType) {
            base.Initialize(viewType);
        }

        public override void OnUpdate() {
            base.OnUpdate();
            // Same gesture as the building-priority view: a press arms it, a drag past the
            // threshold or a frame with no button state disarms it, and the release hides the view
            // only if it is armed.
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
            SelectionController.Value.SetNeedsFilterViewVisibilty(true);
            // base.DoShow runs before the heatmap and audio changes, so EventShow handlers still
            // see the old heatmap type.
            base.DoShow();

            HeatmapController.Value.ChangeHeatmapViewType(PCHeatmapController.EHeatmapViewType.NeedsFilter);

            CoreEventAudioSnapshotChanged.Invoke("Pause");
        }

        internal override void DoHide() {
            SelectionController.Value.SetNeedsFilterViewVisibilty(false);
            // Likewise, EventHide handlers run before the heatmap returns to Default.
            base.DoHide();

            HeatmapController.Value.ChangeHeatmapViewType(PCHeatmapController.EHeatmapViewType.Default);

            CoreEventAudioSnapshotChanged.Invoke("Default");
        }
    }
}

/*
 * District mode: while it is shown, every cluster from the cluster manager is selected and the
 * selection controller shows its cluster filter; hiding deselects them all again. Each toggle is
 * reported to telemetry. While the view is active, OnUpdate turns a right-click or a long cancel
 * into, in order of precedence, leaving transfer mode, cancelling a billboard drag, or hiding the
 * view.
 */
using PC.PCInput;
using PC.TerrainGrid;
using VM;
using Zenject;

namespace PC.UI {

    public class PCViewClusters : PCView {

        [Inject] private PCClusterManager ClusterManager;
        [Inject] private ITimeManager TimeManager;
        [Inject] private PCTelemetryManager TelemetryManager;
        [Inject] private LazyInject<PCTerrainGridSelectionController> SelectionController;
        [Inject] private LazyInject<PCClusterDivideSelectionController> ClusterDivideSelectionController;
        [Inject] private IInputManager InputManager;
        [Inject] private LazyInject<PCClusterController> ClusterController;
        [Inject(Id = "CoreEventViewWithWorldSpaceUIActivated")] private VMEventVoid CoreEventViewWithWorldSpaceUIActivated;

        private bool ReadyToHide;
        
        public event System.Action<PCCluster> EventClusterRegionClicked;

        public override void Initialize(EViewType viewType) {
            base.Initialize(viewType);
        }
        
        public override void OnUpdate() {
            base.OnUpdate();
            // While district divide editing is active, mouse input keeps the gesture disarmed and
            // does nothing else; joystick input still falls through to the checks below.
            if (ClusterDivideSelectionController.Value.IsActiveEditing() && !InputManager.IsJoystick) {
                ReadyToHide = false;
                return;
            }
            if (InputManager.IsMouseRightButtonDown) {
                ReadyToHide = true;
            }
            else if (InputManager.IsMouseRightButtonUp || InputManager.IsCancelLongDown) {
                // An armed right-click release only leaves transfer mode, so a second click is
                // needed to hide the view. A long cancel with nothing armed skips this branch and
                // goes to drag-or-hide, even while in transfer mode.
                if (ReadyToHide && ClusterController.Value.IsInTransferMode) {
                    ClusterController.Value.IsInTransferMode = false;
                } else if (ReadyToHide || InputManager.IsCancelLongDown) {
                    // A billboard drag in progress is cancelled instead of hiding the view.
                    if (SelectionController.Value.IsActiveDraggingBillboard()) {
                        SelectionController.Value.ActiveDraggingBillboard.CancelDrag();
                    }
                    else {
                        Hide();
                    }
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
            SelectionController.Value.SetClusterFilterViewVisibilty(true);
            foreach (PCCluster cluster in ClusterManager.GetState().Clusters) {
                cluster.SelectCluster();
            }
            // Raised only on show; DoHide raises nothing in its place.
            CoreEventViewWithWorldSpaceUIActivated.Invoke();
            base.DoShow();
            CallDistrictViewToggleEventInTelemetry(true);
        }

        internal override void DoHide() {
            SelectionController.Value.SetClusterFilterViewVisibilty(false);
            foreach (PCCluster cluster in ClusterManager.GetState().Clusters) {
                cluster.DeselectCluster();
            }
            base.DoHide();
            CallDistrictViewToggleEventInTelemetry(false);
        }

        public void CallDistrictViewToggleEventInTelemetry(bool toggleOn) {
            // Nothing is sent until the telemetry host is initialized, so toggles before that are
            // not reported. The payload holds the daytime value, the "Districts View" label, the
            // on/off flag and the current tick.
            if (!TelemetryManager.HostIsInitialized) return;
            TelemetryManager.TrySetEvent("panel_toggled", (TelemetryManager.Telemetry_Daytime, "Districts View", toggleOn, TimeManager.CurrentTick));
        }
        
    }
}

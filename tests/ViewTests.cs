/*
 * xUnit cases that each build a fresh game, since every constructor runs Awake and so creates a
 * new container. Each case drives the game frame by frame through the static Input and Time, then
 * checks views, overlays, selection and events. Dispose destroys the controllers, which runs
 * PCGameController.OnDestroy, and clears held buttons, because Input is shared by every test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using PC.TerrainGrid;
using PC.UI;
using PC.WorldView;
using UnityEngine;
using VM;
using Xunit;
using static PC.UI.EViewType;
using Object = UnityEngine.Object;

namespace PC.Tests {

    public class ViewTests : IDisposable {
        private readonly PCWorldViewController WorldView = new PCWorldViewController();
        private readonly PCUIToolbarSelectionController Toolbar = new PCUIToolbarSelectionController();
        private readonly PCGameController Game = new PCGameController();

        /// <summary>
        /// The toolbar wakes first so its static Instance exists before the game wires up views;
        /// Start marks the game ready.
        /// </summary>
        public ViewTests() {
            Toolbar.Awake();
            Game.Awake();
            Game.Start();
        }

        public void Dispose() {
            // If the test already destroyed Game, the bool conversion is false and
            // DestroyImmediate returns early, so the view manager is not disposed twice.
            Object.DestroyImmediate(Game);
            Object.DestroyImmediate(WorldView);
            Object.DestroyImmediate(Toolbar);
            // MouseButton[1] is not reset here; every RightClick ends with a release frame, which
            // clears it.
            Input.Buttons.Clear();
        }

        /// <summary>
        /// Resolve throws InvalidOperationException when nothing is bound under the type and id.
        /// </summary>
        private static T Get<T>(object id = null) {
            return GenericFactory.Container.Resolve<T>(id);
        }

        private static IView View(EViewType viewType) {
            return Get<IView>(viewType);
        }

        /// <summary>
        /// true presses (down edge and held), false releases (up edge, not held), and null keeps
        /// the hold with no edge. Axes are cleared after updating, so a move set before the call
        /// lasts exactly one frame.
        /// </summary>
        private void Frame(bool? rightButton = null) {
            Input.MouseButtonDown[1] = rightButton == true;
            Input.MouseButtonUp[1] = rightButton == false;
            Input.MouseButton[1] = rightButton ?? Input.MouseButton[1];
            Time.unscaledTime += 0.25f;
            Game.Update();
            Game.LateUpdate();
            Input.Axes.Clear();
        }

        private void RightClick() {
            Frame(true);
            Frame(false);
        }

        [Fact]
        public void StartBindsTheViewsAndShowSwitchesToOne() {
            // Resolving every view type fails the test if any is unbound.
            Assert.All(Enum.GetValues<EViewType>(), viewType => View(viewType));
            View(District).Show();
            // Set beforehand to check that showing BuildingPriority hides the toolbar selection.
            Toolbar.IsSelectionShown = true;
            View(BuildingPriority).Show();
            // Switching from District leaves only BuildingPriority's overlay.
            Assert.Equal(new[] { "BuildingPriority" }, Get<PCTerrainGridSelectionController>().VisibleOverlays);
            Assert.Equal(BuildingPriority, WorldView.ShownViewType);
            Assert.False(Toolbar.IsSelectionShown);
        }

        [Fact]
        public void ShowOfActiveAndHideOfInactiveChangeNothingAndDefaultShowsAtLateUpdate() {
            var view = View(BuildingPriority);
            var shown = 0;
            view.EventShow += () => shown++;
            view.Show();
            // Showing an active view again must not raise EventShow, and hiding an inactive one
            // changes nothing, so shown stays 1.
            view.Show();
            View(NeedsFilter).Hide();
            Assert.True(view.IsActiveView() && shown == 1);
            view.Hide();
            var overlays = Get<PCTerrainGridSelectionController>().VisibleOverlays;
            // Right after Hide, Default is active, but its overlay and world view are applied only
            // at LateUpdate.
            Assert.True(View(Default).IsActiveView() && overlays.Count == 0 && WorldView.ShownViewType == BuildingPriority);
            Game.LateUpdate();
            Assert.Equal(new[] { "Default" }, overlays);
            Assert.Equal(Default, WorldView.ShownViewType);
        }

        [Fact]
        public void BuildingPriorityClosesOnRightClickButNotOnRightDrag() {
            var view = View(BuildingPriority);
            view.Show();
            Frame(true);
            // A Mouse X of 1 exceeds the 0.1 threshold while held, so this press-move-release is a
            // drag and must not close the view.
            Input.Axes["Mouse X"] = 1f;
            Frame();
            Frame(false);
            Assert.True(view.IsActiveView());
            // Press, a still frame, then release counts as a click and closes it.
            Frame(true);
            Frame();
            Frame(false);
            Assert.False(view.IsActiveView());
        }

        [Fact]
        public void NeedsFilterSwitchesHeatmapAndAudioSnapshot() {
            var snapshots = new List<string>();
            Get<PCCoreEventStringParameter>("CoreEventAudioSnapshotChanged").EventInvoked += snapshots.Add;
            View(NeedsFilter).Show();
            Assert.Equal(PCHeatmapController.EHeatmapViewType.NeedsFilter, Get<PCHeatmapController>().HeatmapViewType);
            View(NeedsFilter).Hide();
            Assert.Equal(PCHeatmapController.EHeatmapViewType.Default, Get<PCHeatmapController>().HeatmapViewType);
            // Showing sends "Pause" and hiding sends "Default".
            Assert.Equal(new[] { "Pause", "Default" }, snapshots);
        }

        [Fact]
        public void DistrictSelectsDistrictsAndRightClickUndoesTransferThenDragThenView() {
            var clusters = Get<PCClusterManager>().GetState().Clusters;
            clusters.AddRange(new[] { new PCCluster(), new PCCluster() });
            var activated = 0;
            Get<VMEventVoid>("CoreEventViewWithWorldSpaceUIActivated").EventInvoked += () => activated++;
            var log = new StringWriter();
            // Telemetry goes through Debug.Log to the console, so redirecting it captures the
            // panel_toggled line.
            Console.SetOut(log);
            var view = View(District);
            Frame();
            view.Show();
            Assert.All(clusters, cluster => Assert.True(cluster.IsSelected));
            Assert.Equal(1, activated);
            Assert.Matches(@"panel_toggled \(.*, Districts View, True, 1\)", log.ToString());

            var selection = Get<PCTerrainGridSelectionController>();
            Get<PCClusterController>().IsInTransferMode = true;
            new PCClusterBillboard().StartDrag(selection);
            // Each right-click undoes one layer: first transfer mode, then the drag, then the
            // view, which also deselects every district.
            RightClick();
            Assert.True(!Get<PCClusterController>().IsInTransferMode && selection.IsActiveDraggingBillboard());
            RightClick();
            Assert.True(!selection.IsActiveDraggingBillboard() && view.IsActiveView());
            RightClick();
            Assert.False(view.IsActiveView());
            Assert.All(clusters, cluster => Assert.False(cluster.IsSelected));

            view.Show();
            // While dividing, a right-click must not close the view.
            Get<PCClusterDivideSelectionController>().StartDivide();
            RightClick();
            Assert.True(view.IsActiveView());
            Get<PCClusterDivideSelectionController>().StopDivide();
            Input.Buttons.Add("Cancel");
            // Cancel was last up in the preceding release frame at some time T. These frames run
            // at T+0.25 to T+1.0, so the fourth reaches the 1 s long-down and closes the view.
            for (var frame = 0; frame < 4; frame++) {
                Frame();
            }
            Assert.False(view.IsActiveView());
        }

        [Fact]
        public void DepositGroupScavengesWhileShownAndClosesWhenScavengeFinishes() {
            var deposits = Get<PCDepositGroupSelectionController>();
            View(DepositGroup).Show();
            Assert.True(deposits.IsScavenging && deposits.IsActiveEditing);
            View(DepositGroup).Hide();
            Assert.False(deposits.IsScavenging);
            View(DepositGroup).Show();
            // FinishScavenge only raises HideViewEvent, so this shows the view's handler both hid
            // it and cancelled scavenging.
            deposits.FinishScavenge();
            Assert.False(View(DepositGroup).IsActiveView() || deposits.IsScavenging);
        }

        [Fact]
        public void DestroyingTheGameControllerUnbindsAndStopsUpdatingTheViews() {
            Object.DestroyImmediate(Game);
            Assert.Throws<InvalidOperationException>(() => View(Default));
            // Frame still calls Update and LateUpdate on the destroyed controller; it must not
            // throw.
            Frame();
        }

        /// <summary>
        /// Subclass that exposes the protected OnToggleView.
        /// </summary>
        private class ToggleView : PCView {
            public void Toggle() {
                OnToggleView();
            }
        }

        [Fact]
        public void OnToggleViewShowsAndHidesUnlessAnOverlayIsEnabled() {
            var toggle = ScriptableObject.CreateInstance<ToggleView>();
            // Created outside the container, so it is injected by hand, then initialized as
            // NeedsFilter.
            GenericFactory.Container.Inject(toggle);
            toggle.Initialize(NeedsFilter);
            toggle.Toggle();
            var overlay = new PCUIBlockingOverlay();
            overlay.OnEnable();
            // With an overlay enabled, this toggle is ignored and the view stays shown.
            toggle.Toggle();
            Assert.True(toggle.IsActiveView());
            overlay.OnDisable();
            toggle.Toggle();
            Assert.False(toggle.IsActiveView());
            // OnDisable already ran by hand, and DestroyImmediate here does not call it, so the
            // static count stays at zero for later tests.
            Object.DestroyImmediate(overlay);
            Object.DestroyImmediate(toggle);
        }
    }
}

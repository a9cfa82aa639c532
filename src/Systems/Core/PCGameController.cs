/*
 * Sets up and drives the game. Awake replaces the shared container with a new one, binds the
 * managers, selection controllers and two named events, then injects and initializes the view
 * manager and registers input and time for updates. Start must follow Awake, because GameManager
 * is assigned only there, and it marks the game ready. Update and LateUpdate forward each frame to
 * the update controller, and OnDestroy disposes the view manager.
 */
using PC.PCInput;
using PC.TerrainGrid;
using PC.UI;
using PC.WorldView;
using UnityEngine;
using VM;
using Zenject;

namespace PC {

    public class PCGameController : MonoBehaviour {
        /// <summary>
        /// Static and never reset: after one OnApplicationQuit, CanExecuteOnDestroyMethod returns
        /// false for every object for the rest of the process.
        /// </summary>
        private static bool IsApplicationQuitting;

        private PCGameManager GameManager;
        private PCUpdateController UpdateController;
        private PCViewManager ViewManager;

        /// <summary>
        /// The argument is ignored; only the quitting flag decides the result.
        /// </summary>
        public static bool CanExecuteOnDestroyMethod(Object obj) {
            return !IsApplicationQuitting;
        }

        public void Awake() {
            var container = GenericFactory.Container = new DiContainer();
            GameManager = ScriptableObject.CreateInstance<PCGameManager>();
            UpdateController = ScriptableObject.CreateInstance<PCUpdateController>();
            ViewManager = ScriptableObject.CreateInstance<PCViewManager>();
            var inputManager = new PCInputManager();
            var timeManager = new PCTimeManager();
            var telemetryManager = new PCTelemetryManager();
            // Bindings are keyed by the type argument: this one binds under IGameManager, while
            // the inferred calls below bind under the concrete type, which is why
            // Resolve<PCViewManager> works.
            container.BindInstance<IGameManager>(GameManager);
            container.BindInstance(UpdateController);
            container.BindInstance(ViewManager);
            container.BindInstance<IInputManager>(inputManager);
            container.BindInstance<ITimeManager>(timeManager);
            container.BindInstance(telemetryManager);
            container.BindInstance(new PCTerrainGridSelectionController());
            container.BindInstance(new PCDepositGroupSelectionController());
            container.BindInstance(new PCHeatmapController());
            container.BindInstance(new PCClusterManager());
            container.BindInstance(new PCClusterController());
            container.BindInstance(new PCClusterDivideSelectionController());
            container.BindInstance(ScriptableObject.CreateInstance<VMEventVoid>(), "CoreEventViewWithWorldSpaceUIActivated");
            container.BindInstance(ScriptableObject.CreateInstance<PCCoreEventStringParameter>(), "CoreEventAudioSnapshotChanged");

            // This runs after every binding above, so any [Inject] field of the view manager can
            // resolve, and before both initialize calls.
            container.Inject(ViewManager);
            ViewManager.PreInitialize(GameManager);
            ViewManager.Initialize(GameManager);
            // Input and time go last in the update list, after anything registered earlier,
            // including during Initialize.
            UpdateController.RegisterRuntimeUpdatable(inputManager);
            UpdateController.RegisterRuntimeUpdatable(timeManager);
            telemetryManager.Initialize();
        }

        public void Start() {
            GameManager.SetGameReadyToPlay();
        }

        public void Update() {
            UpdateController.OnUpdate();
        }

        public void LateUpdate() {
            UpdateController.OnLateUpdate();
        }

        public void OnApplicationQuit() {
            IsApplicationQuitting = true;
        }

        public void OnDestroy() {
            ViewManager.Dispose();
        }
    }
}

/*
 * Owns one view per EViewType and keeps at most one of them active. PreInitialize builds the
 * views. Initialize gives each view its type, registers for update callbacks, and defers
 * controller wiring until the game is ready. ShowView and HideView both go through DoShowView,
 * which hides the current view and shows the new one at once, except for Default, whose show waits
 * for PCLateUpdate. Each update, only the active view's OnUpdate runs. ClearViews destroys and
 * unbinds the views and resets the state to Default.
 */
using System;
using System.Collections.Generic;
using PC.WorldView;
using UnityEngine;
using VM;
using Zenject;

namespace PC.UI {

    public class PCViewManager : VMSerializableScriptableObject, IUpdatableWithLateUpdate, IUpdatable {

        [SerializeField]
        private EViewType ActiveViewType;

        [Inject]
        private PCUpdateController UpdateController;
        
        /// <summary>
        /// В этот Event передается тип окна <see cref="EViewType"/>, которое открывают в данный момент.
        /// Сюда добавляются методы, которые вызываются при открытии окна определенного типа <see cref="EViewType"/>.
        /// Здесь можно прописать методы по удалению\созданию объекта в зависимости от того, какое окно активно в данный момент.
        /// </summary>
        public event Action<EViewType> ViewChangedEvent;
        public EViewType GetActiveViewType {
            get { return ActiveViewType; }
        }

        [Inject] private IGameManager GameManager;
        
        /// <summary>
        /// Must run before Initialize, which iterates the views made here; a second call throws,
        /// because Dictionary.Add rejects a key that is already present.
        /// </summary>
        public void PreInitialize(IGameManager gameManager) {
            SetParent(gameManager as VMScriptableObject);
            name = "PCViewManager";

            CreateView<PCViewDefault>(EViewType.Default);
            CreateView<PCViewDepositGroup>(EViewType.DepositGroup);
            CreateView<PCViewBuildingPriority>(EViewType.BuildingPriority);
            CreateView<PCViewNeedsFilter>(EViewType.NeedsFilter);
            CreateView<PCViewClusters>(EViewType.District);
        }


        public void Initialize(IGameManager gameManager) {
            foreach (var viewKvp in ViewByType) {
                viewKvp.Value.Initialize(viewKvp.Key);
            }
            UpdateController.RegisterRuntimeUpdatable(this);
            if (!GameManager.IsGameReadyToPlay()) {
                gameManager.EventGameReadyToPlay += OnGameReadyToPlay;
            }
            else {
                OnGameReadyToPlay();
            }
        }

        
        private void CreateView<T>(EViewType viewType) where T : PCView {
            // GenericFactory creates the view and binds it as IView with the view type as its id;
            // DestroyView removes that binding.
            var viewModel = GenericFactory.CreateAndBindWithId<T, IView>(this, viewType);
            viewModel.name = viewType.ToString();
            ViewByType.Add(viewType, viewModel);
        }
        
        private void OnGameReadyToPlay() {
            GameManager.RemoveOnGameReadyToPlayListenerIfWasInvoked(OnGameReadyToPlay);
            // FindObjectOfType takes the first PCWorldViewController in the scene, which then gets
            // each non-deferred or late Default view change.
            RebindViewControllerToViewManager(FindObjectOfType<PCWorldViewController>());
            foreach (var view in ViewByType.Values) {
                view.RegisterToControllers();
            }
        }

        public void RebindViewControllerToViewManager(PCWorldViewController viewController) {
            // Removing the handler first means repeated rebinds leave exactly one subscription.
            ViewChangedEvent -= viewController.OnViewChanged;
            ViewChangedEvent += viewController.OnViewChanged;
        }
        
        public override void OnDestroy() {
            if (PCGameController.CanExecuteOnDestroyMethod(this)) {
                if (GameManager != null) {
                    GameManager.EventGameReadyToPlay -= OnGameReadyToPlay;
                }
                ViewChangedEvent = null;
            }
            base.OnDestroy();
            // ClearViews runs even when the game controller blocks the cleanup above.
            ClearViews();
        }

        /// <summary>
        /// Filled by CreateView in PreInitialize and emptied by ClearViews; each lookup by
        /// ActiveViewType expects that entry to exist.
        /// </summary>
        readonly Dictionary<EViewType, PCView> ViewByType = new Dictionary<EViewType, PCView>();

        public void ShowView(EViewType viewType) {
            // Re-showing the active view does nothing, so its DoHide and DoShow are not re-run.
            if (ActiveViewType == viewType) {
                return;
            }
            DoShowView(viewType);
        }

        public void HideView(EViewType viewType) {
            // Hiding a view that is not active does nothing, and hiding the active one falls back
            // to Default. Hiding Default itself calls its DoHide and schedules its DoShow again.
            if (ActiveViewType != viewType) {
                return;
            }
            DoShowView(EViewType.Default);
        }

        private void DoShowView(EViewType viewType) {
            // The old view's DoHide runs before ActiveViewType changes. For example, going from
            // District to NeedsFilter deselects the clusters, then shows NeedsFilter and reports
            // NeedsFilter through ViewChangedEvent, all in one call. Going to Default only hides
            // the old view here and sets DoShowForDefault.
            ViewByType[ActiveViewType].DoHide();
            ActiveViewType = viewType;
            DoShowForDefault = ActiveViewType == EViewType.Default;
            if (!DoShowForDefault) {
                ViewByType[ActiveViewType].DoShow();
                ViewChangedEvent?.Invoke(ActiveViewType);
            }

            // Any toolbar selection is closed on every switch, including a switch to Default.
            if (PCUIToolbarSelectionController.Instance != null) {
                PCUIToolbarSelectionController.Instance.HideToolbarSelection();
            }
        }

        public void PCUpdate() {
            // Only the active view gets its per-frame update, so the input gesture state of
            // inactive views does not advance.
            ViewByType[ActiveViewType].OnUpdate();
        }

        private bool DoShowForDefault;
        public void PCLateUpdate() {
            // Completes a switch to Default. DoShow and ViewChangedEvent run once per flag set,
            // and only if Default is still active, so a switch away within the same frame skips
            // them.
            if (!DoShowForDefault) {
                return;
            }
            DoShowForDefault = false;
            if (ActiveViewType == EViewType.Default) {
                ViewByType[ActiveViewType].DoShow();
                ViewChangedEvent?.Invoke(ActiveViewType);
            }
        }

        public void Dispose() {
            // The Count guard in ClearViews makes any repeated call skip destroying and unbinding.
            ClearViews();
            DestroyImmediate(this);
        }

        public void ClearViews() {
            if (ViewByType.Count > 0) {
                DestroyView<PCViewDefault>(EViewType.Default);
                DestroyView<PCViewDepositGroup>(EViewType.DepositGroup);
                DestroyView<PCViewBuildingPriority>(EViewType.BuildingPriority);
                DestroyView<PCViewNeedsFilter>(EViewType.NeedsFilter);
                DestroyView<PCViewClusters>(EViewType.District);
                
                ViewByType.Clear();
            }
            // Resets to Default with a Default show flagged, and stops update callbacks from the
            // update controller.
            DoShowForDefault = true;
            ActiveViewType = EViewType.Default;
            if (UpdateController) {
                UpdateController.UnregisterRuntimeUpdatable(this);
            }
            ViewChangedEvent = null;
        }

        private void DestroyView<T>(EViewType viewType) {
            GenericFactory.UnbindId<IView>(viewType);
            DestroyImmediate(ViewByType[viewType]);
        }
        
    }
}

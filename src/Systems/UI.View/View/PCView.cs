/*
 * Base for the UI view modes that the view manager creates, one per EViewType. Public Show and
 * Hide only ask the shared PCViewManager to switch modes. The manager then calls DoHide on the old
 * mode and DoShow on the new one, which raise EventHide or EventShow and track IsShown. Subclasses
 * override DoShow and DoHide to toggle their own controllers, and override OnUpdate for per-frame
 * input, which the manager runs only for the active view.
 */
using System;
using PC.TerrainGrid;
using PC.WorldView;
using UnityEngine;
using VM;
using Zenject;

namespace PC.UI {

    public abstract class PCView : VMSerializableScriptableObject, IView {
        [SerializeField]
        protected EViewType ViewType;
        [SerializeField]
        private bool IsShown;

        [Inject]
        protected PCViewManager ViewManager;
        
        public event Action EventShow;

        public event Action EventHide;

        public virtual void Initialize(EViewType viewType) {
            ViewType = viewType;
        }

        public override void OnDestroy() {
            base.OnDestroy();
            
            ViewManager = null;
            EventShow = null;
            EventHide = null;
        }

        /// <summary>
        /// Goes through the manager rather than calling DoShow, so the previously active view gets
        /// its DoHide first; does nothing if this type is already active.
        /// </summary>
        public void Show() {
            ViewManager.ShowView(ViewType);
        }

        public void Hide() {
            ViewManager.HideView(ViewType);
        }

        public virtual void RegisterToControllers() {
        }

        internal virtual void DoShow() {
            // Handlers run before IsShown changes, so they still see the old value.
            EventShow?.Invoke();
            IsShown = true;
        }
        
        internal virtual void DoHide() {
            EventHide?.Invoke();
            IsShown = false;
        }

        public virtual void OnUpdate() {
        }

        public bool IsActiveView() {
            return ViewManager.GetActiveViewType == ViewType;
        }

        public bool IsViewType(EViewType viewType) {
            return ViewType == viewType;
        }
        
        public EViewType GetViewType() {
            return ViewType;
        }

        protected void OnToggleView() {
            // Ignored while any blocking overlay is up; otherwise hides this view if it is active,
            // or shows it.
            if (PCUIBlockingOverlay.IsSomeActive()) {
                return;
            }
            if (IsActiveView()) {
                ViewManager.HideView(ViewType);
            }
            else {
                ViewManager.ShowView(ViewType);
            }
        }
    }
}

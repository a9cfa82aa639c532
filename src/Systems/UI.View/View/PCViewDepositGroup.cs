/*
 * Deposit-group mode: showing it turns on the deposit filter and starts a scavenge, and hiding it
 * turns the filter off and cancels the scavenge. It has no right-click handling of its own; the
 * deposit-group controller closes it through HideViewEvent.
 */
using PC.TerrainGrid;
using UnityEngine;
using Zenject;

namespace PC.UI {
    public class PCViewDepositGroup : PCView {
        [SerializeField]
        [Inject]
        private LazyInject<PCDepositGroupSelectionController> DepositGroupSelectionController;
        [SerializeField]
        [Inject]
        private LazyInject<PCTerrainGridSelectionController> SelectionController;

        public bool ReadyToCancelScavenge;

        public bool ActiveEditingModeEnabled = true;

        public override void RegisterToControllers() {
            // Removing before adding keeps a single subscription if registration runs more than
            // once.
            DepositGroupSelectionController.Value.HideViewEvent -= Hide;
            DepositGroupSelectionController.Value.HideViewEvent += Hide;
            base.RegisterToControllers();
        }

        internal override void DoShow() {
            SelectionController.Value.SetDepositFilterViewVisibilty(true);
            // ActiveEditingModeEnabled is read on each show, so a change takes effect at the next
            // show.
            DepositGroupSelectionController.Value.StartScavenge(ActiveEditingModeEnabled);
            base.DoShow();
        }

        internal override void DoHide() {
            SelectionController.Value.SetDepositFilterViewVisibilty(false);
            DepositGroupSelectionController.Value.CancelScavenge();
            base.DoHide();
        }

        public override void OnUpdate() {

        }

      
    }
}

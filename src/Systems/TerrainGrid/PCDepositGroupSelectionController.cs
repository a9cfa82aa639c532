/*
 * Tracks a scavenge. StartScavenge turns scavenging on and records whether it is active editing,
 * and CancelScavenge turns it off. FinishScavenge only raises HideViewEvent and leaves both flags
 * to its handlers.
 */
using System;

namespace PC.TerrainGrid {

    public class PCDepositGroupSelectionController {
        public event Action HideViewEvent;

        public bool IsScavenging { get; private set; }
        public bool IsActiveEditing { get; private set; }

        public void StartScavenge(bool activeEditing) {
            IsScavenging = true;
            IsActiveEditing = activeEditing;
        }

        public void CancelScavenge() {
            // IsActiveEditing keeps its last value after cancelling.
            IsScavenging = false;
        }

        public void FinishScavenge() {
            HideViewEvent?.Invoke();
        }
    }
}

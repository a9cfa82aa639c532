/*
 * Keeps the last-awoken instance in static Instance, plus a public shown flag that
 * HideToolbarSelection clears.
 */
using UnityEngine;

namespace PC.UI {

    public class PCUIToolbarSelectionController : MonoBehaviour {
        public static PCUIToolbarSelectionController Instance { get; private set; }

        public bool IsSelectionShown;

        public void Awake() {
            Instance = this;
        }

        public void HideToolbarSelection() {
            IsSelectionShown = false;
        }
    }
}

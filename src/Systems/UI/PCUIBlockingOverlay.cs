/*
 * Counts enabled overlays in one static counter; IsSomeActive is true while any is enabled, so
 * calls to OnEnable and OnDisable must come in pairs.
 */
using UnityEngine;

namespace PC.UI {

    public class PCUIBlockingOverlay : MonoBehaviour {
        private static int EnabledCount;

        public static bool IsSomeActive() {
            return EnabledCount > 0;
        }

        public void OnEnable() {
            EnabledCount++;
        }

        public void OnDisable() {
            EnabledCount--;
        }
    }
}

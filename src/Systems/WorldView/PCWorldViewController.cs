/*
 * Records the view type last passed to OnViewChanged; it is Default before any call.
 */
using PC.UI;
using UnityEngine;

namespace PC.WorldView {

    public class PCWorldViewController : MonoBehaviour {
        public EViewType ShownViewType { get; private set; }

        public void OnViewChanged(EViewType viewType) {
            ShownViewType = viewType;
        }
    }
}

/*
 * Base object with a serialized parent link, set by SetParent and cleared in OnDestroy, which
 * subclasses may override.
 */
using UnityEngine;

namespace VM {

    public class VMScriptableObject : ScriptableObject {
        [SerializeField]
        private VMScriptableObject Parent;

        public void SetParent(VMScriptableObject parent) {
            Parent = parent;
        }

        public virtual void OnDestroy() {
            Parent = null;
        }
    }
}

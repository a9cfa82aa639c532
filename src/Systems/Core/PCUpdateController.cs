/*
 * Keeps updatables in registration order and calls PCUpdate on each. A second pass calls
 * PCLateUpdate on those that implement the late interface.
 */
using System.Collections.Generic;
using UnityEngine;

namespace PC {

    public class PCUpdateController : ScriptableObject {
        private readonly List<IUpdatable> Updatables = new List<IUpdatable>();

        public void RegisterRuntimeUpdatable(IUpdatable updatable) {
            // Duplicates are allowed; an object registered twice updates twice per frame.
            Updatables.Add(updatable);
        }

        public void UnregisterRuntimeUpdatable(IUpdatable updatable) {
            // List.Remove drops only the first occurrence.
            Updatables.Remove(updatable);
        }

        public void OnUpdate() {
            // The list must not change during this loop: List<T> enumeration throws
            // InvalidOperationException if it does.
            foreach (var updatable in Updatables) {
                updatable.PCUpdate();
            }
        }

        public void OnLateUpdate() {
            foreach (var updatable in Updatables) {
                (updatable as IUpdatableWithLateUpdate)?.PCLateUpdate();
            }
        }
    }
}

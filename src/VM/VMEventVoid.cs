/*
 * Parameterless event object; Invoke without subscribers does nothing.
 */
using System;
using UnityEngine;

namespace VM {

    public class VMEventVoid : ScriptableObject {
        public event Action EventInvoked;

        public void Invoke() {
            EventInvoked?.Invoke();
        }
    }
}

/*
 * Event object carrying one string; Invoke does nothing while no handler is subscribed.
 */
using System;
using UnityEngine;

namespace PC {

    public class PCCoreEventStringParameter : ScriptableObject {
        public event Action<string> EventInvoked;

        public void Invoke(string parameter) {
            EventInvoked?.Invoke(parameter);
        }
    }
}

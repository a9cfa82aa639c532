using System;
using UnityEngine;

namespace PC {

    // The analytics backend is not rebuilt: an event is written as one line of the log.
    public class PCTelemetryManager {
        public bool HostIsInitialized { get; private set; }

        public string Telemetry_Daytime {
            // Local time on a 24-hour clock, e.g. "14:05:09".
            get { return DateTime.Now.ToString("HH:mm:ss"); }
        }

        public void Initialize() {
            HostIsInitialized = true;
        }

        public void TrySetEvent(string eventName, object eventData) {
            // Events sent before Initialize are dropped without notice.
            if (HostIsInitialized) {
                Debug.Log($"telemetry {eventName} {eventData}");
            }
        }
    }
}

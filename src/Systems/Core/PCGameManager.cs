/*
 * Records that the game became ready and raises EventGameReadyToPlay. The flag is never cleared,
 * so IsGameReadyToPlay stays true afterwards.
 */
using System;
using VM;

namespace PC {

    public class PCGameManager : VMSerializableScriptableObject, IGameManager {
        private bool WasGameReadyToPlayInvoked;

        public event Action EventGameReadyToPlay;

        public bool IsGameReadyToPlay() {
            return WasGameReadyToPlayInvoked;
        }

        /// <summary>
        /// The flag is set before raising, so handlers that query IsGameReadyToPlay see true. A
        /// second call raises the event again.
        /// </summary>
        public void SetGameReadyToPlay() {
            WasGameReadyToPlayInvoked = true;
            EventGameReadyToPlay?.Invoke();
        }

        /// <summary>
        /// Before the game is ready this does nothing, so a listener stays subscribed until the
        /// event has fired.
        /// </summary>
        public void RemoveOnGameReadyToPlayListenerIfWasInvoked(Action listener) {
            if (WasGameReadyToPlayInvoked) {
                EventGameReadyToPlay -= listener;
            }
        }
    }
}

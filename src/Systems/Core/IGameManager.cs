/*
 * Contract for the game-ready signal: an event, a query, and conditional unsubscribing.
 */
using System;

namespace PC {

    public interface IGameManager {
        event Action EventGameReadyToPlay;
        bool IsGameReadyToPlay();
        void RemoveOnGameReadyToPlayListenerIfWasInvoked(Action listener);
    }
}

/*
 * Game state contract with start, end, pause, and unpause calls, plus a settable state-change
 * callback.
 */
using UnityEngine.Events;

namespace VeldaVik.Game.Core
{
    public interface IGameStateController
    {
        GameStateEnum State { get; }
        UnityAction<GameStateEnum> OnStateChanged { get; set; }
        void StartGame();
        void EndGame();

        void Pause();
        void Unpause();
    }
}

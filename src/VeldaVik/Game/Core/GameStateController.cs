/*
 * Guards the game's state transitions: each public method acts only from its allowed source states
 * and does nothing otherwise. Starting and ending also tell the framework, before OnStateChanged
 * lets listeners such as GameLoop set the time scale.
 */
using VeldaVik.Common.Framework;
using UnityEngine.Events;

namespace VeldaVik.Game.Core
{
    /// <summary>
    /// Started -> Playing -> Paused/Ended; Paused goes back to Playing or ends. Other calls are
    /// ignored.
    /// </summary>
    public class GameStateController : IGameStateController
    {
        private readonly IFrameworkWrapper framework;

        public GameStateController(IFrameworkWrapper framework)
        {
            this.framework = framework;
        }

        public GameStateEnum State { get; private set; }
        public UnityAction<GameStateEnum> OnStateChanged { get; set; }

        public void StartGame()
        {
            if (State == GameStateEnum.Started)
            {
                // The framework hears of the start before any OnStateChanged listener runs.
                framework.StartGame();
                SetState(GameStateEnum.Playing);
            }
        }

        public void EndGame()
        {
            if (State == GameStateEnum.Playing || State == GameStateEnum.Paused)
            {
                framework.EndGame();
                SetState(GameStateEnum.Ended);
            }
        }

        public void Pause()
        {
            if (State == GameStateEnum.Playing)
            {
                SetState(GameStateEnum.Paused);
            }
        }

        public void Unpause()
        {
            if (State == GameStateEnum.Paused)
            {
                SetState(GameStateEnum.Playing);
            }
        }

        private void SetState(GameStateEnum state)
        {
            // There is no same-state check here, since every caller moves from a different state,
            // so each call raises the event.
            State = state;
            OnStateChanged?.Invoke(state);
        }
    }
}

/*
 * Logs the wall-clock time from the first Playing state to each Ended state. It listens to the
 * game state controller only while enabled. Started and Paused are ignored, Playing records the
 * start, and Ended prints the elapsed seconds.
 */
using VeldaVik.Game.Core;
using UnityEngine;

namespace VeldaVik.Common
{
    public class PlaytimeCounter : MonoBehaviour
    {
        [SerializeField]
        private GameContext gameContext;

        private IGameStateController gameStateController;

        private float? startTime;
        
        private void Awake()
        {
            gameStateController = gameContext.GameStateController;
        }

        private void OnEnable()
        {
            // Awake runs before OnEnable, so the controller is already set here.
            gameStateController.OnStateChanged += HandleGameStateChanged;
        }

        private void OnDisable()
        {
            // Skips removal when the GameContext supplied no controller.
            if (gameStateController != null)
            {
                gameStateController.OnStateChanged -= HandleGameStateChanged;   
            }
        }

        private void HandleGameStateChanged(GameStateEnum state)
        {
            switch (state)
            {
                case GameStateEnum.Started:
                    break;
                case GameStateEnum.Playing:
                    HandleGameStarted();
                    break;
                case GameStateEnum.Paused:
                    break;
                case GameStateEnum.Ended:
                    HandleGameEnded();
                    break;
                default:
                    // Any state outside these four throws, so a new GameStateEnum value needs a
                    // case here.
                    throw new System.ArgumentOutOfRangeException(nameof(state), state, null);
            }
        }

        private void HandleGameStarted()
        {
            // realtimeSinceStartup ignores timeScale, so paused time counts. A resume keeps the start.
            startTime ??= Time.realtimeSinceStartup;
        }

        private void HandleGameEnded()
        {
            // startTime is never cleared, so every later game also counts from the first Playing
            // since this component was created; the format prints values like 12.345.
            Debug.Log($"Playtime: {(Time.realtimeSinceStartup - startTime):00.000}");
        }
    }
}

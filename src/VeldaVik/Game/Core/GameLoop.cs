using CalsaLio.API;
using CalsaLio.Utils;
using VeldaVik.Game.TimeManagement;
using UnityEngine;

namespace VeldaVik.Game.Core
{
    /// <summary>
    /// Runs the round: each frame a tap goes to the game logic, and the round takes each fixed step
    /// of game time, so the speed-up does not change the flight. The framework's pause stops the
    /// time and its resume runs it at the speed-up's scale; a new round and the end of the game run
    /// it at its normal speed.
    /// </summary>
    public class GameLoop : MonoBehaviour
    {
        [SerializeField] private GameContext gameContext;
        [SerializeField] private TimeChangerConfig timeConfig;

        private IGameStateController gameStateController;

        private void Awake()
        {
            gameStateController = gameContext.GameStateController;
            gameStateController.OnStateChanged += HandleGameStateChanged;
            HApi.Gameplay.OnGamePaused += gameStateController.Pause;
            HApi.Gameplay.OnGameResumed += gameStateController.Unpause;
            timeConfig.ResetTimeScale();
        }

        private void OnDestroy()
        {
            gameStateController.OnStateChanged -= HandleGameStateChanged;
            HApi.Gameplay.OnGamePaused -= gameStateController.Pause;
            HApi.Gameplay.OnGameResumed -= gameStateController.Unpause;
        }

        private void Update()
        {
            if (HInput.IsInputDown())
            {
                gameContext.GameLogic.PerformTapAction();
            }
        }

        private void FixedUpdate()
        {
            gameContext.GameLogic.Update(Time.deltaTime);
        }

        private void HandleGameStateChanged(GameStateEnum state)
        {
            switch (state)
            {
                case GameStateEnum.Playing:
                    Time.timeScale = timeConfig.TimeScale;
                    break;
                case GameStateEnum.Paused:
                    Time.timeScale = 0f;
                    break;
                case GameStateEnum.Ended:
                    timeConfig.ResetTimeScale();
                    break;
            }
        }
    }
}

using CalsaLio.Utils;
using VeldaVik.Game.TimeManagement;
using UnityEngine;

namespace VeldaVik.Game.Core
{
    /// <summary>
    /// Runs the round each frame: a tap goes to the game logic, then the round takes a step of
    /// scaled time. When the game ends the time runs at its normal speed again.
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
        }

        private void OnDestroy()
        {
            if (gameStateController != null)
            {
                gameStateController.OnStateChanged -= HandleGameStateChanged;
            }
        }

        private void Update()
        {
            if (HInput.IsInputDown())
            {
                gameContext.GameLogic.PerformTapAction();
            }

            gameContext.GameLogic.Update(Time.deltaTime);
        }

        private void HandleGameStateChanged(GameStateEnum state)
        {
            if (state == GameStateEnum.Ended)
            {
                timeConfig.ResetTimeScale();
            }
        }
    }
}

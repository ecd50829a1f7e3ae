/*
 * Listens to the game-state controller from Awake until OnDestroy. When the state becomes Ended,
 * it writes the current score through the shortening formatter and shows the dialog.
 */
using VeldaVik.Game.Core;
using TMPro;
using UnityEngine;

namespace VeldaVik.View.Currencies
{
    /// <summary>
    /// Shows the game's score when the game ends.
    /// </summary>
    public class EndGameDialog : Dialog
    {
        [SerializeField] private GameContext gameContext;
        [SerializeField] private TextMeshProUGUI scoreText;

        private IGameStateController gameStateController;

        protected override void Awake()
        {
            base.Awake();
            gameStateController = gameContext.GameStateController;
            // The handler is added once in Awake and stays attached while the content is hidden,
            // so the dialog can show itself when the game ends.
            gameStateController.OnStateChanged += HandleGameStateChanged;
        }

        private void OnDestroy()
        {
            if (gameStateController != null)
            {
                gameStateController.OnStateChanged -= HandleGameStateChanged;
            }
        }

        private void HandleGameStateChanged(GameStateEnum state)
        {
            if (state == GameStateEnum.Ended)
            {
                // The score is read at the moment Ended is raised, so the score controller must
                // already hold the run's final value by then.
                scoreText.text = gameContext.ShorteningFormatter.Format(gameContext.ScoreController.Score);
                Show();
            }
        }
    }
}

/*
 * Drives the progress view from the score controller. It shows the view when play starts and hides
 * it when the game ends. Each frame it splits the travelled distance into a fraction of the
 * current lap and a whole lap count, with 360 units to a lap.
 */
using VeldaVik.Game.Core;
using VeldaVik.Game.Scores;
using UnityEngine;

namespace VeldaVik.View.Progress
{
    public class ProgressMediator : MonoBehaviour
    {
        [SerializeField] private ProgressView view;
        [SerializeField] private GameContext gameContext;
        
        private IGameStateController gameStateController;
        private IScoreController scoreController;

        private void Awake()
        {
            gameStateController = gameContext.GameStateController;
            scoreController = gameContext.ScoreController;
        }

        private void OnEnable()
        {
            gameStateController.OnStateChanged += ProcessGameStateChanged;
        }

        private void OnDisable()
        {
            if (gameContext != null)
            {
                gameStateController.OnStateChanged -= ProcessGameStateChanged;
            }
        }

        private void ProcessGameStateChanged(GameStateEnum state)
        {
            // Other states leave the view as it is.
            switch (state)
            {
                case GameStateEnum.Playing:
                    view.Show();
                    break;
                
                case GameStateEnum.Ended:
                    view.Hide();
                    break;
            }
        }

        private void Update()
        {
            // A distance of 450 gives 90 / 360 = 0.25 fill here and floor(1.25) = 1 lap below.
            view.SetProgress(scoreController.Distance % 360 / 360f);
            view.SetLapsCount(Mathf.FloorToInt(scoreController.Distance / 360f));
        }
    }
}

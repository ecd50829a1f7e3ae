/*
 * Checks the score distance each frame and raises OnGoalAchieved when the whole-lap count is above
 * last frame's. Example: a distance going from 719 to 720 moves the count from 1 to 2 and raises
 * the event.
 */
using VeldaVik.Game.Core;
using VeldaVik.Game.Scores;
using UnityEngine;
using UnityEngine.Events;

namespace VeldaVik.Game.MetaGoals
{
    /// <summary>
    /// The goal is each full lap (360 degrees of score distance) round the earth.
    /// </summary>
    public class MetaGoalsController : MonoBehaviour
    {
        private const float LapDistance = 360f;

        [SerializeField] private GameContext gameContext;

        private IScoreController scoreController;
        private int laps;

        public event UnityAction OnGoalAchieved;

        private void Awake()
        {
            scoreController = gameContext.ScoreController;
        }

        private void Update()
        {
            int current = Mathf.FloorToInt(scoreController.Distance / LapDistance);
            // A jump over several laps in one frame raises the event once.
            if (current > laps)
            {
                OnGoalAchieved?.Invoke();
            }

            // The count follows the distance downward too, so after a score reset the first lap
            // raises the event again.
            laps = current;
        }
    }
}

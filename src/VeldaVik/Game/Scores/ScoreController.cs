/*
 * Keeps the run's distance and a whole-number score taken from it, and reports the score to the
 * framework wrapper. ResetScore sets both to zero and always reports 0, while UpdateScore reports
 * only when the floored value differs from the last one.
 */
using VeldaVik.Common.Framework;
using UnityEngine;

namespace VeldaVik.Game.Scores
{
    /// <summary>
    /// Distance is in degrees round the earth; one point for each whole degree.
    /// </summary>
    public class ScoreController : IScoreController
    {
        private readonly IFrameworkWrapper framework;

        public ScoreController(IFrameworkWrapper framework)
        {
            this.framework = framework;
        }

        public int Score { get; private set; }
        public float Distance { get; private set; }

        public void ResetScore()
        {
            Distance = 0f;
            Score = 0;
            framework.SetScore(0);
        }

        public void UpdateScore(float distance)
        {
            Distance = distance;
            // Rounds down, so a distance of 12.7 gives a score of 12.
            int score = Mathf.FloorToInt(distance);
            if (score != Score)
            {
                Score = score;
                framework.SetScore(score);
            }
        }
    }
}

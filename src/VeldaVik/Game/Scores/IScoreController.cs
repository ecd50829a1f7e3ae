/*
 * Score and distance derived from a float distance, with reset.
 */
namespace VeldaVik.Game.Scores
{
    public interface IScoreController
    {
        int Score { get; }
        float Distance { get; }
        void ResetScore();
        void UpdateScore(float distance);
    }
}

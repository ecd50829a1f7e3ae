/*
 * Score contract with a settable current score, a read-only best score, a change signal for each,
 * and a bool-returning TryUpdateBestScore.
 */
using UnityEngine;

namespace CalsaLio.Score
{
    public interface IScoreModel
    {
        int CurrentScore { get; set; }
        int BestScore { get; }
        OnCurrentScoreChangeSignal OnCurrentScoreChange { get; }
        OnBestScoreChangeSignal OnBestScoreChange { get; }
        bool TryUpdateBestScore();
    }
}

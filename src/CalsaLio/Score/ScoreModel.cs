/*
 * Holds the current score in memory and the best score in player prefs, dispatching a signal on
 * each real change. Setting CurrentScore to its present value does nothing. TryUpdateBestScore
 * copies the current score into the best score only when it is strictly higher.
 */
using CalsaLio.Utils.PlayerPrefs;

namespace CalsaLio.Score
{
    public class ScoreModel : IScoreModel
    {
        private readonly IntPP bestScore = new IntPP("CalsaLio.Score.bestScore");
        private int currentScore;

        [Inject]
        public OnCurrentScoreChangeSignal OnCurrentScoreChange { get; set; }
        [Inject]
        public OnBestScoreChangeSignal OnBestScoreChange { get; set; }

        public int CurrentScore
        {
            get { return currentScore; }
            set
            {
                if (currentScore == value)
                    return;

                currentScore = value;
                OnCurrentScoreChange.Dispatch(value);
            }
        }

        public int BestScore
        {
            get { return bestScore.Value; }
        }

        public bool TryUpdateBestScore()
        {
            // A tie keeps the stored best score, sends no signal and returns false.
            if (currentScore <= BestScore)
                return false;

            bestScore.Value = currentScore;
            OnBestScoreChange.Dispatch(currentScore);
            return true;
        }
    }
}

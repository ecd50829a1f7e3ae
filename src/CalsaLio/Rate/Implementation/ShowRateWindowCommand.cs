/*
 * Decides on each execution whether to show the rating window, keeping two stored values: whether
 * it has ever been shown, and the games-played count at that moment. Until the first recorded show
 * it only waits for a minimum number of games. After that it needs both a minimum number of
 * further games and a current score close enough to the best score. Once the player is marked
 * rated, it never shows again.
 */
using JetBrains.Annotations;
using UnityEngine;

using CalsaLio.AsyncLoader;
using CalsaLio.Config;
using CalsaLio.GameplayUI.Rater.API;
using CalsaLio.GameplayUI.Rater.Implementation;
using CalsaLio.Score;
using CalsaLio.Statistics.API;
using CalsaLio.Utils;
using CalsaLio.Utils.PlayerPrefs;
using CalsaLio.Windows.Factory;
using CalsaLio.Strange;

namespace CalsaLio.Rate.Implementation
{
    public class ShowRateWindowCommand : HCommand
    {
        [Inject]
        private ILifetimeStatistics lifetimeStatistics;
        [Inject]
        private IConfigService configService;
        [Inject]
        private IScoreModel score;
        [Inject]
        private IRaterModel raterModel;
        [Inject]
        private WindowFactory windowFactory;
        [Inject]
        private IAsyncLoaderModel asyncLoader;

        /// <summary>
        /// The default of true makes the first-show rule apply until a show is recorded.
        /// </summary>
        private readonly BoolPP isFirstDisplay = new BoolPP("CalsaLio.Rate.isFirstDisplay", defaultValue: true);
        private readonly IntPP gamesCountAtLastDisplay = new IntPP("CalsaLio.Rate.gamesCountAtLastDisplay");

        public override void Execute()
        {
            if (CanShow())
            {
                // The schedule advances only when the window actually opened. On iPhone
                // TryShowWindow returns false, so the first-show state and the stored count stay
                // as they were.
                var isActuallyShown = TryShowWindow();
                if (isActuallyShown)
                    SheduleNextShow();
            }
        }

        private void SheduleNextShow()
        {
            isFirstDisplay.Value = false;
            gamesCountAtLastDisplay.Value = lifetimeStatistics.GamesPlayed;
        }

        private bool CanShow()
        {
            if (raterModel.IsRated)
                return false;

            // Example: with BeforeFirstShow set to 3, the window first shows after the fourth
            // game, since GamesPlayed must exceed 3.
            var config = configService.GetConfig<RaterConfig>().WindowConfig;

            // first display sequence is different
            if (isFirstDisplay)
                return lifetimeStatistics.GamesPlayed > config.BeforeFirstShow;
            else
                return AchievedMinScore(config) && PlayedMinGames(config);
        }

        private bool PlayedMinGames(RaterConfig.Window config)
        {
            // Example: last shown at 10 games with GamesBetweenNextShow set to 5 requires
            // GamesPlayed of at least 16.
            return (lifetimeStatistics.GamesPlayed > gamesCountAtLastDisplay + config.GamesBetweenNextShow);
        }

        private bool AchievedMinScore(RaterConfig.Window config)
        {
            // Example: BestScore 200 with MinScorePortionForNextShow 0.5 requires a CurrentScore
            // of at least 100.
            return (score.CurrentScore >= (score.BestScore * config.MinScorePortionForNextShow));
        }

        private bool TryShowWindow()
        {
            // Only Android opens RateWindow and reports it shown. iPhone calls the loader's
            // TryShow(false) and reports not shown, and other platforms do nothing.
            if (ApplicationUtil.Platform == RuntimePlatform.Android)
            {
                windowFactory.CreateWindow<RateWindow>().Show();
                return true;
            }
            else if (ApplicationUtil.Platform == RuntimePlatform.IPhonePlayer)
            {
                asyncLoader.TryShow(false);
            }
            return false;
        }
    }
}

/*
 * Polls IBonusesModel every frame through Update and pushes the value to the view only when it
 * differs from the last one shown.
 */
using CalsaLio.Economy.Bonuses.Api;
using CalsaLio.Strange;

namespace CalsaLio.Economy.Bonuses.RetentionBonus
{
    /// <summary>Shows the time left until the next bonus item can be claimed, refreshed each frame.</summary>
    public class RetentionBonusTimerMediator : HMediator<RetentionBonusTimerView>
    {
        [Inject] private IBonusesModel bonusesModel;

        /// <summary>
        /// Starts at a value unlike the model's -1 or its positive waits, so the first Refresh sets
        /// the text.
        /// </summary>
        private int shownSeconds = int.MinValue;

        public override void OnRegister()
        {
            Refresh();
        }

        private void Update()
        {
            Refresh();
        }

        private void Refresh()
        {
            var seconds = bonusesModel.SecondsToNextBonus;
            if (seconds != shownSeconds)
            {
                shownSeconds = seconds;
                View.SetTime(seconds);
            }
        }
    }
}

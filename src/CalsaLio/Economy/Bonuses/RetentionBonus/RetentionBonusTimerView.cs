using strange.extensions.mediation.impl;
using UnityEngine.UI;

namespace CalsaLio.Economy.Bonuses.RetentionBonus
{
    public class RetentionBonusTimerView : View
    {
        public Text timerText;

        /// <summary>Shows the seconds as h:mm:ss; a negative value clears the text.</summary>
        public void SetTime(int seconds)
        {
            timerText.text = seconds < 0 ? string.Empty : $"{seconds / 3600}:{seconds / 60 % 60:00}:{seconds % 60:00}";
        }
    }
}

/*
 * Persists IsRated in player prefs through BoolPP, so the flag survives restarts; it reads false
 * until it is first set.
 */
using CalsaLio.Utils.PlayerPrefs;

namespace CalsaLio.GameplayUI.Rater.API
{
    public class RaterModel : IRaterModel
    {
        private readonly BoolPP isRated = new BoolPP("CalsaLio.Rate.isRated");

        public bool IsRated
        {
            get { return isRated.Value; }
            set { isRated.Value = value; }
        }
    }
}

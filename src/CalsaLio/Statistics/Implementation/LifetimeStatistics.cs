using CalsaLio.Statistics.API;
using CalsaLio.Utils.PlayerPrefs;

namespace CalsaLio.Statistics.Implementation
{
    public class LifetimeStatistics : ILifetimeStatistics
    {
        private const string KEY = "CalsaLio.Statistics.Lifetime.";

        private readonly IntPP gamesPlayed = new IntPP(KEY + "gamesPlayed");
        private readonly IntPP sessionsCount = new IntPP(KEY + "sessionsCount");
        private readonly IntPP tapsCount = new IntPP(KEY + "tapsCount");
        private readonly IntPP adsDisplayedCount = new IntPP(KEY + "adsDisplayedCount");
        private readonly IntPP currentLevel = new IntPP(KEY + "currentLevel");

        public int GamesPlayed
        {
            get { return gamesPlayed.Value; }
            set { gamesPlayed.Value = value; }
        }

        public int SessionsCount
        {
            get { return sessionsCount.Value; }
            set { sessionsCount.Value = value; }
        }

        public uint TapsCount
        {
            get { return unchecked((uint)tapsCount.Value); }
            set { tapsCount.Value = unchecked((int)value); }
        }

        public int AdsDisplayedCount
        {
            get { return adsDisplayedCount.Value; }
            set { adsDisplayedCount.Value = value; }
        }

        public int CurrentLevel
        {
            get { return currentLevel.Value; }
            set { currentLevel.Value = value; }
        }
    }
}

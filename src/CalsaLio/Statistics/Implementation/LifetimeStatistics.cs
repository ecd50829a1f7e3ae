/*
 * Keeps lifetime statistics. GamesPlayed is stored in player prefs under a prefixed key and
 * survives restarts. The other counters are plain auto-properties that start at zero in every new
 * instance.
 */
using CalsaLio.Statistics.API;
using CalsaLio.Utils.PlayerPrefs;

namespace CalsaLio.Statistics.Implementation
{
    public class LifetimeStatistics : ILifetimeStatistics
    {
        private const string KEY = "CalsaLio.Statistics.Lifetime.";

        private readonly IntPP gamesPlayed = new IntPP(KEY + "gamesPlayed");

        public int GamesPlayed
        {
            get { return gamesPlayed.Value; }
            set { gamesPlayed.Value = value; }
        }

        public int SessionsCount { get; set; }

        public uint TapsCount { get; set; }

        public int AdsDisplayedCount { get; set; }

        public int CurrentLevel { get; set; }
    }
}

/*
 * Per-session statistics: game start time and duration as settable floats, settable game,
 * death-and-level and stage counters, and two read-only ad statistics objects.
 */
using CalsaLio.Statistics.Implementation;

namespace CalsaLio.Statistics.API
{
    public interface ISessionStatistics
    {
        float LastGameStartTime { get; set; }
        float LastGameDuration { get; set; }
        int GamesPlayed { get; set; }
        int DeathsAndLevelsCount { get; set; }
        AdsDeathsAndLevelsStatistics AdsDeathsAndLevelsStatistics { get; }
        AdsTimeStatistics AdsTimeStatistics { get; }
        int CurrentStage { get; set; }
        
    }
}

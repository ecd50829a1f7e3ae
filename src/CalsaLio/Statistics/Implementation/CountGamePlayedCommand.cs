using CalsaLio.Statistics.API;
using CalsaLio.Strange;

namespace CalsaLio.Statistics.Implementation
{
    /// <summary>
    /// Runs on GameEndSignal: one more game played.
    /// </summary>
    public class CountGamePlayedCommand : HCommand
    {
        [Inject]
        public ILifetimeStatistics lifetimeStatistics;

        public override void Execute()
        {
            lifetimeStatistics.GamesPlayed++;
        }
    }
}

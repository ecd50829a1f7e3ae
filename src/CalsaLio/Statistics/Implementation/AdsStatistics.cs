namespace CalsaLio.Statistics.Implementation
{
    public class AdsDeathsAndLevelsStatistics
    {
    }

    public class AdsTimeStatistics
    {
    }
}

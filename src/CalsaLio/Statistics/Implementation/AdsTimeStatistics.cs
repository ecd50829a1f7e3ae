/*
 * Declares an empty class that has no fields or methods.
 */
namespace CalsaLio.Statistics.Implementation
{
    public class AdsTimeStatistics
    {
    }
}

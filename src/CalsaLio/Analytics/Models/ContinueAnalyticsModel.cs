/*
 * Declares an empty class that has no state and no behaviour.
 */
namespace CalsaLio.Analytics.Models
{
    public class ContinueAnalyticsModel
    {
    }
}

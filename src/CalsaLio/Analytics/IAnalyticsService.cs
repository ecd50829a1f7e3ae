/*
 * Declares the one call through which analytics events are logged.
 */
namespace CalsaLio.Analytics
{
    public interface IAnalyticsService
    {
        void LogEvent(AnalyticsEvent analyticsEvent);
    }
}

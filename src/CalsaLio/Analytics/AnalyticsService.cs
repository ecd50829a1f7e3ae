using UnityEngine;

namespace CalsaLio.Analytics
{
    /// <summary>
    /// Writes each event to the log. It stands in for the analytics SDKs, which this build does
    /// not include.
    /// </summary>
    public class AnalyticsService : IAnalyticsService
    {
        public void LogEvent(AnalyticsEvent analyticsEvent)
        {
            Debug.Log("[Analytics] " + analyticsEvent);
        }
    }
}

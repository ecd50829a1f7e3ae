using UnityEngine;

namespace CalsaLio.Analytics
{
    /// <summary>
    /// Writes each event to the log.
    /// </summary>
    public class AnalyticsService : IAnalyticsService
    {
        public void LogEvent(AnalyticsEvent analyticsEvent)
        {
            Debug.Log("[Analytics] " + analyticsEvent);
        }
    }
}

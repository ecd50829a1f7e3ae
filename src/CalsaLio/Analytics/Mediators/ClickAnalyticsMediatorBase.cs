using CalsaLio.Strange;

namespace CalsaLio.Analytics.Mediators
{
    /// <summary>Logs one event for a click on the button it sits beside.</summary>
    public abstract class ClickAnalyticsMediatorBase : HButtonMediator<HButton>
    {
        [Inject] protected IAnalyticsService analytics;
        [Inject] protected AnalyticsEventFactory factory;

        protected void LogEvent(string eventName, string place)
        {
            analytics.LogEvent(factory.CreateEvent(eventName).ST1(place));
        }
    }
}

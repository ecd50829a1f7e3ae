/*
 * Base for the rate-window analytics mediators. LogEvent creates a named event through the
 * injected factory, tags it with ST1 "menu" and ST2 "rate", and sends it to the analytics service.
 */
using CalsaLio.Analytics;
using CalsaLio.Rate.API;
using CalsaLio.Strange;
using JetBrains.Annotations;

namespace CalsaLio.Rate.Implementation
{
    public abstract class RateWindowButtonAnalyticsMediatorBase : HButtonMediator<HButton>
    {
        [Inject]
        protected IAnalyticsService analytics;
        [Inject]
        protected AnalyticsEventFactory factory;
        
        protected void LogEvent(string eventName)
        {
            analytics.LogEvent(factory.CreateEvent(eventName).ST1("menu").ST2("rate"));
        }
    }
}

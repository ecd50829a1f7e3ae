namespace CalsaLio.Analytics
{
    public class AnalyticsEventFactory
    {
        public AnalyticsEvent CreateEvent(string name) => new AnalyticsEvent(name);
    }
}

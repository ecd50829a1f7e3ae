namespace CalsaLio.Analytics
{
    /// <summary>An analytics event: a name and up to three string parameters, set in a chain.</summary>
    public class AnalyticsEvent
    {
        public string Name { get; }
        public string St1 { get; private set; }
        public string St2 { get; private set; }
        public string St3 { get; private set; }

        public AnalyticsEvent(string name)
        {
            Name = name;
        }

        public AnalyticsEvent ST1(string value) { St1 = value; return this; }
        public AnalyticsEvent ST2(string value) { St2 = value; return this; }
        public AnalyticsEvent ST3(string value) { St3 = value; return this; }

        public override string ToString() => $"{Name} st1={St1} st2={St2} st3={St3}";
    }
}

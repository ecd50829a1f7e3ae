namespace CalsaLio.Analytics
{
    /// <summary>An analytics event: a name and up to three string parameters, set in a chain.</summary>
    public class AnalyticsEvent
    {
        private readonly string name;
        private string st1;
        private string st2;
        private string st3;

        public AnalyticsEvent(string name)
        {
            this.name = name;
        }

        public AnalyticsEvent ST1(string value) { st1 = value; return this; }
        public AnalyticsEvent ST2(string value) { st2 = value; return this; }
        public AnalyticsEvent ST3(string value) { st3 = value; return this; }

        public override string ToString() => $"{name} st1={st1} st2={st2} st3={st3}";
    }
}

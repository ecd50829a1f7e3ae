namespace CalsaLio.Analytics.Models
{
    /// <summary>Rate button clicks in this session, carried by the rate events.</summary>
    public class RateButtonAnalyticsModel
    {
        public int Clicks { get; set; }
    }
}

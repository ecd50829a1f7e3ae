namespace CalsaLio.Analytics.Models
{
    /// <summary>Continue clicks in this session, carried by the continue events.</summary>
    public class ContinueAnalyticsModel
    {
        public int ContinueClicks { get; set; }
    }
}

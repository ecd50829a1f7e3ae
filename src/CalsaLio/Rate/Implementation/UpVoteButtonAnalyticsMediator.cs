/*
 * Logs "thumbsup" through the rate-window analytics base on each click.
 */
namespace CalsaLio.Rate.Implementation
{
    public class UpVoteButtonAnalyticsMediator : RateWindowButtonAnalyticsMediatorBase
    {
        protected override void OnClick()
        {
            LogEvent("thumbsup");
        }
    }
}

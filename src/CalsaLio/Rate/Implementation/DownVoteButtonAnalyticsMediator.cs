/*
 * Logs the "thumbsdown" rate-window analytics event whenever the down-vote button is clicked.
 */
using JetBrains.Annotations;

using CalsaLio.Rate.API;

namespace CalsaLio.Rate.Implementation
{
    public class DownVoteButtonAnalyticsMediator : RateWindowButtonAnalyticsMediatorBase
    {
        protected override void OnClick()
        {
            LogEvent("thumbsdown");
        }
    }
}

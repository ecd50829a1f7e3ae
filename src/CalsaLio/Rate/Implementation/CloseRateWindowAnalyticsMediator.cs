/*
 * Logs the "later" rate-window analytics event whenever the close button is clicked.
 */
using JetBrains.Annotations;

using CalsaLio.Rate.API;

namespace CalsaLio.Rate.Implementation
{
    public class CloseRateWindowAnalyticsMediator : RateWindowButtonAnalyticsMediatorBase
    {
        protected override void OnClick()
        {
            LogEvent("later");
        }
    }
}

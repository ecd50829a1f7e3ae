/*
 * Handles clicks on the feedback window buttons. Two analytics mediators log a named event through
 * a shared base class. SendFeedbackButtonMediator opens a prefilled mailto link with the
 * platform's URL handler.
 */
using CalsaLio.Analytics;
using CalsaLio.API;
using CalsaLio.Feedback.API;
using CalsaLio.Strange;
using CalsaLio.Utils;
using UnityEngine;

namespace CalsaLio.Feedback.Implementation
{
    public class CloseFeedbackWindowAnalyticsMediator : FeedbackWindowButtonAnalyticsMediatorBase
    {
        protected override void OnClick() { LogEvent("later"); }
    }

    /// <summary>
    /// Typed to HButton so the same logging works on either button view; every event carries the
    /// same ST1, ST2 and ST3 tags, and only the event name differs.
    /// </summary>
    public abstract class FeedbackWindowButtonAnalyticsMediatorBase : HButtonMediator<HButton>
    {
        [Inject] protected IAnalyticsService analytics;
        [Inject] protected AnalyticsEventFactory factory;

        protected void LogEvent(string eventName)
        {
            analytics.LogEvent(factory.CreateEvent(eventName).ST1("menu").ST2("rate").ST3("thumbsdown_window"));
        }
    }

    public class SendFeedbackButtonAnalyticsMediator : FeedbackWindowButtonAnalyticsMediatorBase
    {
        protected override void OnClick() { LogEvent("feedback"); }
    }

    public class SendFeedbackButtonMediator : HButtonMediator<SendFeedbackButton>
    {
        private const string EMAIL_ADRESS = "feedback@games.example";
        private const string SUBJECT = "Feedback to ";

        private const string BODY = "We always strive to make perfect games, so if there’s anything that bothers you, or any bugs that have impacted your experience, be sure to describe it in as much detail as possible here: \n\n";

        protected override void OnClick() { SendEmail(EMAIL_ADRESS, SUBJECT + GameName.FromBundleID, BODY); }

        private static void SendEmail(string emailAdress = "", string subject = "", string body = "")
        {
            // Only subject and body are escaped; the address goes into the link as written.
            subject = EscapeURL(subject);
            body = EscapeURL(body);
            var url = $"mailto:{emailAdress}?subject={subject}&body={body}";
            UnityEngine.Application.OpenURL(url);
        }

        private static string EscapeURL(string url) { return WWW.EscapeURL(url).Replace("+", "%20"); }
    }
}

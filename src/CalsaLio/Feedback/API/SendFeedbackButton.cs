/*
 * Button type that the feedback-sending mediators bind to.
 */
using CalsaLio.Strange;

namespace CalsaLio.Feedback.API
{
    public class SendFeedbackButton : HButton {}
}

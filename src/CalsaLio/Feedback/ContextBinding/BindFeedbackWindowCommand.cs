/*
 * Binds mediators to the two feedback window buttons. Both buttons get CloseWindowButtonMediator
 * and HButtonSoundMediator. The send button also gets the mediator that opens a feedback email and
 * an analytics mediator logging "feedback". The close button's analytics mediator logs "later".
 */
using CalsaLio.API;
using CalsaLio.Feedback.API;
using CalsaLio.Feedback.Implementation;
using CalsaLio.Strange;
using CalsaLio.Strange.Audio;
using CalsaLio.Windows;

namespace CalsaLio.Feedback.ContextBinding
{
    public class BindFeedbackWindowCommand : HBindCommand
    {
        public override void Execute()
        {
            mediationBinder
                .BindView<SendFeedbackButton>()
                .ToMediator<SendFeedbackButtonMediator>()
                .ToMediator<CloseWindowButtonMediator>()
                .ToMediator<HButtonSoundMediator>()
                .ToMediator<SendFeedbackButtonAnalyticsMediator>();
            mediationBinder
                .BindView<CloseFeedbackWindowButton>()
                .ToMediator<CloseWindowButtonMediator>()
                .ToMediator<HButtonSoundMediator>()
                .ToMediator<CloseFeedbackWindowAnalyticsMediator>();
        }
    }
}

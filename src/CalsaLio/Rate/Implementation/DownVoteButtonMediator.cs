/*
 * On click, marks the player as rated, which makes ShowRateWindowCommand's CanShow return false
 * from then on, and opens a FeedbackWindow through the window factory.
 */
using JetBrains.Annotations;

using CalsaLio.Feedback.API;
using CalsaLio.Strange;
using CalsaLio.Windows.Factory;
using CalsaLio.GameplayUI.Rater.API;
using CalsaLio.Rate.API;

namespace CalsaLio.Rate.Implementation
{
    public class DownVoteButtonMediator : HButtonMediator<DownVoteButton>
    {
        [Inject]
        private WindowFactory windowFactory;
        [Inject]
        private IRaterModel raterModel;

        protected override void OnClick()
        {
            raterModel.IsRated = true;
            windowFactory.CreateWindow<FeedbackWindow>().Show();
        }
    }
}

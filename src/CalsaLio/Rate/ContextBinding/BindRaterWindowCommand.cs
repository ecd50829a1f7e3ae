/*
 * Wires the rating feature. GameEndSignal runs ShowRateWindowCommand, and each rate-window button
 * view gets a chain of mediators. The up-vote and down-vote buttons get their own behaviour
 * mediator plus sound, window closing and analytics, while the close button gets only closing,
 * sound and analytics.
 */
using CalsaLio.Core.Signals;
using CalsaLio.Rate.API;
using CalsaLio.Rate.Implementation;
using CalsaLio.Strange;
using CalsaLio.Windows;
using CalsaLio.Strange.Audio;

namespace CalsaLio.Rate.ContextBinding
{
    public class BindRaterWindowCommand : HBindCommand
    {
        public override void Execute()
        {
            commandBinder
                .Bind<GameEndSignal>()
                .To<ShowRateWindowCommand>();

            // Each ToMediator call adds another mediator to the same view binding.
            mediationBinder
                .BindView<UpVoteButton>()
                .ToMediator<UpVoteButtonMediator>()
                .ToMediator<HButtonSoundMediator>()
                .ToMediator<CloseWindowButtonMediator>()
                .ToMediator<UpVoteButtonAnalyticsMediator>();

            mediationBinder
                .BindView<DownVoteButton>()
                .ToMediator<DownVoteButtonMediator>()
                .ToMediator<HButtonSoundMediator>()
                .ToMediator<CloseWindowButtonMediator>()
                .ToMediator<DownVoteButtonAnalyticsMediator>();

            mediationBinder
                .BindView<CloseRateWindowButton>()
                .ToMediator<CloseWindowButtonMediator>()
                .ToMediator<HButtonSoundMediator>()
                .ToMediator<CloseRateWindowAnalyticsMediator>();
        }
    }
}

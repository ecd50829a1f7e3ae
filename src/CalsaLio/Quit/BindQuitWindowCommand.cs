/*
 * Binds CloseApplicationButton views to two mediators: CloseApplicationButtonMediator, which quits
 * on click, and HButtonSoundMediator.
 */
using CalsaLio.Strange;
using CalsaLio.Strange.Audio;
using CalsaLio.Windows;

namespace CalsaLio.Quit
{
    public class BindQuitWindowCommand : HBindCommand
    {
        public override void Execute()
        {
            mediationBinder
                .BindView<CloseApplicationButton>()
                .ToMediator<CloseApplicationButtonMediator>()
                .ToMediator<HButtonSoundMediator>();
        }
    }
}

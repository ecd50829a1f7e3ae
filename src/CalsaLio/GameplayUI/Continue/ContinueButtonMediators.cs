/*
 * On a continue click, shows a rewarded ad through HApi and dispatches GameContinueSignal only if
 * the callback reports a reward. The skip button dispatches GameEndSignal through
 * SignalButtonMediator.
 */
using CalsaLio.API;
using CalsaLio.Core.Signals;
using CalsaLio.GameplayUI.BottomMenu;
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.Continue
{
    /// <summary>Continues the game after a rewarded ad that was watched to the end.</summary>
    public class ContinueButtonMediator : HButtonMediator<ContinueButton>
    {
        [Inject] private GameContinueSignal gameContinue;

        protected override void OnClick()
        {
            HApi.Utils.ShowCustomRewardAd(rewarded =>
            {
                // A false result leaves the game as it is; no other action is taken here.
                if (rewarded)
                {
                    gameContinue.Dispatch();
                }
            });
        }
    }

    public class SkipContinueButtonMediator : SignalButtonMediator<SkipContinueButton, GameEndSignal>
    {
    }
}

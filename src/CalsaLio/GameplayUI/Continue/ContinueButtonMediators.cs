using CalsaLio.API;
using CalsaLio.Core.Signals;
using CalsaLio.GameplayUI.BottomMenu;

namespace CalsaLio.GameplayUI.Continue
{
    /// <summary>Continues the game after a rewarded ad that was watched to the end.</summary>
    public class ContinueButtonMediator : BottomMenuButtonMediator<ContinueButton>
    {
        [Inject] private GameContinueSignal gameContinue;

        protected override void OnClick()
        {
            HApi.Utils.ShowCustomRewardAd(rewarded =>
            {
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

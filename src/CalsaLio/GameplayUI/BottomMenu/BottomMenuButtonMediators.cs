using CalsaLio.Core.Signals;
using CalsaLio.Economy.Customization;
using CalsaLio.Purchases.Implementation.RemoveAds;
using CalsaLio.Quit;
using CalsaLio.Settings;

namespace CalsaLio.GameplayUI.BottomMenu
{
    public class PauseButtonMediator : SignalButtonMediator<PauseButton, GamePauseSignal>
    {
    }

    public class ResumeButtonMediator : SignalButtonMediator<ResumeButton, GameResumeSignal>
    {
    }

    public class RestartButtonMediator : SignalButtonMediator<RestartButton, GameRestartSignal>
    {
    }

    public class ReplayButtonMediator : SignalButtonMediator<ReplayButton, GameRestartSignal>
    {
    }

    public class QuitButtonMediator : WindowButtonMediator<QuitButton, QuitWindow>
    {
    }

    public class SettingsButtonMediator : WindowButtonMediator<SettingsButton, SettingsWindow>
    {
    }

    public class CustomizationButtonMediator : WindowButtonMediator<CustomizationButton, CustomizationWindow>
    {
    }

    /// <summary>
    /// The remove-ads button in the bottom bar: the view asks it on each show whether it should appear,
    /// and a purchase takes it away at once.
    /// </summary>
    public class RemoveAdsBottomButtonMediator : RemoveAdsButtonMediatorBase<RemoveAdsBottomButton>
    {
        public override void OnRegister()
        {
            View.OnRefreshState += Refresh;
            base.OnRegister();
        }

        public override void OnRemove()
        {
            View.OnRefreshState -= Refresh;
            base.OnRemove();
        }

        private void Refresh()
        {
            View.IsButtonActive = ShouldShow();
        }

        protected override void Show()
        {
        }

        protected override void Hide()
        {
            View.IsButtonActive = false;
        }
    }
}

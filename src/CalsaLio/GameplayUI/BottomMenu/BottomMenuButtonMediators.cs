/*
 * Wires bottom-menu buttons to actions through two generic bases. One dispatches an injected
 * signal on click; the other asks WindowFactory for a window and shows it. Each concrete mediator
 * only chooses the view type and the signal or window, which is why restart and replay both
 * dispatch GameRestartSignal. The remove-ads mediator instead sets the view's IsButtonActive from
 * the shared remove-ads base.
 */
using CalsaLio.Core.Signals;
using CalsaLio.Economy.Customization;
using CalsaLio.Purchases.Implementation.RemoveAds;
using CalsaLio.Quit;
using CalsaLio.Settings;
using CalsaLio.Strange;
using CalsaLio.Windows;
using CalsaLio.Windows.Factory;
using strange.extensions.signal.impl;

namespace CalsaLio.GameplayUI.BottomMenu
{
    /// <summary>Dispatches TSignal on click.</summary>
    public abstract class SignalButtonMediator<T, TSignal> : HButtonMediator<T>
        where T : BottomMenuButton
        where TSignal : Signal
    {
        /// <summary>
        /// The non-generic Signal constraint is what allows the argument-free Dispatch on click.
        /// </summary>
        [Inject] protected TSignal signal;

        protected override void OnClick()
        {
            signal.Dispatch();
        }
    }

    /// <summary>Opens a TWindow on click.</summary>
    public abstract class WindowButtonMediator<T, TWindow> : HButtonMediator<T>
        where T : BottomMenuButton
        where TWindow : Window
    {
        [Inject] protected WindowFactory windowFactory;

        protected override void OnClick()
        {
            // Show is called directly on what CreateWindow returns, so the factory must return a
            // window.
            windowFactory.CreateWindow<TWindow>().Show();
        }
    }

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
            // The handler is attached to the view's event here and detached in OnRemove with the
            // same method group, so no handler stays on the view after removal.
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
            // Each time the view raises OnRefreshState, visibility follows the base's ShouldShow.
            View.IsButtonActive = ShouldShow();
        }

        /// <summary>
        /// This replaces HButtonMediator.Show, which would call View.Show, with nothing, so the
        /// button becomes visible only through Refresh.
        /// </summary>
        protected override void Show()
        {
        }

        protected override void Hide()
        {
            // Hides through IsButtonActive rather than View.Hide, which the base Hide would call.
            View.IsButtonActive = false;
        }
    }
}

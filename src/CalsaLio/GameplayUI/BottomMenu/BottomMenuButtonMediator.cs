using CalsaLio.Strange;
using CalsaLio.Windows;
using CalsaLio.Windows.Factory;
using strange.extensions.signal.impl;

namespace CalsaLio.GameplayUI.BottomMenu
{
    /// <summary>
    /// The BottomMenuView shows and hides its buttons, so the mediator's Show and Hide do nothing.
    /// </summary>
    public abstract class BottomMenuButtonMediator<T> : HButtonMediator<T> where T : BottomMenuButton
    {
        protected override void Show()
        {
        }

        protected override void Hide()
        {
        }
    }

    /// <summary>Dispatches TSignal on click.</summary>
    public abstract class SignalButtonMediator<T, TSignal> : BottomMenuButtonMediator<T>
        where T : BottomMenuButton
        where TSignal : Signal
    {
        [Inject] protected TSignal signal;

        protected override void OnClick()
        {
            signal.Dispatch();
        }
    }

    /// <summary>Opens a TWindow on click.</summary>
    public abstract class WindowButtonMediator<T, TWindow> : BottomMenuButtonMediator<T>
        where T : BottomMenuButton
        where TWindow : Window
    {
        [Inject] protected WindowFactory windowFactory;

        protected override void OnClick()
        {
            windowFactory.CreateWindow<TWindow>().Show();
        }
    }
}

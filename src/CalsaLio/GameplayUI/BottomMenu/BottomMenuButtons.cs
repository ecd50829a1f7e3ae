/*
 * Declares BottomMenuButton subtypes that add no members. Their distinct types let each mediator
 * in BottomMenuButtonMediators name its own button.
 */
namespace CalsaLio.GameplayUI.BottomMenu
{
    public class PauseButton : BottomMenuButton
    {
    }

    public class ResumeButton : BottomMenuButton
    {
    }

    public class RestartButton : BottomMenuButton
    {
    }

    public class ReplayButton : BottomMenuButton
    {
    }

    public class QuitButton : BottomMenuButton
    {
    }

    public class SettingsButton : BottomMenuButton
    {
    }

    public class CustomizationButton : BottomMenuButton
    {
    }

    public class RemoveAdsBottomButton : BottomMenuButton
    {
    }
}

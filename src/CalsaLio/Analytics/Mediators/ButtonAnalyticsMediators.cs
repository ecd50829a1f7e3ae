using CalsaLio.Analytics.Models;

namespace CalsaLio.Analytics.Mediators
{
    public class RestartButtonAnalyticsMediator : ClickAnalyticsMediatorBase
    {
        protected override void OnClick() { LogEvent("restart", "bottom_menu"); }
    }

    public class SettingsButtonAnalyticsMediator : ClickAnalyticsMediatorBase
    {
        protected override void OnClick() { LogEvent("settings", "bottom_menu"); }
    }

    public class CustomizationButtonAnalyticsMediator : ClickAnalyticsMediatorBase
    {
        protected override void OnClick() { LogEvent("customization", "bottom_menu"); }
    }

    public class CurrencyBonusAnalyticsMediator : ClickAnalyticsMediatorBase
    {
        protected override void OnClick() { LogEvent("currency_bonus", "menu"); }
    }

    public class LeaderboardButtonAnalyticsMediator : ClickAnalyticsMediatorBase
    {
        protected override void OnClick() { LogEvent("leaderboard", "menu"); }
    }

    public class RedirectLinkAnalyticsMediator : ClickAnalyticsMediatorBase
    {
        protected override void OnClick() { LogEvent("redirect_link", "menu"); }
    }

    /// <summary>Logs the continue click with how many times the player chose to continue so far.</summary>
    public class ContinueAnalyticsMediator : ClickAnalyticsMediatorBase
    {
        [Inject] private ContinueAnalyticsModel model;

        protected override void OnClick()
        {
            model.ContinueClicks++;
            LogEvent("continue", "bottom_menu", model.ContinueClicks.ToString());
        }
    }

    public class SkipContinueAnalyticsMediator : ClickAnalyticsMediatorBase
    {
        [Inject] private ContinueAnalyticsModel model;

        protected override void OnClick() { LogEvent("skip_continue", "bottom_menu", model.ContinueClicks.ToString()); }
    }

    public class RateButtonAnalyticsMediator : ClickAnalyticsMediatorBase
    {
        [Inject] private RateButtonAnalyticsModel model;

        protected override void OnClick()
        {
            model.Clicks++;
            LogEvent("rate", "menu", model.Clicks.ToString());
        }
    }
}

/*
 * Holds click mediators that each log one fixed event name and one fixed place through
 * ClickAnalyticsMediatorBase.LogEvent. The base builds the event with the factory and sets the
 * place as ST1 before passing it to IAnalyticsService. Restart, settings, customization, continue
 * and skip_continue use "bottom_menu" as their place. Currency_bonus, leaderboard, redirect_link
 * and rate use "menu".
 */
namespace CalsaLio.Analytics.Mediators
{
    /// <summary>
    /// HButtonMediator registers OnClick as the button's click listener when the mediator
    /// registers, so one event is logged for each click.
    /// </summary>
    public class RestartButtonAnalyticsMediator : ClickAnalyticsMediatorBase
    {
        protected override void OnClick()
        {
            LogEvent("restart", "bottom_menu");
        }
    }

    public class SettingsButtonAnalyticsMediator : ClickAnalyticsMediatorBase
    {
        protected override void OnClick()
        {
            LogEvent("settings", "bottom_menu");
        }
    }

    public class CustomizationButtonAnalyticsMediator : ClickAnalyticsMediatorBase
    {
        protected override void OnClick()
        {
            LogEvent("customization", "bottom_menu");
        }
    }

    public class CurrencyBonusAnalyticsMediator : ClickAnalyticsMediatorBase
    {
        protected override void OnClick()
        {
            LogEvent("currency_bonus", "menu");
        }
    }

    public class LeaderboardButtonAnalyticsMediator : ClickAnalyticsMediatorBase
    {
        protected override void OnClick()
        {
            LogEvent("leaderboard", "menu");
        }
    }

    public class RedirectLinkAnalyticsMediator : ClickAnalyticsMediatorBase
    {
        protected override void OnClick()
        {
            LogEvent("redirect_link", "menu");
        }
    }

    public class ContinueAnalyticsMediator : ClickAnalyticsMediatorBase
    {
        /// <summary>
        /// Logs the click itself, so the event is sent whether or not a rewarded ad shown after the
        /// click pays out.
        /// </summary>
        protected override void OnClick()
        {
            LogEvent("continue", "bottom_menu");
        }
    }

    public class SkipContinueAnalyticsMediator : ClickAnalyticsMediatorBase
    {
        protected override void OnClick()
        {
            LogEvent("skip_continue", "bottom_menu");
        }
    }

    public class RateButtonAnalyticsMediator : ClickAnalyticsMediatorBase
    {
        protected override void OnClick()
        {
            LogEvent("rate", "menu");
        }
    }
}

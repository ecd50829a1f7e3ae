/*
 * Adds analytics to gameplay UI buttons. Two analytics models are bound as singletons, so each
 * model is one instance that its mediators share. An analytics mediator is attached to each listed
 * button view.
 */
using CalsaLio.Analytics.Mediators;
using CalsaLio.Analytics.Mediators.LetterQuest;
using CalsaLio.Analytics.Models;
using CalsaLio.GameplayUI.BottomMenu;
using CalsaLio.GameplayUI.Continue;
using CalsaLio.GameplayUI.Leaderboards;
using CalsaLio.GameplayUI.RedirectLinks;
using CalsaLio.GameplayUI.Rater.API;
using CalsaLio.LetterCollection.Implementation.View.Buttons;
using CalsaLio.Strange;
using CalsaLio.Utils.Extensions;

namespace CalsaLio.GameplayUI
{
	public class BindGameplayUIAnalyticsCommand : HBindCommand
	{
		public override void Execute()
		{
			injectionBinder.Bind<ContinueAnalyticsModel>().ToSingleton();
			injectionBinder.Bind<RateButtonAnalyticsModel>().ToSingleton();
			// RestartButton, SettingsButton and CustomizationButton, like ContinueButton and
			// SkipContinueButton below, are also bound with BindView in BindBottomBarCommand; here
			// GetMediationBinding adds the analytics mediator to them.
			mediationBinder.GetMediationBinding<RestartButton>().ToMediator<RestartButtonAnalyticsMediator>();
			mediationBinder.GetMediationBinding<Economy.Bonuses.Currency.CurrencyBonusButton>().ToMediator<CurrencyBonusAnalyticsMediator>();
			mediationBinder.GetMediationBinding<LeaderboardButton>().ToMediator<LeaderboardButtonAnalyticsMediator>();
			mediationBinder.GetMediationBinding<SettingsButton>().ToMediator<SettingsButtonAnalyticsMediator>();
			mediationBinder.GetMediationBinding<CustomizationButton>().ToMediator<CustomizationButtonAnalyticsMediator>();
			mediationBinder.GetMediationBinding<LettersButton>().ToMediator<LettersButtonAnalyticsMediator>();

			mediationBinder.GetMediationBinding<ContinueButton>().ToMediator<ContinueAnalyticsMediator>();
			mediationBinder.GetMediationBinding<SkipContinueButton>().ToMediator<SkipContinueAnalyticsMediator>();
			// RedirectLinkButton is bound with BindView here rather than reached through
			// GetMediationBinding.
			mediationBinder.BindView<RedirectLinkButton>().ToMediator<RedirectLinkAnalyticsMediator>();
			mediationBinder.GetMediationBinding<RaterButton>().ToMediator<RateButtonAnalyticsMediator>();
		}
	}
}

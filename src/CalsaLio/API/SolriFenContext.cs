using CalsaLio.Analytics;
using CalsaLio.AsyncLoader;
using CalsaLio.Config;
using CalsaLio.Firebase;
using CalsaLio.Save;
using CalsaLio.Strange;
using CalsaLio.Strange.Audio;
using CalsaLio.Windows;
using CalsaLio.Windows.Factory;
using strange.extensions.context.impl;

namespace CalsaLio.API
{
    /// <summary>
    /// The framework half's context: binds the core and the modules, then starts them.
    /// </summary>
    public class SolriFenContext : Context
    {
        public SolriFen Root { get; }

        public SolriFenContext(SolriFen root) : base(root)
        {
            Root = root;
        }

        protected override void mapBindings()
        {
            base.mapBindings();

            injectionBinder.Bind<IConfigService>().To<ConfigService>().ToSingleton();
            injectionBinder.Bind<IWindowModel>().To<WindowModel>().ToSingleton();
            injectionBinder.Bind<WindowFactory>().ToSingleton();
            injectionBinder.Bind<WindowsList>().ToValue(Root.windowsList);
            injectionBinder.Bind<IAnalyticsService>().To<AnalyticsService>().ToSingleton();
            injectionBinder.Bind<AnalyticsEventFactory>().ToSingleton();
            injectionBinder.Bind<IAsyncLoaderModel>().To<AsyncLoaderModel>().ToSingleton();
            injectionBinder.Bind<ICustomSaveModel>().To<CustomSaveModel>().ToSingleton();
            mediationBinder.BindView<CloseWindowButton>()
                .ToMediator<CloseWindowButtonMediator>()
                .ToMediator<HButtonSoundMediator>();

            // Purchases, rate, feedback, quit, score, statistics (section 3)
            injectionBinder.Bind<Purchases.API.IPurchasesModel>().To<Purchases.Implementation.Models.PurchasesModel>().ToSingleton();
            injectionBinder.Bind<Purchases.API.IRestorablePurchasesStateModel>().To<Purchases.Implementation.Models.RestorablePurchasesStateModel>().ToSingleton();
            injectionBinder.Bind<Ads.API.Models.IAdsEnabledModel>().To<Ads.API.Models.AdsEnabledModel>().ToSingleton();
            injectionBinder.Bind<GameplayUI.Rater.API.IRaterModel>().To<GameplayUI.Rater.API.RaterModel>().ToSingleton();
            injectionBinder.Bind<Score.IScoreModel>().To<Score.ScoreModel>().ToSingleton();
            injectionBinder.Bind<Statistics.API.ILifetimeStatistics>().To<Statistics.Implementation.LifetimeStatistics>().ToSingleton();
            injectionBinder.Bind<Purchases.Implementation.Signals.OnPurchaseInitSignal>().ToSingleton();
            injectionBinder.Bind<Purchases.Implementation.Signals.OnPurchaseFailureSignal>().ToSingleton();
            injectionBinder.Bind<Purchases.Implementation.Signals.OnPurchaseCancelSignal>().ToSingleton();
            injectionBinder.Bind<Purchases.Implementation.Signals.OnProductProceedSignal>().ToSingleton();
            injectionBinder.Bind<Purchases.Implementation.Signals.IOS.OnIOSRestoreFailureSignal>().ToSingleton();
            commandBinder.Bind<Purchases.Implementation.Signals.OnPurchaseSuccessSignal>().To<Purchases.Implementation.ApplyProductCommand>();
            commandBinder.Bind<Purchases.Implementation.Signals.OnGPPurchaseRestoreSignal>().To<Purchases.Implementation.ApplyProductCommand>();
            commandBinder.Bind<Purchases.Implementation.Signals.IOS.OnIOSRestoreCompleteSignal>().To<Purchases.Implementation.ApplyProductCommand>();
            injectionBinder.Bind<Core.Signals.GameStartSignal>().ToSingleton();
            injectionBinder.Bind<Core.Signals.GamePauseSignal>().ToSingleton();
            injectionBinder.Bind<Core.Signals.GameResumeSignal>().ToSingleton();
            commandBinder.Bind<Core.Signals.GameRestartSignal>().To<Core.RestartGameCommand>();
            injectionBinder.Bind<Core.Signals.GameContinueSignal>().ToSingleton();
            injectionBinder.Bind<Score.OnCurrentScoreChangeSignal>().ToSingleton();
            injectionBinder.Bind<Score.OnBestScoreChangeSignal>().ToSingleton();
            commandBinder.Bind<Core.Signals.GameEndSignal>().To<Statistics.Implementation.CountGamePlayedCommand>();
            mediationBinder.BindView<Purchases.Implementation.RemoveAds.RemoveAdsButton>()
                .ToMediator<Purchases.Implementation.RemoveAds.RemoveAdsButtonMediator>()
                .ToMediator<HButtonSoundMediator>();
            mediationBinder.BindView<Purchases.Implementation.RestorePurchases.RestorePurchasesButton>()
                .ToMediator<Purchases.Implementation.RestorePurchases.RestorePurchasesButtonMediator>()
                .ToMediator<HButtonSoundMediator>();
            mediationBinder.BindView<GameplayUI.Rater.API.RaterButton>().ToMediator<HButtonSoundMediator>();
            Run<Rate.ContextBinding.BindRaterWindowCommand>();
            Run<Feedback.ContextBinding.BindFeedbackWindowCommand>();
            Run<Quit.BindQuitWindowCommand>();

            // Bottom menu, continue, bonuses, analytics, locked items (section 4)
            injectionBinder.Bind<GameplayUI.Continue.OnContinueStartSignal>().ToSingleton();
            commandBinder.Bind<Economy.Customization.OnCustomizationUnlockedSignal>();
            injectionBinder.Bind<Economy.Bonuses.Api.IBonusesModel>().To<Economy.Bonuses.Api.BonusesModel>().ToSingleton();
            mediationBinder.BindView<Economy.Bonuses.Currency.CurrencyBonusButton>().ToMediator<HButtonSoundMediator>();
            mediationBinder.BindView<GameplayUI.Leaderboards.LeaderboardButton>().ToMediator<HButtonSoundMediator>();
            mediationBinder.BindView<LetterCollection.Implementation.View.Buttons.LettersButton>().ToMediator<HButtonSoundMediator>();
            Run<GameplayUI.BottomMenu.BindBottomBarCommand>();
            Run<GameplayUI.BindGameplayUIAnalyticsCommand>();
            Run<Economy.LockedItems.ContextBinding.BindLockedItemsCommand>();

        }

        protected override void Launch()
        {
            base.Launch();

            injectionBinder.GetInstance<IWindowModel>().Init();
            HApi.Gameplay.ListenTo(injectionBinder.GetInstance<Core.Signals.GamePauseSignal>(),
                injectionBinder.GetInstance<Core.Signals.GameResumeSignal>());

            // Start of modules (purchases init)
            injectionBinder.GetInstance<Purchases.API.IPurchasesModel>().Init();

            Run<CreateFirebaseAppCommand>();
        }

        /// <summary>Makes, injects and executes a command.</summary>
        protected void Run<T>() where T : HCommand, new()
        {
            var command = new T();
            injectionBinder.Inject(command);
            command.Execute();
        }
    }
}

using CalsaLio.Ads.API.Models;
using CalsaLio.Analytics;
using CalsaLio.AsyncLoader;
using CalsaLio.Config;
using CalsaLio.Core;
using CalsaLio.Core.Signals;
using CalsaLio.Economy.Bonuses.Api;
using CalsaLio.Economy.Bonuses.Currency;
using CalsaLio.Economy.Customization;
using CalsaLio.Economy.LockedItems.ContextBinding;
using CalsaLio.Feedback.ContextBinding;
using CalsaLio.Firebase;
using CalsaLio.GameplayUI;
using CalsaLio.GameplayUI.BottomMenu;
using CalsaLio.GameplayUI.Continue;
using CalsaLio.GameplayUI.Leaderboards;
using CalsaLio.GameplayUI.Rater.API;
using CalsaLio.LetterCollection.Implementation.View.Buttons;
using CalsaLio.Purchases.API;
using CalsaLio.Purchases.Implementation;
using CalsaLio.Purchases.Implementation.Models;
using CalsaLio.Purchases.Implementation.RemoveAds;
using CalsaLio.Purchases.Implementation.RestorePurchases;
using CalsaLio.Purchases.Implementation.Signals;
using CalsaLio.Purchases.Implementation.Signals.IOS;
using CalsaLio.Quit;
using CalsaLio.Rate.ContextBinding;
using CalsaLio.Save;
using CalsaLio.Score;
using CalsaLio.Statistics.API;
using CalsaLio.Statistics.Implementation;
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

            // Purchases, rate, feedback, quit, score, statistics
            injectionBinder.Bind<IPurchasesModel>().To<PurchasesModel>().ToSingleton();
            injectionBinder.Bind<IRestorablePurchasesStateModel>().To<RestorablePurchasesStateModel>().ToSingleton();
            injectionBinder.Bind<IAdsEnabledModel>().To<AdsEnabledModel>().ToSingleton();
            injectionBinder.Bind<IRaterModel>().To<RaterModel>().ToSingleton();
            injectionBinder.Bind<IScoreModel>().To<ScoreModel>().ToSingleton();
            injectionBinder.Bind<ILifetimeStatistics>().To<LifetimeStatistics>().ToSingleton();
            injectionBinder.Bind<OnPurchaseInitSignal>().ToSingleton();
            injectionBinder.Bind<OnPurchaseFailureSignal>().ToSingleton();
            injectionBinder.Bind<OnPurchaseCancelSignal>().ToSingleton();
            injectionBinder.Bind<OnProductProceedSignal>().ToSingleton();
            injectionBinder.Bind<OnIOSRestoreFailureSignal>().ToSingleton();
            commandBinder.Bind<OnPurchaseSuccessSignal>().To<ApplyProductCommand>();
            commandBinder.Bind<OnGPPurchaseRestoreSignal>().To<ApplyProductCommand>();
            commandBinder.Bind<OnIOSRestoreCompleteSignal>().To<ApplyProductCommand>();
            injectionBinder.Bind<GameStartSignal>().ToSingleton();
            injectionBinder.Bind<GamePauseSignal>().ToSingleton();
            injectionBinder.Bind<GameResumeSignal>().ToSingleton();
            commandBinder.Bind<GameRestartSignal>().To<RestartGameCommand>();
            injectionBinder.Bind<GameContinueSignal>().ToSingleton();
            injectionBinder.Bind<OnCurrentScoreChangeSignal>().ToSingleton();
            injectionBinder.Bind<OnBestScoreChangeSignal>().ToSingleton();
            commandBinder.Bind<GameEndSignal>().To<CountGamePlayedCommand>();
            mediationBinder.BindView<RemoveAdsButton>()
                .ToMediator<RemoveAdsButtonMediator>()
                .ToMediator<HButtonSoundMediator>();
            mediationBinder.BindView<RestorePurchasesButton>()
                .ToMediator<RestorePurchasesButtonMediator>()
                .ToMediator<HButtonSoundMediator>();
            mediationBinder.BindView<RaterButton>().ToMediator<HButtonSoundMediator>();
            Run<BindRaterWindowCommand>();
            Run<BindFeedbackWindowCommand>();
            Run<BindQuitWindowCommand>();

            // Bottom menu, continue, bonuses, analytics, locked items
            injectionBinder.Bind<OnContinueStartSignal>().ToSingleton();
            commandBinder.Bind<OnCustomizationUnlockedSignal>();
            injectionBinder.Bind<IBonusesModel>().To<BonusesModel>().ToSingleton();
            mediationBinder.BindView<CurrencyBonusButton>().ToMediator<HButtonSoundMediator>();
            mediationBinder.BindView<LeaderboardButton>().ToMediator<HButtonSoundMediator>();
            mediationBinder.BindView<LettersButton>().ToMediator<HButtonSoundMediator>();
            Run<BindBottomBarCommand>();
            Run<BindGameplayUIAnalyticsCommand>();
            Run<BindLockedItemsCommand>();
        }

        protected override void Launch()
        {
            base.Launch();

            injectionBinder.GetInstance<IWindowModel>().Init();
            HApi.Gameplay.ListenTo(injectionBinder.GetInstance<GamePauseSignal>(), injectionBinder.GetInstance<GameResumeSignal>());

            // Start of modules (purchases init)
            injectionBinder.GetInstance<IPurchasesModel>().Init();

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

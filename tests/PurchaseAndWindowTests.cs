/*
 * Tests of purchases, restore, the remove-ads button, and the rate, feedback and quit windows.
 * Purchases run through the store the scene sets up; `StandInStore.Paid` decides whether a payment
 * goes through. One theory calls the model's store callback directly, using reflection. Window
 * tests read the window model's top window. Side effects are checked in the log: analytics events,
 * opened URLs and loader show and hide lines. Platform and app identifier come from environment
 * variables, so they must be set before `StartScene`.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using CalsaLio.Ads.API.Models;
using CalsaLio.API;
using CalsaLio.Config;
using CalsaLio.Core.Signals;
using CalsaLio.Feedback.API;
using CalsaLio.GameplayUI.Rater.API;
using CalsaLio.GameplayUI.Rater.Implementation;
using CalsaLio.Purchases.API;
using CalsaLio.Purchases.Implementation;
using CalsaLio.Purchases.Implementation.Configs;
using CalsaLio.Purchases.Implementation.Models;
using CalsaLio.Purchases.Implementation.RemoveAds;
using CalsaLio.Purchases.Implementation.Signals;
using CalsaLio.Quit;
using CalsaLio.Windows;
using CalsaLio.Windows.Factory;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class PurchaseTests : EngineTest
    {
        // Whether the loader shows, as the program logs it: shown since its last hide.
        internal static bool LoaderShown(string log) => log.LastIndexOf("[AsyncLoader] Shown") > log.LastIndexOf("[AsyncLoader] Hidden");

        [Fact]
        public void InitListsTheConfigProductsThroughTheStore()
        {
            StartScene();
            var purchases = Get<IPurchasesModel>();
            // Products can be looked up by enum or by store id. An unknown id and the Custom type
            // are both unavailable.
            Assert.Equal((true, true, false, false), (purchases.IsProductAvailable(ProductIdType.RemoveAds),
                purchases.IsProductAvailable("removeads"), purchases.IsProductAvailable("unknown"),
                purchases.IsProductAvailable(ProductIdType.Custom)));
        }

        [Fact]
        public void PaidPurchaseTurnsAdsOffSavesRestorableAndHidesRemoveAdsButton()
        {
            StartScene();
            StandInStore.Paid = true;
            var signals = new List<string>();
            Get<OnPurchaseSuccessSignal>().AddListener(product => signals.Add("success " + product.idType));
            Get<OnProductProceedSignal>().AddListener(product => signals.Add("proceed " + product.idType));
            // Before buying, no restorable purchase counts as applied.
            Assert.False(Get<IRestorablePurchasesStateModel>().AreAllRestorablesApplied());
            Click("RemoveAdsButton");
            // Success is signalled before proceed.
            Assert.Equal(new[] { "success RemoveAds", "proceed RemoveAds" }, signals);
            Assert.False(Get<IAdsEnabledModel>().AreAdsEnabled);
            Assert.True(Get<IRestorablePurchasesStateModel>().AreAllRestorablesApplied());
            Assert.Null(Find("RemoveAdsButton"));
            // The loader is hidden again once the purchase completes.
            Assert.False(LoaderShown(Log));
        }

        // The stand-in store never completes with a bad receipt, so the store's completion callback is
        // delivered here with a receipt of our own; a product bought outside this session is restored on Android.
        [Theory]
        [InlineData(false, "removeads", false)]
        [InlineData(true, "otherproduct", false)]
        [InlineData(true, "removeads", true)]
        public void CompletedPurchaseGrantsOnlyWhatTheValidatorAccepts(bool paid, string receiptProduct, bool granted)
        {
            StartScene();
            StandInStore.Paid = paid;
            // Reads the model's private static store controller, so the test can take its first
            // product and build the store's callback arguments itself.
            var store = (IStoreController)typeof(PurchasesModel).GetField("storeController", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            var product = store.products.all[0];
            // The receipt is a JSON object whose Payload names the product, so a row can claim a
            // receipt for a different product.
            typeof(Product).GetProperty("receipt").SetValue(product, "{\"TransactionID\":\"t1\",\"Payload\":\"" + receiptProduct + "\"}");
            // `PurchaseEventArgs` has only a non-public constructor taking the product, so it is
            // created through reflection.
            var args = (PurchaseEventArgs)Activator.CreateInstance(typeof(PurchaseEventArgs), BindingFlags.NonPublic | BindingFlags.Instance,
                null, new object[] { product }, null);
            var proceeded = false;
            Get<OnProductProceedSignal>().AddListener(info => proceeded = true);
            ((IStoreListener)Get<IPurchasesModel>()).ProcessPurchase(args);
            // Only a paid receipt for the same product is granted, and a grant turns ads off.
            // Unpaid, or paid for another product, leaves ads on and nothing proceeds.
            Assert.Equal((granted, !granted), (proceeded, Get<IAdsEnabledModel>().AreAdsEnabled));
        }

        [Theory]
        [InlineData("IPhonePlayer", true)]
        [InlineData("Android", false)]
        public void RestoreAsksTheStoreAndRestoreButtonShowsOnlyOnIPhone(string platform, bool onIPhone)
        {
            // Read when the scene starts, so it must be set first.
            Environment.SetEnvironmentVariable("UNITY_PLATFORM", platform);
            StartScene();
            Assert.Equal(onIPhone, Find("RestorePurchasesButton") != null);
            Get<IPurchasesModel>().RestorePurchases();
            Assert.Equal(onIPhone, Log.Contains("[PurchasesModel] RestorePurchases continuing"));
            // On Android, restoring only logs that it was triggered and does not continue.
            Assert.Equal(!onIPhone, Log.Contains("RestorePurchases triggered on Android"));
        }

        [Fact]
        public void RestoreButtonRestoresOnlyWhileARestorableIsNotApplied()
        {
            Environment.SetEnvironmentVariable("UNITY_PLATFORM", "IPhonePlayer");
            StartScene();
            Click("RestorePurchasesButton");
            // The first click starts a restore and shows the loader.
            Assert.True(LoaderShown(Log));
            Get<IRestorablePurchasesStateModel>().SavePurchase(ProductsConfig.GetProductInfo(ProductIdType.RemoveAds));
            Click("RestorePurchasesButton");
            // After saving the RemoveAds purchase, every restorable counts as applied, so the
            // second click starts no restore. The log must hold exactly one start line.
            Assert.Single(Log.Split('\n'), line => line.Contains("RestorePurchases started"));
        }

        [Theory]
        [InlineData(true, true, true)]
        [InlineData(false, true, true)]
        [InlineData(true, false, true)]
        [InlineData(true, true, false)]
        public void RemoveAdsButtonShownOnlyWhenEnabledAdsOnAndProductAvailable(bool buttonEnabled, bool adsOn, bool inConfig)
        {
            StartScene();
            Get<IConfigService>().GetConfig<RemoveAdsConfig>().IsButtonEnabled = buttonEnabled;
            Get<IAdsEnabledModel>().AreAdsEnabled = adsOn;
            if (!inConfig)
                ProductsConfig.products.Clear();
            // The button is built inactive and gets its components first. Activating it then runs
            // its start-up check against the settings just changed, and `activeSelf` shows whether
            // it hid itself.
            var button = new GameObject("LateRemoveAdsButton");
            button.SetActive(false);
            button.AddComponent<Button>();
            button.AddComponent<RemoveAdsButton>();
            button.SetActive(true);
            Assert.Equal(buttonEnabled && adsOn && inConfig, button.activeSelf);
        }

        [Fact]
        public void ProgramRemoveAdsClickIsDeclinedAndLoaderHidesAgain()
        {
            Console.SetIn(new StringReader("click RemoveAdsButton\nwait 1\n"));
            Example.Program.Main();
            // `(?s)` lets `.*` span lines. The pattern requires this order: click, loader shown,
            // unpaid purchase, declined failure, loader hidden.
            Assert.Matches(@"(?s)\[Host\] Click RemoveAdsButton.*\[AsyncLoader\] Shown.*Purchase removeads: unpaid.*OnPurchaseFailed: PaymentDeclined.*\[AsyncLoader\] Hidden", Log);
            Assert.False(LoaderShown(Log));
        }

        private static ProductsConfig ProductsConfig => Get<IConfigService>().GetConfig<ProductsConfig>();
    }

    public class RateFeedbackAndQuitWindowTests : EngineTest
    {
        // The URLs the program opened, as the stand-in Application.OpenURL logs them.
        private string OpenedUrls =>
            string.Join(" ", Regex.Matches(Log, @"^\[Application\] OpenURL (.*?)\r?$", RegexOptions.Multiline).Select(m => m.Groups[1].Value));

        [Theory]
        [InlineData(false, new[] { 4, 11 })]
        [InlineData(true, new int[0])]
        public void GameEndOpensRateWindowAfterEnoughGamesAndScoreUnlessRated(bool rated, int[] expectedGames)
        {
            StartScene();
            Get<IRaterModel>().IsRated = rated;
            // Game 4: first show (score ignored); 5-9: too few games since; 10: under half the best; 11: shown.
            var scores = new[] { 100, 100, 100, 10, 50, 50, 50, 50, 50, 49, 50, 100 };
            var shown = new List<int>();
            for (var game = 1; game <= scores.Length; game++)
            {
                // Each game sets its score and then loses through the API, which ends the game.
                HApi.Gameplay.SetCurrentScore(scores[game - 1]);
                HApi.Gameplay.LoseGame(null);
                // A shown window is recorded and hidden, so a later game can open it again.
                if (Get<IWindowModel>().GetTop() is RateWindow window)
                {
                    shown.Add(game);
                    window.Hide();
                }
            }
            // Once rated, the window is never shown.
            Assert.Equal(expectedGames, shown);
        }

        [Fact]
        public void RateOnIPhoneShowsOnlyTheLoader()
        {
            Environment.SetEnvironmentVariable("UNITY_PLATFORM", "IPhonePlayer");
            StartScene();
            for (var game = 0; game < 4; game++)
                Get<GameEndSignal>().Dispatch();
            Assert.True(PurchaseTests.LoaderShown(Log));
            // On iPhone, the fourth game end shows the loader and opens no rate window.
            Assert.Null(Get<IWindowModel>().GetTop());
        }

        [Theory]
        [InlineData("UpVoteButton", "thumbsup", true, "market://details?id=com.calsalio.veldavik", null)]
        [InlineData("DownVoteButton", "thumbsdown", true, "", typeof(FeedbackWindow))]
        [InlineData("CloseRateButton", "later", false, "", null)]
        public void RateWindowButtonsCloseItAndLogTheirEvent(string button, string analyticsEvent, bool rated, string url, Type nextWindow)
        {
            StartScene();
            // Four game ends reach the first showing, as in the theory above.
            for (var game = 0; game < 4; game++)
                Get<GameEndSignal>().Dispatch();
            Assert.IsType<RateWindow>(Get<IWindowModel>().GetTop());
            Click(button);
            // Carriage returns are removed so the `\n` after the empty st3 matches with either
            // line ending.
            Assert.Contains("[Analytics] " + analyticsEvent + " st1=menu st2=rate st3=\n", Log.Replace("\r", ""));
            Assert.Equal(url, OpenedUrls);
            // Up and down votes mark the game rated and Close does not. Only the down vote opens
            // the feedback window next.
            Assert.Equal((rated, nextWindow), (Get<IRaterModel>().IsRated, Get<IWindowModel>().GetTop()?.GetType()));
        }

        [Theory]
        [InlineData("SendFeedbackButton", "feedback",
            @"^mailto:feedback@games\.example\?subject=Feedback%20to%20orbit&body=We%20always%20strive%20[^ +]*%E2%80%99[^ +]*%0A%0A$")]
        [InlineData("CloseFeedbackButton", "later", "^$")]
        public void FeedbackButtonsLogTheirEventAndClose(string button, string analyticsEvent, string urlPattern)
        {
            // Read when the scene starts, so it must be set first.
            Environment.SetEnvironmentVariable("UNITY_IDENTIFIER", "com.example.orbit");
            StartScene();
            // Opened straight from the factory, not through a rated game.
            Get<WindowFactory>().CreateWindow<FeedbackWindow>().Show();
            Click(button);
            Assert.Matches(urlPattern, OpenedUrls);
            // Both buttons log with st3=thumbsdown_window, and both close the window.
            Assert.Contains("[Analytics] " + analyticsEvent + " st1=menu st2=rate st3=thumbsdown_window", Log);
            Assert.Null(Get<IWindowModel>().GetTop());
        }

        [Fact]
        public void QuitWindowFromBottomBarQuitsTheApplication()
        {
            StartScene();
            Frames(1f);
            Click("QuitButton");
            Assert.IsType<QuitWindow>(Get<IWindowModel>().GetTop());
            Click("QuitAppButton");
            // The Quit button on the bar leads to a window whose button requests that the
            // application quit.
            Assert.True(Application.QuitRequested);
        }
    }
}

/*
 * Tests for the gameplay bottom bar, the retention bonus timer and locked customization items, all
 * driven through the running scene and its injected models. The bar tests reduce the bar to one
 * string: the names of the bar buttons that `Find` returns, in a fixed order. They move the game
 * between states by dispatching the state signals resolved from the first context's injection
 * binder. The timer tests seed the saved first-launch time before the scene starts and read the
 * timer text. The locked-item tests check both the model and the config asset's add and remove
 * rules.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using CalsaLio.Ads.API.Models;
using CalsaLio.API;
using CalsaLio.Core.Signals;
using CalsaLio.Economy.Bonuses.RetentionBonus;
using CalsaLio.Economy.Customization;
using CalsaLio.Economy.LockedItems.Api;
using CalsaLio.Economy.LockedItems.Configs;
using CalsaLio.GameplayUI.Continue;
using CalsaLio.Purchases.Implementation.Signals;
using CalsaLio.Quit;
using CalsaLio.Windows;
using Example;
using strange.extensions.context.impl;
using strange.extensions.signal.impl;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class BottomBarTests : EngineTest
    {
        /// <summary>
        /// Order matters: `Shown` joins names in this order, not in screen order, so every expected
        /// string must follow it. For example, after a pause the result is "Resume Restart".
        /// </summary>
        private static readonly string[] Bar =
            { "Settings", "Customization", "RemoveAdsBottom", "Quit", "Pause", "Resume", "Restart", "Continue", "SkipContinue", "Replay" };

        /// <summary>
        /// A button counts as shown only when `Find` returns it. Present names are joined with
        /// single spaces, and the result is an empty string when none are found.
        /// </summary>
        private static string Shown() => string.Join(" ", Bar.Where(name => Find(name + "Button") != null));

        /// <summary>
        /// Looks up by runtime `Type` so theory rows, which can only carry types, can name signals.
        /// The cast requires the bound instance to be a `Signal`; any other bound type throws.
        /// </summary>
        private static Signal SignalOf(Type type) => (Signal)Context.firstContext.injectionBinder.GetInstance(type);

        /// <summary>Lets the start state show, then dispatches the signal of the wanted state (none: start).</summary>
        private static void ShowState(Type signal)
        {
            // The start state needs a frame before it appears, so a dispatch made earlier would be
            // applied before the bar has shown its start buttons.
            Frames(1);
            if (signal == null)
                return;
            SignalOf(signal).Dispatch();
            // Gives the bar a frame to react, so a following click finds the buttons of the new
            // state.
            Frames(1);
        }

        [Fact]
        public void EachStateSignalShowsItsButtonsAndAnInactiveButtonStaysHidden()
        {
            Scene.Build(); // StartScene without its frame: the register hides every button at once
            // Before any frame has run, none of the bar buttons are found.
            Assert.Equal("", Shown());
            Frames(1);
            const string start = "Settings Customization RemoveAdsBottom Quit";
            Assert.Equal(start, Shown());
            // Each dispatch is a method group bound to its signal when the array is built. The
            // sequence goes start, play, pause, resume, continue prompt, continue, end, restart,
            // and it ends back at the start list.
            var steps = new (Action dispatch, string shown)[]
            {
                (Get<GameStartSignal>().Dispatch, "Pause"),
                (Get<GamePauseSignal>().Dispatch, "Resume Restart"),
                (Get<GameResumeSignal>().Dispatch, "Pause"),
                (Get<OnContinueStartSignal>().Dispatch, "Continue SkipContinue"),
                (Get<GameContinueSignal>().Dispatch, "Pause"),
                (Get<GameEndSignal>().Dispatch, "Settings Customization RemoveAdsBottom Replay"),
                (Get<GameRestartSignal>().Dispatch, start),
            };
            foreach (var (dispatch, shown) in steps)
            {
                dispatch();
                // The bar updates on the frame after a signal, so the assert must wait a frame.
                Frames(1);
                Assert.Equal(shown, Shown());
            }

            // With ads off, the end state loses RemoveAdsBottom: "Settings Customization
            // RemoveAdsBottom Replay" becomes "Settings Customization Replay".
            Get<IAdsEnabledModel>().AreAdsEnabled = false;
            Get<GameEndSignal>().Dispatch();
            Frames(1);
            Assert.Equal("Settings Customization Replay", Shown());
        }

        [Theory]
        [InlineData("Replay", typeof(GameEndSignal), typeof(GameRestartSignal))]
        [InlineData("Continue", typeof(OnContinueStartSignal), typeof(GameContinueSignal))]
        [InlineData("SkipContinue", typeof(OnContinueStartSignal), typeof(GameEndSignal))]
        public void BarButtonDispatchesItsSignal(string button, Type state, Type expected)
        {
            StartScene();
            ShowState(state);
            var dispatched = 0;
            // Counts dispatches of the expected signal, so the assert proves exactly one dispatch
            // per click.
            SignalOf(expected).AddListener(() => dispatched++);
            // Only log text written after this point is searched, so ad lines from starting the
            // scene are not counted.
            var logged = Log.Length;
            Click(button + "Button");
            Assert.Equal(1, dispatched);
            // Only Continue shows a rewarded ad first. Each row expects 1 match for Continue and 0
            // for Replay and SkipContinue.
            Assert.Equal(button == "Continue" ? 1 : 0, Regex.Matches(Log.Substring(logged), @"\[AdNetwork\] Rewarded ad shown").Count);
        }

        [Fact]
        public void BarButtonOpensItsWindow()
        {
            StartScene();
            ShowState(null);
            Click("QuitButton");
            Assert.IsType<QuitWindow>(Get<IWindowModel>().GetTop());
        }

        [Fact]
        public void RemoveAdsBottomButtonShowsTheLoaderWhileBuyingAndLeavesWhenPaid()
        {
            StartScene();
            ShowState(null);
            // Makes the purchase succeed, so the button should disappear afterwards.
            StandInStore.Paid = true;
            var shownWhileBuying = false;
            // Samples the loader at purchase init, while the purchase is still running. The two
            // asserts after the click then show the loader went from shown to hidden.
            Get<OnPurchaseInitSignal>().AddListener(_ => shownWhileBuying = PurchaseTests.LoaderShown(Log));
            Click("RemoveAdsBottomButton");
            Assert.True(shownWhileBuying);
            Assert.False(PurchaseTests.LoaderShown(Log));
            Assert.Null(Find("RemoveAdsBottomButton"));
        }

        [Fact]
        public void AnalyticsMediatorLogsItsEventOnAClick()
        {
            StartScene();
            ShowState(null);
            Click("SettingsButton");
            // The event carries st1=bottom_menu and an empty st2.
            Assert.Contains("[Analytics] settings st1=bottom_menu st2= ", Log);
        }

        [Fact]
        public void ProgramPauseThenResumeSwapTheBarButtons()
        {
            // Feeds the host program a console script: tap to start, click Pause, then click
            // Resume, with a wait after each step so the bar updates.
            Console.SetIn(new StringReader("tap\nwait 1\nclick PauseButton\nwait 1\nclick ResumeButton\nwait 1\n"));
            Program.Main();
            Assert.NotNull(Find("PauseButton"));
            Assert.Null(Find("ResumeButton"));
        }
    }

    public class RetentionBonusTimerTests : EngineTest
    {
        /// <summary>
        /// The node is deactivated before it is parented, so it joins the scene inactive.
        /// Components added to it later do not run Awake or OnEnable until the node is activated.
        /// </summary>
        internal static GameObject InactiveUnder(Scene scene, string name)
        {
            var node = new GameObject(name);
            node.SetActive(false);
            node.transform.SetParent(scene.Root.transform);
            return node;
        }

        // BonusesConfig: Ball2 after a day, Ball3 after three days; elapsed -1 leaves the first launch unsaved.
        [Theory]
        [InlineData(-1, "24:00:00", "23:59:59")]
        [InlineData(259200, "", "")]
        public void RetentionBonusTimerShowsTheTimeLeftToTheNextBonusItem(long elapsed, string left, string aSecondLater)
        {
            // Saves the first launch `elapsed` seconds in the past. With 259200 (3 × 86400) the
            // three-day bonus is already due, so no time is left and the text is empty.
            if (elapsed >= 0)
                PlayerPrefs.SetString("bonuses_first_launch", (DateTimeOffset.UtcNow.ToUnixTimeSeconds() - elapsed).ToString());
            StartScene();
            // Either value is accepted because a second may tick between starting the scene and
            // reading the text.
            Assert.Contains(Find("RetentionBonusTime").GetComponent<Text>().text, new[] { left, aSecondLater });
            // The key exists even when the test did not set it, so starting the scene saves the
            // first launch itself.
            Assert.True(PlayerPrefs.HasKey("bonuses_first_launch"));
        }
    }

    public class LockedItemsTests : EngineTest
    {
        private static CustomizationID Ball(int number) => new CustomizationID { categoryID = "Balls", itemID = "Ball" + number };

        [Fact]
        public void ItemsInBonusesOrTheConfigAreLockedAndTheUnlockSignalUnlocksOne()
        {
            StartScene();
            var model = Get<ILockedItemsModel>();
            // Ball1 is free. Ball2 and Ball3 are locked as bonus items, and Ball4 is locked
            // through the config.
            Assert.Equal(new[] { false, true, true, true }, new[] { 1, 2, 3, 4 }.Select(n => model.IsItemLocked(Ball(n))));
            Get<OnCustomizationUnlockedSignal>().Dispatch(Ball(4));
            Assert.False(model.IsItemLocked(Ball(4)));
            // Unlocking is also logged with the item id.
            Assert.Contains("customization id: Ball4", Log);
        }

        [Fact]
        public void ConfigUpdateLockedAddsOnceAndRemoves()
        {
            // Works on the config asset alone; no scene is started.
            var config = Resources.Load<LockedItemsConfig>("LockedItemsConfig");
            config.UpdateLocked(Ball(1), true);
            // A second add of the same id is ignored. Ball1 is appended once after the preset
            // Ball4, with `secondsToClaim` 0.
            config.UpdateLocked(Ball(1), true);
            Assert.Equal(new[] { Ball(4), Ball(1) }, config.LockedItems.Select(item => item.customizationID));
            Assert.Equal(0, config.LockedItems[1].secondsToClaim);

            config.UpdateLocked(Ball(4), false);
            // Removing an id that is already gone leaves the list as it is.
            config.UpdateLocked(Ball(4), false);
            Assert.False(config.IsLockedAndPreset(Ball(4)));
            Assert.True(config.IsLockedAndPreset(Ball(1)));
        }
    }
}

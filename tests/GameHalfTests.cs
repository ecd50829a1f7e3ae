/*
 * Tests the game built on the framework: the power-up panel, the mediator that pushes power-up
 * levels into ball and earth data, the saved levels, the host's dev commands, the ball's look and
 * idle cash. GameTest adds helpers that read TextMeshPro text and Graphic colours by object name,
 * and the saved GameSaveData from HApi. It can also move the idle clock back, which is stored in
 * PlayerPrefs as milliseconds. Most tests set currency or saved state first, then start the scene
 * or run the host program. They assert on the UI, on controller levels and on the save, with
 * PlayerLoop.Reset standing for a restart.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using CalsaLio.API;
using CalsaLio.Score;
using CalsaLio.Statistics.API;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using VeldaVik.Game.Balls;
using VeldaVik.Game.Core;
using VeldaVik.Game.PowerUps;
using VeldaVik.View.PowerUps;
using Xunit;
using Object = UnityEngine.Object;

namespace Tests
{
    public abstract class GameTest : EngineTest
    {
        protected const string IdleClockKey = "VeldaVik.IdleCash.LastUpdate";

        protected static string Text(string name) => Find(name).GetComponent<TextMeshProUGUI>().text;

        protected static Color ColorOf(string name) => Find(name).GetComponent<Graphic>().color;

        protected static GameSaveData Saved() => HApi.Gameplay.GetCustomSave<GameSaveData>();

        /// <summary>
        /// Ticks / 10000 is milliseconds, since a tick is 100 ns; 100 seconds moves the stored time
        /// 100000 ms back, computed in long through the 1000L.
        /// </summary>
        protected static void SetIdleClockBack(int seconds) =>
            PlayerPrefs.SetString(IdleClockKey, (DateTime.Now.Ticks / 10000 - seconds * 1000L).ToString());

        /// <summary>
        /// Looked up in the scene on every call, so after a restart it gives the new scene's
        /// GameContext.
        /// </summary>
        protected static GameContext Context => Object.FindObjectOfType<GameContext>();

        /// <summary>Frames until the game ends.</summary>
        protected static void PlayToTheEnd()
        {
            var context = Context;
            // Stops at Ended or after 60 s of frames (about 1800), so a round that never ends
            // cannot hang the test.
            for (var seconds = 0f; context.GameStateController.State != GameStateEnum.Ended && seconds < 60f; seconds += Frame)
                PlayerLoop.RunFrame(Frame);
        }

        /// <summary>The playtime the last round logged, in seconds.</summary>
        protected float LoggedPlaytime() =>
            float.Parse(Regex.Match(Log, @"Playtime: (\S+)").Groups[1].Value, CultureInfo.InvariantCulture);

    }

    public class PowerUpPanelTests : GameTest
    {
        private static readonly Color FireActive = new Color(1, 0.3f, 0.2f, 1), Inactive = new Color(0.5f, 0.5f, 0.5f, 1);

        [Fact]
        public void FirstTabShowsTitleLevelColoursAndNextCost()
        {
            StartScene();
            // The shown level is the stored level plus one: Fire Force starts at level 0, so the
            // panel shows "Level 1" and the next cost is 50.
            Assert.Equal(("Fire Force", "Level 1", "Throw the ball harder.", "50"),
                (Text("Title"), Text("Level"), Text("Description"), Text("SoftCurrencyCost")));
            Assert.Equal(FireActive, ColorOf("Level"));
            Assert.Equal(FireActive, ColorOf("Border"));
            Assert.Equal(new Color(0.3f, 0.1f, 0.1f, 1), ColorOf("Background"));
            Assert.Equal(FireActive, ColorOf("FireForceTab"));
            Assert.Equal(Inactive, ColorOf("BallSpeedTab"));
            // GameObject.Find skips inactive objects, so null here means the rewarded-video button
            // is inactive at level 0.
            Assert.Null(Find("RewardedVideoUpgradeButton"));
        }

        [Fact]
        public void TabClickSelectsAnotherPowerUp()
        {
            StartScene();
            Click("BallSpeedTab");
            Assert.Equal(("Ball Speed", "Level 1", "40"), (Text("Title"), Text("Level"), Text("SoftCurrencyCost")));
            Assert.Equal(new Color(0.2f, 0.6f, 1, 1), ColorOf("BallSpeedTab"));
            Assert.Equal(Inactive, ColorOf("FireForceTab"));
        }

        [Fact]
        public void UpgradePaysRaisesLevelAndRefreshesTextsAndBadges()
        {
            // 100 is added before the scene starts; the upgrade costs 50, which leaves 50, raises
            // level 0 to 1 and shows "Level 2" with a next cost of 120.
            HApi.Economy.AddSoftCurrency(100);
            var context = StartScene().GameContext;
            // The count texts also show level plus one, so every power-up at level 0 reads "1".
            Assert.Equal(("1", "1", "1", "1"), (Text("FireForceCount"), Text("BallSpeedCount"), Text("BallBouncinessCount"), Text("IdleCashCount")));
            Click("SoftCurrencyUpgradeButton");
            Assert.Equal(1, context.FireForceController.Level);
            Assert.Equal(50, HApi.Economy.GetSoftCurrency());
            Assert.Equal(("Level 2", "120"), (Text("Level"), Text("SoftCurrencyCost")));
            Assert.Equal("1", Text("BallSpeedCount"));
            Assert.Null(Find("FireForceBadge"));
            Assert.Null(Find("BallBouncinessBadge"));
            Assert.Null(Find("IdleCashBadge"));
        }

        [Fact]
        public void RewardedVideoLevelUpgradesAfterTheAd()
        {
            var context = StartScene().GameContext;
            // From level 0, FreeUpgrade(2) leaves level 2, where the panel offers the rewarded
            // video for 250 and hides the soft-currency button.
            context.FireForceController.FreeUpgrade(2);
            PlayerLoop.RunFrame(Frame);
            Assert.Null(Find("SoftCurrencyUpgradeButton"));
            Assert.Equal("250", Text("RewardedVideoCost"));
            Click("RewardedVideoUpgradeButton");
            Assert.Contains("[AdNetwork] Rewarded ad shown", Log);
            Assert.Equal(3, context.FireForceController.Level);
            // The ad-paid upgrade raises level 2 to 3 and leaves the balance at 0.
            Assert.Equal(0, HApi.Economy.GetSoftCurrency());
            Assert.Equal("Level 4", Text("Level"));
        }

        [Fact]
        public void UpgradeButtonIsNotInteractableWithTooLittleCurrency()
        {
            var context = StartScene().GameContext;
            HApi.Economy.AddSoftCurrency(49);
            // 49 is one short of the cost of 50; the frame lets the button pick up the new
            // balance.
            PlayerLoop.RunFrame(Frame);
            Assert.False(Find("SoftCurrencyUpgradeButton").GetComponent<Button>().interactable);
            // The inactive-for-input button is still active, so Find and Click reach it, but the
            // level stays 0.
            Click("SoftCurrencyUpgradeButton");
            Assert.Equal(0, context.FireForceController.Level);
        }

        [Fact]
        public void PanelAndTabsSlideAwayWhenTheGamePlays()
        {
            StartScene();
            // Tap starts play; 0.5 s later the panel's y scale is 0 and every tab, named after its
            // enum value plus "Tab", sits at x -400.
            Tap();
            Frames(0.5f);
            Assert.Equal(0f, Find("PowerUpPanel").transform.localScale.y);
            foreach (var type in Enum.GetNames(typeof(PowerUpButtonTypeEnum)))
                Assert.Equal(-400f, ((RectTransform)Find(type + "Tab").transform).anchoredPosition.x);
        }
    }

    public class PowerUpsMediatorTests : GameTest
    {
        [Fact]
        public void ValuesReachBallAndEarthOnStartAndEachUpgradeSavedWithItsEvent()
        {
            var context = StartScene().GameContext;
            var mediator = Find("PowerUps").GetComponent<PowerUpsMediator>();
            var fired = new List<string>();
            (mediator.OnForceUpgraded ??= new UnityEvent()).AddListener(() => fired.Add("Force"));
            (mediator.OnSpeedUpgraded ??= new UnityEvent()).AddListener(() => fired.Add("Speed"));
            (mediator.OnBounceUpgraded ??= new UnityEvent()).AddListener(() => fired.Add("Bounce"));
            (mediator.OnIdleCashUpgraded ??= new UnityEvent()).AddListener(() => fired.Add("IdleCash"));
            var ball = context.BallPhysicsController.Data;
            var earth = context.EarthRotationController.Data;
            // Values at level 0: force 10, speed 1, bounciness 0.5, rotation 10.
            Assert.Equal((10f, 1f, 0.5f, 10f), (ball.Force, ball.Speed, ball.Bounciness, earth.RotationValue));

            context.FireForceController.FreeUpgrade(1);
            context.BallSpeedController.FreeUpgrade(2);
            context.BallBouncinessController.FreeUpgrade(1);
            context.IdleCashPowerUpController.FreeUpgrade(3);

            // Each upgrade raises its own event once, in the order of the calls.
            Assert.Equal(new[] { "Force", "Speed", "Bounce", "IdleCash" }, fired);
            // Force grows by 2 per level (12 at level 1 here, 14 at level 2 after the restart),
            // and speed is 1.2 at level 2.
            Assert.Equal((12f, 1.2f, 0.55f, 12f), (ball.Force, ball.Speed, ball.Bounciness, earth.RotationValue));
            var saved = Saved();
            Assert.Equal((1, 2, 1, 3), (saved.FireForceLevel, saved.BallSpeedLevel, saved.BallBouncinessLevel, saved.IdleCashLevel));
        }

        [Fact]
        public void LevelsSurviveARestart()
        {
            var context = StartScene().GameContext;
            context.FireForceController.FreeUpgrade(2);
            context.IdleCashPowerUpController.FreeUpgrade(1);
            // The restart drops everything in memory, so the levels (2, 0, 1) and the force of 14
            // must come from the save.
            PlayerLoop.Reset();
            context = StartScene().GameContext;
            Assert.Equal((2, 0, 1), (context.FireForceController.Level, context.BallSpeedController.Level, context.IdleCashPowerUpController.Level));
            Assert.Equal(14f, context.BallPhysicsController.Data.Force);
            // Fire Force is the first tab, and level 2 shows as "Level 3".
            Assert.Equal("Level 3", Text("Level"));
        }
    }

    public class GameDebugControllerTests : GameTest
    {
        [Fact]
        public void HostDevLinesResetAddOneAndDropAds()
        {
            // "=0" undoes the "+5", so after "+1" every power-up is at level 1; this is then
            // checked against the cost type after "No Ads".
            Console.SetIn(new StringReader("dev Power Ups +5\ndev Power Ups =0\ndev Power Ups +1\ndev Power Ups No Ads\n"));
            Example.Program.Main();
            var context = Context;
            var powerUps = new[] { context.FireForceController, context.BallSpeedController, context.BallBouncinessController, context.IdleCashPowerUpController };
            Assert.All(powerUps, p => Assert.Equal(1, p.Level));
            Assert.Equal(PowerUpData.CostTypeEnum.SoftCurrency, context.BallBouncinessController.GetCostType());
            Assert.Contains("[Host] Dev Power Ups No Ads", Log);
        }
    }

    public class StoreTests : GameTest
    {
        private static void Activate(string category, string item) =>
            HApi.Economy.ActivateCustomizationItem(new CustomizationID { categoryID = category, itemID = item });

        [Fact]
        public void BallTakesActiveLookAtStartAndOnActivationOtherCategoryOnlyWarns()
        {
            // Activated before the scene starts, so the ball takes Ball2's look, with its Glow
            // object, from the start.
            Activate("Balls", "Ball2");
            StartScene();
            var ball = Find("Ball").GetComponent<SpriteRenderer>();
            Assert.Equal("Ball2", ball.sprite.name);
            Assert.NotNull(Find("Glow"));
            Activate("Balls", "Ball1");
            Assert.Equal("Ball1", ball.sprite.name);
            Assert.Null(Find("Glow"));
            // An item activated in an unknown category leaves the sprite as it was and only logs a
            // warning.
            Activate("Hats", "Ball2");
            Assert.Equal("Ball1", ball.sprite.name);
            Assert.Contains("Warning: Invalid category: Hats", Log);
        }
    }

    public class IdleCashTests : GameTest
    {
        [Fact]
        public void DialogShowsCashEarnedWhileAwayAndCollectingAddsIt()
        {
            // With the clock set 100 s back, the dialog shows 100; collecting adds exactly that
            // amount and closes the dialog.
            SetIdleClockBack(100);
            StartScene();
            Assert.Equal("100", Text("IdleCash"));
            Click("IdleCashCollectButton");
            Assert.Equal(100, HApi.Economy.GetSoftCurrency());
            Assert.Null(Find("IdleCashDialogContent"));
        }

        [Fact]
        public void FirstStartOnlyStartsTheIdleClock()
        {
            StartScene();
            // With no stored time there is nothing to pay out: no dialog opens, and the clock key
            // is written for the next start.
            Assert.Null(Find("IdleCashDialogContent"));
            Assert.True(PlayerPrefs.HasKey(IdleClockKey));
        }

        [Fact]
        public void ProgramUpgradeClickRaisesLevelAndLowersCurrency()
        {
            SetIdleClockBack(100);
            // Collecting gives 100, and the upgrade then takes 50, which leaves 50 and a saved
            // Fire Force level of 1.
            Console.SetIn(new StringReader("click IdleCashCollectButton\nclick SoftCurrencyUpgradeButton\n"));
            Example.Program.Main();
            Assert.Equal(50, HApi.Economy.GetSoftCurrency());
            Assert.Equal(1, Saved().FireForceLevel);
            Assert.Contains("[Host] Click SoftCurrencyUpgradeButton", Log);
        }
    }
}

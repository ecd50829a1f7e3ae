using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using AdNetwork;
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

namespace Tests
{
    public abstract class Issue6Test : EngineTest
    {
        protected const string IdleClockKey = "VeldaVik.IdleCash.LastUpdate";

        protected static string Text(string name) => Find(name).GetComponent<TextMeshProUGUI>().text;

        protected static Color ColorOf(string name) => Find(name).GetComponent<Graphic>().color;

        protected static GameSaveData Saved() => HApi.Gameplay.GetCustomSave<GameSaveData>();

        protected static void SetIdleClockBack(int seconds) =>
            PlayerPrefs.SetString(IdleClockKey, (DateTime.Now.Ticks / 10000 - seconds * 1000L).ToString());

        protected static void FlyBall(GameContext context, float speed)
        {
            context.Ball.Fire(new Vector2(1, 0), new BallPhysicsData { Force = 1 });
            context.Ball.Update(new Vector2(speed, 0), false, Frame);
            PlayerLoop.RunFrame(Frame);
        }
    }

    public class Issue6PowerUpPanelTests : Issue6Test
    {
        private static readonly Color FireActive = new Color(1, 0.3f, 0.2f, 1), Inactive = new Color(0.5f, 0.5f, 0.5f, 1);

        [Fact]
        public void FirstTabShowsTitleLevelColoursAndNextCost()
        {
            StartScene();
            Assert.Equal(("Fire Force", "Level 1", "Throw the ball harder.", "50"),
                (Text("Title"), Text("Level"), Text("Description"), Text("SoftCurrencyCost")));
            Assert.Equal(FireActive, ColorOf("Level"));
            Assert.Equal(FireActive, ColorOf("Border"));
            Assert.Equal(new Color(0.3f, 0.1f, 0.1f, 1), ColorOf("Background"));
            Assert.Equal(FireActive, ColorOf("FireForceTab"));
            Assert.Equal(Inactive, ColorOf("BallSpeedTab"));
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
            HApi.Economy.AddSoftCurrency(100);
            var context = StartScene().GameContext;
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
            context.FireForceController.FreeUpgrade(2);
            PlayerLoop.RunFrame(Frame);
            Assert.Null(Find("SoftCurrencyUpgradeButton"));
            Assert.Equal("250", Text("RewardedVideoCost"));
            var shown = RewardedAds.ShownCount;
            Click("RewardedVideoUpgradeButton");
            Assert.Equal(shown + 1, RewardedAds.ShownCount);
            Assert.Equal(3, context.FireForceController.Level);
            Assert.Equal(0, HApi.Economy.GetSoftCurrency());
            Assert.Equal("Level 4", Text("Level"));
        }

        [Theory]
        [InlineData(49, false)]
        [InlineData(50, true)]
        public void UpgradeButtonIsInteractableOnlyWithEnoughCurrency(int currency, bool enough)
        {
            var context = StartScene().GameContext;
            HApi.Economy.AddSoftCurrency(currency);
            PlayerLoop.RunFrame(Frame);
            Assert.Equal(enough, Find("SoftCurrencyUpgradeButton").GetComponent<Button>().interactable);
            Click("SoftCurrencyUpgradeButton");
            Assert.Equal(enough ? 1 : 0, context.FireForceController.Level);
        }

        [Fact]
        public void PanelAndTabsSlideAwayWhenTheGamePlays()
        {
            StartScene();
            Click("PlayButton");
            Frames(0.5f);
            Assert.Equal(0f, Find("PowerUpPanel").transform.localScale.y);
            foreach (var type in Enum.GetNames(typeof(PowerUpButtonTypeEnum)))
                Assert.Equal(-400f, ((RectTransform)Find(type + "Tab").transform).anchoredPosition.x);
        }
    }

    public class Issue6PowerUpsMediatorTests : Issue6Test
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
            Assert.Equal((10f, 1f, 0.5f, 10f), (ball.Force, ball.Speed, ball.Bounciness, earth.RotationValue));

            context.FireForceController.FreeUpgrade(1);
            context.BallSpeedController.FreeUpgrade(2);
            context.BallBouncinessController.FreeUpgrade(1);
            context.IdleCashPowerUpController.FreeUpgrade(3);

            Assert.Equal(new[] { "Force", "Speed", "Bounce", "IdleCash" }, fired);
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
            PlayerLoop.Reset();
            context = StartScene().GameContext;
            Assert.Equal((2, 0, 1), (context.FireForceController.Level, context.BallSpeedController.Level, context.IdleCashPowerUpController.Level));
            Assert.Equal(14f, context.BallPhysicsController.Data.Force);
            Assert.Equal("Level 3", Text("Level"));
        }
    }

    public class Issue6GameDebugControllerTests : Issue6Test
    {
        [Fact]
        public void DevActionsResetAddOneAddFiveAndDropAds()
        {
            var context = StartScene().GameContext;
            var powerUps = new[] { context.FireForceController, context.BallSpeedController, context.BallBouncinessController, context.IdleCashPowerUpController };
            void Run(string label, int level)
            {
                HApi.Development.CustomDevActions[label]();
                Assert.All(powerUps, p => Assert.Equal(level, p.Level));
            }

            Run("Power Ups +1", 1);
            Run("Power Ups +5", 4);
            Run("Power Ups =0", 0);
            Run("Power Ups +1", 1);
            Assert.Equal(PowerUpData.CostTypeEnum.RewardedVideo, context.BallBouncinessController.GetCostType());
            Run("Power Ups No Ads", 1);
            Assert.Equal(PowerUpData.CostTypeEnum.SoftCurrency, context.BallBouncinessController.GetCostType());
        }
    }

    public class Issue6ProgressTests : Issue6Test
    {
        [Fact]
        public void ShownWhenPlayingHiddenWhenEnded()
        {
            var context = StartScene().GameContext;
            var progress = Find("Progress").transform;
            Assert.Equal(Vector3.forward, progress.localScale);
            Click("PlayButton");
            Frames(1);
            Assert.Equal(Vector3.one, progress.localScale);
            context.GameStateController.EndGame();
            Frames(1);
            Assert.Equal(Vector3.zero, progress.localScale);
        }

        [Theory]
        [InlineData(540f, 0.5f, "1")]
        [InlineData(810f, 0.25f, "2")]
        public void BarShowsThePartOfTheLapAndCounterTheLaps(float distance, float part, string laps)
        {
            var context = StartScene().GameContext;
            context.ScoreController.UpdateScore(distance);
            PlayerLoop.RunFrame(Frame);
            Assert.Equal(part, Find("ProgressBar").GetComponent<Image>().fillAmount, 3);
            Assert.Equal(laps, Text("LapsCounter"));
        }
    }

    public class Issue6SpeedTimeTests : Issue6Test
    {
        [Theory]
        [InlineData(10f, false)]
        [InlineData(10.5f, true)]
        public void ButtonShowsOnceTheBallIsFasterThanMinVelocity(float speed, bool shown)
        {
            var context = StartScene().GameContext;
            Assert.Null(Find("SpeedTimeButton"));
            FlyBall(context, speed);
            Assert.Equal(shown, Find("SpeedTimeButton") != null);
        }

        [Fact]
        public void ClicksRaiseTimeScaleToTheMaximumThenHideWithRewindEffectShown()
        {
            var context = StartScene().GameContext;
            FlyBall(context, 20);
            Assert.Null(Find("RewindEffect"));
            Click("SpeedTimeButton");
            Assert.Equal((2f, "x2"), (Time.timeScale, Text("Multiplier")));
            Assert.NotNull(Find("RewindEffect"));
            Click("SpeedTimeButton");
            Frames(0.2f);
            Assert.Equal(3f, Time.timeScale);
            Assert.Null(Find("SpeedTimeButton"));
        }

        [Fact]
        public void ClickDoesNothingWhilePaused()
        {
            var context = StartScene().GameContext;
            FlyBall(context, 20);
            context.GameStateController.StartGame();
            context.GameStateController.Pause();
            Click("SpeedTimeButton");
            Assert.Equal((1f, "x1"), (Time.timeScale, Text("Multiplier")));
            Assert.Null(Find("RewindEffect"));
        }
    }

    public class Issue6StoreTests : Issue6Test
    {
        private static void Activate(string category, string item) =>
            HApi.Economy.ActivateCustomizationItem(new CustomizationID { categoryID = category, itemID = item });

        [Fact]
        public void BallTakesActiveLookAtStartAndOnActivationOtherCategoryOnlyWarns()
        {
            Activate("Balls", "Ball2");
            StartScene();
            var ball = Find("Ball").GetComponent<SpriteRenderer>();
            Assert.Equal("Ball2", ball.sprite.name);
            Assert.NotNull(Find("Glow"));
            Activate("Balls", "Ball1");
            Assert.Equal("Ball1", ball.sprite.name);
            Assert.Null(Find("Glow"));
            Activate("Hats", "Ball2");
            Assert.Equal("Ball1", ball.sprite.name);
            Assert.Contains("Warning: Invalid category: Hats", Log);
        }
    }

    public class Issue6FeedbackTests : Issue6Test
    {
        [Fact]
        public void AudioPlaysThrowHitGoalDialogAndButtonSounds()
        {
            var context = StartScene().GameContext;
            Click("PlayButton");
            Assert.Matches("PlayOneShot click_[12]", Log);
            context.Ball.Fire(new Vector2(1, 0), new BallPhysicsData { Force = 1 });
            context.Ball.Update(Vector2.zero, true, Frame);
            context.ScoreController.UpdateScore(360);
            Frames(0.5f);
            foreach (var clip in new[] { "throw", "bounce_", "quest_completed", "quest_reward" })
                Assert.Contains("[Audio] PlayOneShot " + clip, Log);
            context.GameStateController.EndGame();
            Frames(0.5f);
            Assert.Contains("[Audio] PlayOneShot points_reward", Log);
        }

        [Fact]
        public void PlaytimeCounterLogsTimeFromPlayingToEnded()
        {
            var context = StartScene().GameContext;
            Click("PlayButton");
            Frames(2);
            context.GameStateController.EndGame();
            var seconds = float.Parse(Regex.Match(Log, @"Playtime: (\S+)").Groups[1].Value, CultureInfo.InvariantCulture);
            Assert.InRange(seconds, 1.95f, 2.1f);
        }
    }

    public class Issue6FrameworkWrapperTests : Issue6Test
    {
        [Theory]
        [InlineData(2, false)]
        [InlineData(3, true)]
        public void StartAndEndReachBottomBarGamesPlayedAndRateRule(int playedBefore, bool rateShown)
        {
            var context = StartScene().GameContext;
            Assert.Null(Find("PauseButton"));
            Click("PlayButton");
            Frames(1);
            Assert.NotNull(Find("PauseButton"));
            Get<ILifetimeStatistics>().GamesPlayed = playedBefore;
            context.GameStateController.EndGame();
            Frames(1);
            Assert.Equal(playedBefore + 1, HApi.Utils.GetGamesPlayedCount());
            Assert.NotNull(Find("ReplayButton"));
            Assert.Equal(rateShown, Find("RateWindow(Clone)") != null);
        }

        [Fact]
        public void ScoreReachesTheFrameworkAndBestScoreOnEnd()
        {
            var context = StartScene().GameContext;
            context.GameStateController.StartGame();
            context.ScoreController.UpdateScore(42.7f);
            Assert.Equal(42, Get<IScoreModel>().CurrentScore);
            context.GameStateController.EndGame();
            Assert.Equal(42, Get<IScoreModel>().BestScore);
        }
    }

    public class Issue6IdleCashTests : Issue6Test
    {
        [Fact]
        public void DialogShowsCashEarnedWhileAwayAndCollectingAddsIt()
        {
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
            Assert.Null(Find("IdleCashDialogContent"));
            Assert.True(PlayerPrefs.HasKey(IdleClockKey));
        }

        [Fact]
        public void ProgramUpgradeClickRaisesLevelAndLowersCurrency()
        {
            SetIdleClockBack(100);
            Console.SetIn(new StringReader("click IdleCashCollectButton\nclick SoftCurrencyUpgradeButton\n"));
            Example.Program.Main();
            Assert.Equal(50, HApi.Economy.GetSoftCurrency());
            Assert.Equal(1, Saved().FireForceLevel);
            Assert.Contains("[Host] Click SoftCurrencyUpgradeButton", Log);
        }
    }
}

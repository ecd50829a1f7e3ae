/*
 * Tests of a whole round in the running game: pausing and resuming with the speed-up, restarting
 * and replaying, a host console script with a dev line, the start bar with ads off, and bonus
 * locks after a wait. `Context` is the current round's context. Restart and Replay replace it,
 * while the framework objects stay the same.
 */
using System;
using System.IO;
using CalsaLio.Ads.API.Models;
using CalsaLio.API;
using CalsaLio.Economy.LockedItems.Api;
using UnityEngine;
using VeldaVik.Game.Core;
using Xunit;
using Object = UnityEngine.Object;

namespace Tests
{
    public class PauseRestartAndStartTests : GameTest
    {
        [Fact]
        public void PauseStopsTheRoundAndResumeGoesOnAtTheSpeedUpsScaleWithThePauseInThePlaytime()
        {
            StartScene();
            Tap();
            // Backs the start off by one frame so it lines up with the frame the tap was handled
            // in; the final assert compares it with the logged playtime to 2 decimal places.
            var start = Time.realtimeSinceStartup - Frame;
            Frames(0.5f);
            Tap();
            Click("SpeedTimeButton");
            Click("PauseButton");
            // Pausing sets the state to Paused and stops time by setting the time scale to 0.
            Assert.Equal((GameStateEnum.Paused, 0f), (Context.GameStateController.State, Time.timeScale));
            var distance = Context.ScoreController.Distance;
            Frames(1);
            Click("SpeedTimeButton");
            // A click while paused changes nothing: the distance stays put and the multiplier
            // stays "x2" from the click before the pause.
            Assert.Equal((distance, "x2"), (Context.ScoreController.Distance, Text("Multiplier")));
            Click("ResumeButton");
            Frames(0.1f);
            // Resume brings back the x2 scale, not 1.
            Assert.Equal((GameStateEnum.Playing, 2f), (Context.GameStateController.State, Time.timeScale));
            Assert.True(Context.ScoreController.Distance > distance);
            PlayToTheEnd();
            // The logged playtime includes the paused second, so it matches wall time since the
            // start.
            Assert.Equal(Time.realtimeSinceStartup - start, LoggedPlaytime(), 2);
        }

        [Fact]
        public void RestartAndReplayStartANewRoundWithThePanelBackAndTheFrameworkKept()
        {
            StartScene();
            // Captured so the test can later check that both objects survive a restart and a
            // replay as the same instances.
            var framework = (Object.FindObjectOfType<SolriFen>(), Find("BottomBar"));
            var first = Context;
            Tap();
            Frames(0.5f);
            Click("PauseButton");
            Frames(1);
            Click("RestartButton");
            Assert.NotSame(first, Context);
            // The new round is back at Started, with time scale 1 and the power-up panel at full
            // height.
            Assert.Equal((GameStateEnum.Started, 1f, 1f), (Context.GameStateController.State, Time.timeScale, Find("PowerUpPanel").transform.localScale.y));
            Assert.Equal(framework, (Object.FindObjectOfType<SolriFen>(), Find("BottomBar")));

            var second = Context;
            Tap();
            Frames(0.5f);
            Tap();
            PlayToTheEnd();
            Frames(1);
            Click("ReplayButton");
            Assert.NotSame(second, Context);
            Tap();
            Assert.Equal(GameStateEnum.Playing, Context.GameStateController.State);
            Assert.Equal(framework, (Object.FindObjectOfType<SolriFen>(), Find("BottomBar")));
        }

        [Fact]
        public void HostDevLineRaisesThePowerUpsSoAThrowGoesRoundTheEarth()
        {
            // The script raises Power Ups with a dev line, starts and throws, and ends with an
            // unreadable wait. The last assert expects that line to be logged as a warning.
            Console.SetIn(new StringReader("dev Power Ups +5\ntap\nwait 0.5\ntap\nwait 15\nwait abc\n"));
            Example.Program.Main();
            Assert.Equal(4, Saved().FireForceLevel);
            Assert.Equal("1", Text("LapsCounter"));
            foreach (var clip in new[] { "quest_completed", "quest_reward" })
                Assert.Contains("[Audio] PlayOneShot " + clip, Log);
            Assert.Contains("Warning: [Host] Unknown input: wait abc", Log);
        }

        [Fact]
        public void BarHidesRemoveAdsAtTheStartWhenAdsAreOff()
        {
            // The instance is discarded; the test relies on the off setting outliving the object
            // so the scene sees it at start.
            new AdsEnabledModel { AreAdsEnabled = false };
            StartScene();
            Frames(1);
            Assert.NotNull(Find("SettingsButton"));
            Assert.Null(Find("RemoveAdsBottomButton"));
        }

        [Fact]
        public void ABonusItemIsLockedOnlyUntilItsWaitIsOver()
        {
            // First launch two days ago: the one-day bonus Ball2 is unlocked, while the three-day
            // Ball3 stays locked.
            PlayerPrefs.SetString("bonuses_first_launch", (DateTimeOffset.UtcNow.ToUnixTimeSeconds() - 2 * 86400).ToString());
            StartScene();
            var model = Get<ILockedItemsModel>();
            Assert.False(model.IsItemLocked(new CustomizationID { categoryID = "Balls", itemID = "Ball2" }));
            Assert.True(model.IsItemLocked(new CustomizationID { categoryID = "Balls", itemID = "Ball3" }));
        }
    }
}

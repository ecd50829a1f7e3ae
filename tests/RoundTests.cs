/*
 * Tests of one round's flow: a first tap starts aiming, a second throws, and the round pays its
 * score when the ball stops. They also cover the aim and force maths on their own and the
 * in-flight speed-up button. Scores are checked against the progress bar, the score text, soft
 * currency and the games-played count. The last test replays a round from the same fixed-step
 * phase, to show that speeding time up leaves the score unchanged.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using CalsaLio.API;
using CalsaLio.Score;
using UnityEngine;
using UnityEngine.UI;
using VeldaVik.Game.Core;
using VeldaVik.Game.FireAngles;
using VeldaVik.Game.FireForces;
using Xunit;

namespace Tests
{
    public class RoundTests : GameTest
    {
        [Fact]
        public void TapsStartAimAndThrowAndTheRoundPaysItsScoreWhenTheBallStops()
        {
            StartScene();
            var progress = Find("Progress").transform;
            Tap();
            // Backs the start off one frame so it lines up with the logged playtime, compared to 2
            // decimal places.
            var start = Time.realtimeSinceStartup - Frame;
            Frames(0.5f);
            Assert.NotNull(Find("PauseButton"));
            Tap();
            Frames(0.5f);
            // In flight the progress marker is at full width.
            Assert.Equal(1f, progress.localScale.x);
            var bar = Find("ProgressBar").GetComponent<Image>();
            // Just after the throw the bar is only slightly filled.
            Assert.InRange(bar.fillAmount, 0.001f, 0.1f);
            PlayToTheEnd();
            Assert.Equal(Time.realtimeSinceStartup - start, LoggedPlaytime(), 2);
            Frames(1);

            var score = Get<IScoreModel>().BestScore;
            Assert.InRange(score, 15, 25);
            // The bar fills by score / 360. For example, a score of 18 fills 0.05.
            Assert.Equal(score / 360f, bar.fillAmount, 2);
            // The score text, the soft currency gained and one game played all follow the round.
            Assert.Equal((score.ToString(), score, 1), (Text("Score"), HApi.Economy.GetSoftCurrency(), HApi.Utils.GetGamesPlayedCount()));
            foreach (var clip in new[] { "throw", "bounce_", "points_reward" })
                Assert.Contains("[Audio] PlayOneShot " + clip, Log);
            // Once the round ends, the progress marker is back to 0 width.
            Assert.Equal(0f, progress.localScale.x);
            Assert.NotNull(Find("ReplayButton"));
        }

        [Fact]
        public void AimTurnsAtItsBoundsForceIsMostAtThePerfectAngleAndATapInFlightDoesNothing()
        {
            var aim = new FireAngle();
            var states = new List<FireAngleStateEnum>();
            aim.OnStateChanged += states.Add;
            aim.UpdateAngle(0.5f);
            // At 0.5 the aim sits at 45°, which counts as perfect.
            Assert.Equal((45f, true), (aim.Angle, aim.IsPerfect(aim.Angle)));
            aim.UpdateAngle(1f);
            Assert.Equal(75f, aim.Angle);
            aim.UpdateAngle(2f);
            // Going on to 2 passes the upper bound of 75 and turns back down to 15.
            Assert.Equal(15f, aim.Angle);
            aim.Hide();
            aim.UpdateAngle(0.5f);
            // Once hidden, updates leave the angle where it was.
            Assert.Equal(15f, aim.Angle);
            Assert.Equal(new[] { FireAngleStateEnum.GoingDown, FireAngleStateEnum.GowingUp, FireAngleStateEnum.Hidden }, states);

            var force = new FireForceCalculator(aim);
            // At 50 the full force of 10 is returned. At 51 it drops to 10 × 84 / 90 ≈ 9.333.
            Assert.Equal(10f, force.CalculateValue(50f, 10f));
            Assert.Equal(10f * 84f / 90f, force.CalculateValue(51f, 10f), 3);

            StartScene();
            Tap();
            Tap();
            Frames(0.2f);
            Tap();
            Frames(0.5f);
            // The third tap lands in flight and plays no second throw.
            Assert.Single(Regex.Matches(Log, "PlayOneShot throw"));
        }

        [Fact]
        public void SpeedTimeButtonShowsInFlightSpeedsTimeUpToTheMostAndTheEndSlowsItDownWithTheSameScore()
        {
            StartScene();
            Tap();
            Frames(0.5f);
            Tap();
            PlayToTheEnd();
            var score = Context.ScoreController.Score;
            Frames(1);
            Click("ReplayButton");
            // The same round again, from the same phase of the fixed steps (three frames hold five).
            while (Time.frameCount % 3 != 1)
                PlayerLoop.RunFrame(Frame);
            Tap();
            Frames(0.5f);
            // The button does not show while aiming.
            Assert.Null(Find("SpeedTimeButton"));
            Tap();
            Click("SpeedTimeButton");
            Assert.Equal((2f, "x2"), (Time.timeScale, Text("Multiplier")));
            Assert.NotNull(Find("RewindEffect"));
            Click("SpeedTimeButton");
            Assert.Equal(3f, Time.timeScale);
            // The second click reaches 3, the most, and the button hides.
            Assert.Null(Find("SpeedTimeButton"));
            PlayToTheEnd();
            // The end of the round sets the time scale back to 1, and the score matches the round
            // played at normal speed.
            Assert.Equal((1f, score), (Time.timeScale, Context.ScoreController.Score));
            Assert.Null(Find("RewindEffect"));
        }
    }
}

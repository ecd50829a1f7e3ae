/*
 * Unit tests that drive the project's pooling, effect, input, math, formatting and config helpers
 * and assert on their results. Component tests create their subject through Build, which fills
 * private fields by reflection while the GameObject is inactive and then activates it. Time-driven
 * tests then advance simulated frames, sometimes after changing Time.timeScale, and check
 * transforms, colors or particle state. Pure helper tests use xUnit theories whose inline data
 * covers each edge case.
 */
using System;
using System.Linq;
using System.Reflection;
using CalsaLio.Development;
using CalsaLio.Purchases.Implementation;
using CalsaLio.Utils;
using CalsaLio.Utils.Effects;
using CalsaLio.Utils.Extensions;
using UnityEngine;
using UnityEngine.Events;
using VeldaVik.Common;
using VeldaVik.Common.Extensions;
using VeldaVik.Common.Formatting;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Gives Build a concrete component type for MonoPool&lt;Transform&gt;, since
    /// AddComponent&lt;T&gt; needs a closed, non-generic type.
    /// </summary>
    public class TransformPool : MonoPool<Transform>
    {
    }

    public class UtilityTests : EngineTest
    {
        [Fact]
        public void PoolReusesReturnedInstanceBeforeInstantiatingAndReturnsAll()
        {
            var prefab = new GameObject("Item");
            prefab.SetActive(false);
            // The prefab is inactive, so pooled copies start inactive until the pool hands them
            // out.
            var pool = Build<TransformPool>("prefab", prefab.transform);
            var first = pool.GetInstance();
            var second = pool.GetInstance();
            pool.ReturnInstance(first);
            Assert.Same(first, pool.GetInstance());
            // The reused instance is expected at child index 1, after the second instance, not
            // back at index 0.
            Assert.Same(first, pool.transform.GetChild(1));
            pool.ReturnAllInstances();
            Assert.False(first.gameObject.activeSelf || second.gameObject.activeSelf);
            pool.GetInstance();
            // After ReturnAllInstances, GetInstance must reuse a returned child: the pool still
            // holds two children, not three.
            Assert.Equal(2, pool.transform.Cast<Transform>().Count());
        }

        [Fact]
        public void RotationTurnsByRandomizedSpeedInUnscaledTime()
        {
            // With min and max both 90, the randomized speed can only be 90 degrees per second.
            var rotation = Build<Rotation>("randomize", true, "min", 90f, "max", 90f);
            Time.timeScale = 0f;
            // Time scale is zero, yet a 0.1 s frame must turn it 9 degrees (0.1 × 90), clockwise
            // about z, so the rotation uses unscaled time.
            PlayerLoop.RunFrame(0.1f);
            var turned = rotation.transform.localRotation;
            var expected = Quaternion.Euler(0f, 0f, -9f);
            Assert.Equal((0f, 0f), (turned.x, turned.y));
            Assert.Equal(expected.z, turned.z, 5);
            Assert.Equal(expected.w, turned.w, 5);
        }

        [Fact]
        public void ScaleShakeShakesOnlyWithPositiveCounts()
        {
            var shaking = Build<ScaleShake>("value", Vector3.one, "duration", 1f).transform;
            // Counts of 0 must leave the scale untouched, while the default count shakes it.
            var still = Build<ScaleShake>("value", Vector3.one, "duration", 1f, "counts", 0).transform;
            Frames(0.3f);
            Assert.NotEqual(Vector3.one, shaking.localScale);
            Assert.Equal(Vector3.one, still.localScale);
        }

        [Fact]
        public void SpriteFadeStartsAtMaxAndFadesAfterDelay()
        {
            var sprite = Build<SpriteAlphaFadeLoop>(typeof(SpriteRenderer), "min", 0.2f, "max", 0.9f, "duration", 2f, "delay", 0.5f)
                .GetComponent<SpriteRenderer>();
            // At 0.3 s the 0.5 s delay has not passed, so alpha is still the max of 0.9.
            Frames(0.3f);
            Assert.Equal(0.9f, sprite.color.a);
            Frames(0.7f);
            // At 1.0 s the fade is 0.5 s into its 2 s duration, so alpha lies between the bounds.
            Assert.InRange(sprite.color.a, 0.3f, 0.8f);
        }

        [Fact]
        public void CanvasGroupFadesFromMaxToMinAndGoesOnAfterADisable()
        {
            var group = Build<UIAlphaFadeLoop>(typeof(CanvasGroup), "max", 0.8f, "duration", 2f).GetComponent<CanvasGroup>();
            Frames(1f);
            // Half the 2 s duration takes alpha from 0.8 down to near zero.
            Assert.InRange(group.alpha, 0f, 0.1f);

            // Disabled and enabled again, it goes on.
            group.gameObject.SetActive(false);
            group.gameObject.SetActive(true);
            Frames(0.5f);
            // After re-enabling, alpha rises from its low point instead of restarting at 0.8.
            Assert.InRange(group.alpha, 0.3f, 0.5f);
        }

        [Fact]
        public void LoopedEffectStopsAfterItsScaledDurationAndDisablesTranslate()
        {
            var effect = Build<CFX_AutoStopLoopedEffect>(typeof(ParticleSystem), typeof(CFX_Demo_Translate));
            var particles = effect.GetComponent<ParticleSystem>();
            // At half time scale, the stop point must fall between 4.9 s and 5.1 s of frames.
            Time.timeScale = 0.5f;
            Frames(4.9f);
            Assert.False(particles.isStopped);
            Frames(0.2f);
            Assert.True(particles.isStopped && !effect.GetComponent<CFX_Demo_Translate>().enabled);
        }

        [Fact]
        public void FindDeepChildSearchesBelowDirectChildren()
        {
            var root = new GameObject("Root").transform;
            var target = new GameObject("Target").transform;
            target.SetParent(new GameObject("Middle").transform);
            target.parent.SetParent(root);
            Assert.Same(target, root.FindDeepChild("Target"));
            // A missing name returns null rather than throwing.
            Assert.Null(root.FindDeepChild("Missing"));
        }

        [Fact]
        public void DispatchSkipsDelegateWhoseTargetIsDestroyed()
        {
            var target = new GameObject("Target").AddComponent<CFX_Demo_Translate>();
            UnityAction action = target.StopAllCoroutines;
            Assert.True(action.Dispatch());
            GameObject.Destroy(target);
            Assert.False(action.Dispatch());
            // Dispatch reports whether it invoked the delegate: true for a live target, false once
            // the target is destroyed or the delegate is null.
            Assert.False(((UnityAction)null).Dispatch());
        }

        [Fact]
        public void HInputReadsFirstTouch()
        {
            // With no touches, input is not down and the position is zero.
            Assert.Equal((false, Vector2.zero), (HInput.IsInputDown(), HInput.GetInputPosition()));
            Input.SetTouches(new Touch { phase = TouchPhase.Moved, position = new Vector2(1f, 1f) });
            // A Moved touch counts as pressed but not as down, and its position is reported.
            Assert.Equal((true, false, new Vector2(1f, 1f)), (HInput.IsInputPressed(), HInput.IsInputDown(), HInput.GetInputPosition()));
            Input.SetTouches(new Touch { phase = TouchPhase.Began });
            Assert.True(HInput.IsInputDown());
        }

        [Theory]
        [InlineData(1, "1st"), InlineData(2, "2nd"), InlineData(3, "3rd")]
        [InlineData(4, "4th"), InlineData(11, "11th"), InlineData(12, "12th")]
        [InlineData(13, "13th"), InlineData(21, "21st"), InlineData(112, "112th")]
        public void AddOrdinal(int number, string expected) => Assert.Equal(expected, number.AddOrdinal());

        [Fact]
        public void RequiredPluginsUseVersionFromTableElseName()
        {
            // Entries are joined with ", "; entries found in the version table print their
            // versioned form, others their plain name.
            Assert.Equal("DoTween, TextMeshPro", HScriptingSymbols.basePlugins.GetRequiredPlugins());
            Assert.Equal("HBI, AppsFlyerUnityPlugin_v4.14.3, firebase_unity_sdk_4.5.2", HScriptingSymbols.directives[3].GetRequiredPlugins());
        }

        [Theory]
        [InlineData(10f, 90f, 45f, true), InlineData(10f, 90f, 100f, false), InlineData(300f, 30f, 10f, true)]
        [InlineData(300f, 30f, 180f, false), InlineData(-30f, 30f, 340f, true)]
        public void AngleRangeWrapsThroughZero(float min, float max, float value, bool expected) =>
            Assert.Equal(expected, new AngleRange(min, max).IsInRange(value));

        [Theory]
        [InlineData(350f, 10f, 20f), InlineData(-10f, 10f, 20f)]
        public void AngleDiffTakesShortestWay(float first, float second, float expected) =>
            Assert.Equal(expected, AngleUtils.GetDiff(first, second), 3);

        [Fact]
        public void ExtendedFloatRangeInterpolatesAndMultipliesY()
        {
            Assert.Equal(0f, new ExtendedFloatRange { Points = new Vector2[0] }.GetValue(3f));
            var range = new ExtendedFloatRange { Points = new[] { new Vector2(0f, 1f), new Vector2(10f, 3f), new Vector2(20f, 0f) } };
            // Points are (0,1), (10,3), (20,0): 5 is halfway from 1 to 3, giving 2; 15 is halfway
            // from 3 to 0, giving 1.5; inputs outside the points clamp to the end y values.
            Assert.Equal(new[] { 1f, 2f, 1.5f, 0f, 0f }, new[] { -5f, 5f, 15f, 20f, 30f }.Select(range.GetValue));
            range.Multiply(2f);
            // Multiply doubles every y, so 15 now gives 2 × 1.5 = 3.
            Assert.Equal(3f, range.GetValue(15f));
        }

        [Fact]
        public void FloatRangeLerpClampAndBounds()
        {
            var range = new FloatRange { Min = 10f, Max = 20f };
            // The lerp is not clamped: (25 - 10) / (20 - 10) = 1.5.
            Assert.Equal(1.5f, range.GetLerp(25f));
            Assert.Equal(new[] { 10f, 15f, 20f }, new[] { 5f, 15f, 25f }.Select(range.Clamp));
            // Both bounds count as inside the range.
            Assert.Equal(new[] { false, true, true, false }, new[] { 9.9f, 10f, 20f, 20.1f }.Select(range.IsInRange));
        }

        [Theory]
        [InlineData(0f, 1f, 90f), InlineData(-1f, 0f, 180f), InlineData(0f, -1f, 270f)]
        public void Vector2RotateAndAngleAgree(float x, float y, float angle)
        {
            // Angles are in degrees, counterclockwise from +x, and stay in 0 to 360, so (0,-1)
            // gives 270 rather than -90.
            Assert.Equal(angle, new Vector2(x, y).GetAngle(), 3);
            var rotated = new Vector2(1f, 0f).Rotate(angle);
            Assert.Equal(x, rotated.x, 4);
            Assert.Equal(y, rotated.y, 4);
        }

        [Theory]
        [InlineData(1500f, "1 500", "1.5k"), InlineData(2345678f, "2 345 678", "2.35m"), InlineData(1000f, "1 000", "1 000")]
        [InlineData(1000000f, "1 000 000", "1 000k")]
        public void FormattersGroupAndShorten(float value, string grouped, string shortened)
        {
            Assert.Equal(grouped, new IntFormatter().Format((int)value));
            // 1000 itself is not shortened, 2345678 keeps two decimals as 2.35m, and 1000000 stays
            // "1 000k" instead of moving to "m".
            Assert.Equal(shortened, new ShorteningFormatter().Format(value));
        }

        [Fact]
        public void ApplyJsonOverwritesOnlyPresentFields()
        {
            var config = ScriptableObject.CreateInstance<RemoveAdsConfig>();
            config.BlockingAnimationTimeout = 2f;
            // Null and empty input leave the config unchanged.
            config.ApplyJson(null);
            config.ApplyJson("");
            config.ApplyJson("{\"IsButtonEnabled\":true}");
            // A field absent from the JSON keeps its prior value of 2.
            Assert.Equal((2f, true), (config.BlockingAnimationTimeout, config.IsButtonEnabled));
        }

        /// <summary>
        /// Arguments are read left to right: a Type adds that component, while a string names a
        /// private field of T and the next argument is its value.
        /// </summary>
        private static T Build<T>(params object[] fields) where T : Component
        {
            var gameObject = new GameObject(typeof(T).Name);
            // Keeping the object inactive while adding components and setting fields delays Awake
            // and OnEnable until every field is set.
            gameObject.SetActive(false);
            var component = gameObject.AddComponent<T>();
            for (var i = 0; i < fields.Length; i++)
            {
                if (fields[i] is Type type)
                    gameObject.AddComponent(type);
                else
                    Field(typeof(T), (string)fields[i]).SetValue(component, fields[++i]);
            }
            gameObject.SetActive(true);
            return component;
        }

        /// <summary>
        /// Walks up the base types until the private instance field is found; a name absent from
        /// every type ends in an exception when BaseType becomes null.
        /// </summary>
        private static FieldInfo Field(Type type, string name) =>
            type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance) ?? Field(type.BaseType, name);
    }
}

// Stand-in for DOTween's tweens (DG.Tweening.Tween, Tweener, Sequence) and their settings:
// delay, ease, loops (restart), update mode, OnStart/OnComplete, Play/Pause/Kill/Complete.
using System;
using System.Collections.Generic;

namespace DG.Tweening
{
    // Like DOTween's, these are extension methods: on a null tween they do nothing.
    public static class TweenExtensions
    {
        public static T Play<T>(this T tween) where T : Tween
        {
            tween?.SetPlaying(true);
            return tween;
        }

        public static T Pause<T>(this T tween) where T : Tween
        {
            tween?.SetPlaying(false);
            return tween;
        }

        /// <summary>
        /// There is no complete flag here, whereas DOTween's Kill(true) first moves the tween to
        /// its end.
        /// </summary>
        public static void Kill(this Tween tween) => tween?.KillTween();

        public static void Complete(this Tween tween) => tween?.CompleteTween();
    }

    public abstract class Tween
    {
        internal object target;
        internal float delay, elapsed, length;
        internal int loops = 1;
        /// <summary>
        /// Tweens start with a Linear ease in this stub, whereas DOTween defaults to OutQuad. A
        /// tween with no ease set therefore moves evenly instead of slowing towards its end.
        /// </summary>
        internal Ease ease = Ease.Linear;
        internal bool unscaled, playing = true, killed, started, nested;
        internal TweenCallback onStart, onComplete;

        /// <summary>
        /// includeLoops is ignored, so every call counts all loops. In DOTween, passing false gives
        /// the length of one loop.
        /// </summary>
        public float Duration(bool includeLoops = true) =>
            loops < 0 ? float.PositiveInfinity : length * loops;

        internal void SetPlaying(bool value)
        {
            if (!nested)
                playing = value;
        }

        internal void KillTween()
        {
            if (killed || nested)
                return;
            killed = true;
            DOTween.Remove(this);
        }

        // Infinite loops have no end: like DOTween, Complete leaves them running.
        internal void CompleteTween()
        {
            if (killed || nested || loops < 0)
                return;
            KillTween();
            Goto(Duration());
        }

        internal void Advance(float deltaTime)
        {
            elapsed += deltaTime;
            if (elapsed >= delay && Goto(elapsed - delay))
                KillTween();
        }

        // Moves to a position (seconds after the delay); true once the end is reached.
        internal bool Goto(float position)
        {
            if (!started)
            {
                started = true;
                Startup();
                onStart?.Invoke();
            }
            bool end = position >= Duration();
            Render(end ? Duration() : position);
            if (end)
                onComplete?.Invoke();
            return end;
        }

        internal virtual void Startup()
        {
        }

        internal abstract void Render(float position);
    }

    public sealed class Tweener : Tween
    {
        private readonly Func<Action<float>> setup;
        private Action<float> apply;

        // setup runs when the tween starts: it reads the start value and returns the setter of a progress 0..1.
        internal Tweener(object target, float duration, Func<Action<float>> setup)
        {
            this.target = target;
            length = duration;
            this.setup = setup;
        }

        internal override void Startup() => apply = setup();

        internal override void Render(float position) =>
            apply(length <= 0f || position >= Duration() ? 1f : Evaluate(position % length / length));

        private float Evaluate(float t)
        {
            const float s = 1.70158f;
            switch (ease)
            {
                case Ease.OutBack:
                    t -= 1f;
                    return t * t * ((s + 1f) * t + s) + 1f;
                case Ease.InBack:
                    return t * t * ((s + 1f) * t - s);
                case Ease.OutBounce:
                    if (t < 1f / 2.75f)
                        return 7.5625f * t * t;
                    if (t < 2f / 2.75f)
                        return 7.5625f * (t -= 1.5f / 2.75f) * t + 0.75f;
                    if (t < 2.5f / 2.75f)
                        return 7.5625f * (t -= 2.25f / 2.75f) * t + 0.9375f;
                    return 7.5625f * (t -= 2.625f / 2.75f) * t + 0.984375f;
                case Ease.InElastic:
                    t -= 1f;
                    return t <= -1f ? 0f : -MathF.Pow(2f, 10f * t) * MathF.Sin((t - 0.075f) * 2f * MathF.PI / 0.3f);
                default:
                    return t;
            }
        }
    }

    public sealed class Sequence : Tween
    {
        private class Item
        {
            public Tween tween;
            public float at;
            public bool done;
        }

        private readonly List<Item> items = new List<Item>();
        private float lastAt;
        private int loop;

        internal Sequence()
        {
        }

        public Sequence Append(Tween tween) => Insert(length, tween);

        public Sequence Join(Tween tween) => Insert(lastAt, tween);

        // Like DOTween, a nested tween's delay becomes part of its place in the sequence.
        private Sequence Insert(float at, Tween tween)
        {
            DOTween.Remove(tween);
            tween.nested = true;
            lastAt = at + tween.delay;
            tween.delay = 0f;
            tween.loops = Math.Max(tween.loops, 1);
            items.Add(new Item { tween = tween, at = lastAt });
            length = Math.Max(length, lastAt + tween.Duration());
            return this;
        }

        internal override void Render(float position)
        {
            int targetLoop = length <= 0f ? 0 : (int)(position / length);
            if (loops > 0)
                targetLoop = Math.Min(targetLoop, loops - 1);
            // A new loop first finishes the previous one, then restarts its tweens.
            for (; loop < targetLoop; loop++)
            {
                RenderItems(length);
                items.ForEach(i => i.done = false);
            }
            RenderItems(position - targetLoop * length);
        }

        private void RenderItems(float position)
        {
            foreach (var item in items)
            {
                if (!item.done && position >= item.at)
                    item.done = item.tween.Goto(position - item.at);
            }
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            t.delay = delay;
            return t;
        }

        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease;
            return t;
        }

        // int.MaxValue or -1: infinite.
        public static T SetLoops<T>(this T t, int loops) where T : Tween
        {
            // No LoopType is taken, so loops always restart, whereas DOTween also offers Yoyo and
            // Incremental.
            t.loops = loops < 0 || loops == int.MaxValue ? -1 : Math.Max(loops, 1);
            return t;
        }

        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween
        {
            t.unscaled = isIndependentUpdate;
            return t;
        }

        public static T OnStart<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onStart = action;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }
    }
}

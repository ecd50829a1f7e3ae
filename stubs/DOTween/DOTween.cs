// Stand-in for DOTween's core (DG.Tweening.DOTween): keeps the live tweens and advances them each frame
// from a hidden MonoBehaviour on the player loop.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease
    {
        Linear, OutBack, InBack, OutBounce, InElastic
    }

    public static class DOTween
    {
        private static readonly List<Tween> tweens = new List<Tween>();
        private static DOTweenComponent runner;

        public static Sequence Sequence() => Add(new Sequence());

        public static bool IsTweening(object target) => tweens.Exists(t => t.target == target);

        public static int Kill(object target)
        {
            var found = tweens.FindAll(t => t.target == target);
            foreach (var tween in found)
                tween.Kill();
            return found.Count;
        }

        internal static T Add<T>(T tween) where T : Tween
        {
            // The host destroys every object between runs: a new runner starts with no tweens.
            if (runner == null)
            {
                tweens.Clear();
                runner = new GameObject("[DOTween]").AddComponent<DOTweenComponent>();
            }
            tweens.Add(tween);
            return tween;
        }

        internal static void Remove(Tween tween) => tweens.Remove(tween);

        internal static void Update()
        {
            foreach (var tween in tweens.ToArray())
            {
                if (tween.killed)
                    continue;
                if (tween.playing)
                    tween.Advance(tween.unscaled ? Time.unscaledDeltaTime : Time.deltaTime);
            }
        }
    }

    internal class DOTweenComponent : MonoBehaviour
    {
        private void Update() => DOTween.Update();
    }
}

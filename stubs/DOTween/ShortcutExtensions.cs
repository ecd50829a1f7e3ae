// Stand-in for DOTween's shortcut extensions (DOAnchorPosX/Y, DOScale, DOScaleY, DOShakeScale, DOPunchScale,
// DOFade on Image / SpriteRenderer / CanvasGroup, DOKill) on the Unity stand-in's components.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    /// <summary>
    /// Several of DOTween's optional parameters are absent here: snapping on DOAnchorPosX/Y,
    /// vibrato, randomness and fade-out on DOShakeScale, and elasticity on DOPunchScale. Calls that
    /// pass them do not compile, and DOPunchScale requires vibrato where DOTween defaults it.
    /// </summary>
    public static class ShortcutExtensions
    {
        public static Tweener DOAnchorPosX(this RectTransform target, float endValue, float duration) =>
            To(target, duration, () => target.anchoredPosition.x,
                x => target.anchoredPosition = new Vector2(x, target.anchoredPosition.y), endValue);

        public static Tweener DOAnchorPosY(this RectTransform target, float endValue, float duration) =>
            To(target, duration, () => target.anchoredPosition.y,
                y => target.anchoredPosition = new Vector2(target.anchoredPosition.x, y), endValue);

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration) =>
            To(target, duration, () =>
            {
                Vector3 start = target.localScale;
                return t => target.localScale = start * (1f - t) + endValue * t;
            });

        public static Tweener DOScaleY(this Transform target, float endValue, float duration) =>
            To(target, duration, () => target.localScale.y,
                y => target.localScale = new Vector3(target.localScale.x, y, target.localScale.z), endValue);

        // Random offsets (about 10 a second) that shrink to nothing, so the shake ends at the start scale.
        public static Tweener DOShakeScale(this Transform target, float duration, Vector3 strength) =>
            To(target, duration, () =>
            {
                Vector3 start = target.localScale;
                int count = Math.Max(2, (int)(duration * 10f));
                var points = new Vector3[count + 1];
                for (int i = 1; i < count; i++)
                    points[i] = new Vector3(strength.x * Shake(), strength.y * Shake(), strength.z * Shake()) * (1f - (float)i / count);
                return t =>
                {
                    int i = Math.Min((int)(t * count), count - 1);
                    float f = t * count - i;
                    target.localScale = start + points[i] * (1f - f) + points[i + 1] * f;
                };
            });

        // A swing towards start + punch that dies out, so the punch ends at the start scale.
        public static Tweener DOPunchScale(this Transform target, Vector3 punch, float duration, int vibrato) =>
            To(target, duration, () =>
            {
                Vector3 start = target.localScale;
                return t => target.localScale = start + punch * ((1f - t) * MathF.Sin(t * MathF.PI * vibrato));
            });

        public static Tweener DOFade(this Image target, float endValue, float duration) =>
            To(target, duration, () => target.color.a, a => target.color = WithAlpha(target.color, a), endValue);

        public static Tweener DOFade(this SpriteRenderer target, float endValue, float duration) =>
            To(target, duration, () => target.color.a, a => target.color = WithAlpha(target.color, a), endValue);

        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration) =>
            To(target, duration, () => target.alpha, a => target.alpha = a, endValue);

        /// <summary>
        /// This DOKill takes no complete flag, so tweens are only killed. DOTween's DOKill(true)
        /// first moves them to their end.
        /// </summary>
        public static int DOKill(this Component target) => DOTween.Kill(target);

        private static Color WithAlpha(Color color, float alpha)
        {
            color.a = alpha;
            return color;
        }

        // A float from its value at the start to endValue; written so that progress 1 gives exactly endValue.
        private static Tweener To(object target, float duration, Func<float> get, Action<float> set, float endValue) =>
            To(target, duration, () =>
            {
                float start = get();
                return t => set(start * (1f - t) + endValue * t);
            });

        private static Tweener To(object target, float duration, Func<Action<float>> setup) =>
            DOTween.Add(new Tweener(target, duration, setup));

        private static float Shake() => UnityEngine.Random.Range(-1f, 1f);
    }
}

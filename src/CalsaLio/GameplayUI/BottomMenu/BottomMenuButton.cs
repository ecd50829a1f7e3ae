/*
 * A bottom bar button that animates in and out with DOTween by sliding vertically and scaling,
 * while switching its parent anchor object on or off. Show and Hide first kill any running
 * sequence, then return the tween duration so that BottomMenuView can stagger and wait.
 * RefreshState lets listeners update IsButtonActive before the view decides whether to show the
 * button.
 */
using DG.Tweening;
using CalsaLio.Strange;
using CalsaLio.Utils.Extensions;
using UnityEngine;
using UnityEngine.Events;

namespace CalsaLio.GameplayUI.BottomMenu
{
    public class BottomMenuButton : HButton
    {
        public event UnityAction OnRefreshState;
        /// <summary>
        /// The running Show or Hide sequence, killed before a new one starts so two tweens never
        /// drive the same transform.
        /// </summary>
        Sequence animationSequence;
        bool isButtonActive = true;

        public bool IsButtonActive
        {
            get => this.isButtonActive;
            set
            {
                // Setting false hides at once without animation, which also turns the parent
                // anchor off.
                this.isButtonActive = value;
                if (!this.isButtonActive)
                {
                    this.Hide(0f, false);
                }
            }
        }

        public void RefreshState()
        {
            OnRefreshState.Dispatch();
        }

        public override float Show(float delay = 0f)
        {
            ResetSequence();

            RectTransform thisRectTransform = GetComponent<RectTransform>();
            // SetUpdate(true) runs the tween on unscaled time, so it plays while Time.timeScale is
            // 0. The anchor turns on when the tween starts, after any delay. The button takes
            // clicks only once the tween completes.
            animationSequence = DOTween.Sequence()
                .Append(thisRectTransform.DOAnchorPosY(0f, fadeAnimationTime).SetEase(Ease.OutBack))
                .Join(thisRectTransform.DOScale(Vector3.one, fadeAnimationTime).SetEase(Ease.OutBack))
                .SetUpdate(true)
                .OnStart(() => SetAnchorActive(true))
                .OnComplete(() => MyButton.interactable = true)
                .SetDelay(delay);

            return animationSequence.Duration(true);
        }

        public override float Hide(float delay = 0f, bool shouldAnimate = true)
        {
            ResetSequence();

            MyButton.interactable = false;
            RectTransform thisRectTransform = GetComponent<RectTransform>();

            animationSequence = DOTween.Sequence()
                .Append(thisRectTransform.DOAnchorPosY(-thisRectTransform.rect.height, fadeAnimationTime).SetEase(Ease.InBack))
                .Join(thisRectTransform.DOScale(Vector3.zero, fadeAnimationTime).SetEase(Ease.InBack))
                .SetUpdate(true)
                .SetDelay(delay);

            // Complete jumps to the end state: moved down by its height, at zero scale and with
            // its anchor off. The animated path leaves the anchor on, for the caller to turn off.
            if (!shouldAnimate)
            {
                animationSequence.Complete();
                SetAnchorActive(false);
                return 0f;
            }

            return animationSequence.Duration(true);
        }

        private void ResetSequence()
        {
            animationSequence?.Kill();
        }

        public void SetAnchorActive(bool isActive)
        {
            var anchorGameobject = transform.parent.gameObject;
            anchorGameobject.SetActive(isActive);
        }
    }
}

/*
 * Dims the screen behind the top window and reports clicks on that dimming. WindowModel calls
 * Refresh with the window count and top window after every change. Refresh moves the Image in the
 * hierarchy, tweens its alpha from the top window's fade mode, and copies that window's
 * input-blocking and click-to-hide settings. A click raises OnClick only when the top window
 * allowed hiding by fade click.
 */
using System;
using DG.Tweening;
using CalsaLio.Utils.Extensions;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace CalsaLio.Windows
{
    [RequireComponent(typeof(Image))]
    public class WindowFade : MonoBehaviour, IPointerClickHandler
    {
        [SerializeField]
        private float fadeDuration = 0.15f;

        [SerializeField, Range(0, 1)]
        private float fadeAmount = 0.5f;
        
        private bool hideOnClick;

        private Image image;
        /// <summary>
        /// Looks up the Image on first use and caches it for later calls.
        /// </summary>
        private Image Image => image ? image : image = GetComponent<Image>();

        public event UnityAction OnClick;

        private void Awake()
        {
            // Starts hidden; Refresh enables it once a window is shown.
            Image.enabled = false;
        }

        public void Refresh(int windowsCount, Window topWindow)
        {
            // The index is the count minus one, so 3 windows give index 2; Max keeps it at 0 when
            // no window is open.
            transform.SetSiblingIndex(Mathf.Max(windowsCount - 1, 0));
            
            // Killing the running tween lets a new fade start from the current alpha. It also
            // stops a pending fade-out's OnComplete from disabling the Image after a window was
            // shown again.
            if (DOTween.IsTweening(Image))
                Image.DOKill();

            if (windowsCount > 0)
            {
                Image.enabled = true;
                // SetUpdate(true) runs the tween independently of Time.timeScale, so it still
                // plays while time is stopped.
                Image.DOFade(GetFadeAlpha(topWindow.fadeMode), fadeDuration).SetUpdate(true);
                Image.raycastTarget = topWindow.blockInput;
                hideOnClick = topWindow.hideOnFadeClick;
            }
            else
            {
                // The Image stays enabled until the fade-out finishes.
                Image.DOFade(0f, fadeDuration).SetUpdate(true).OnComplete(() => Image.enabled = false);
                Image.raycastTarget = false;
            }
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            if (hideOnClick)
                OnClick.Dispatch();
        }

        private float GetFadeAlpha(WindowFadeMode fadeMode)
        {
            switch (fadeMode)
            {
                case WindowFadeMode.None:
                    return 0f;
                case WindowFadeMode.Fade:
                    // fadeAmount is limited to 0..1 in the Inspector by its Range attribute.
                    return fadeAmount;
                case WindowFadeMode.Full:
                    return 1f;
                default:
                    return 0f;
            }
        }
    }
}

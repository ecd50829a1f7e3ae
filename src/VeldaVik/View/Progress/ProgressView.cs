/*
 * Animates a lap progress bar and a lap counter with tweens. Awake collapses the view and hides
 * the counter and title, while Show and Hide scale the whole view in and out. SetProgress sets the
 * bar fill. SetLapsCount reacts only when the count changes, punching the scale and popping the
 * title in once at least one lap is done.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace VeldaVik.View.Progress
{
    public class ProgressView : MonoBehaviour
    {
        [SerializeField] private Image progressBar;
        [SerializeField] private TextMeshProUGUI counter;
        [SerializeField] private TextMeshProUGUI aroundTitle;
        [SerializeField] private ProgressViewConfig config;
        
        /// <summary>
        /// Last shown lap count; because it starts at 0, a count of 0 never triggers the punch.
        /// </summary>
        private int prevCount;

        private void Awake()
        {
            // Vector3.forward is (0, 0, 1), so the view starts with zero width and height until
            // Show scales it to one.
            transform.localScale = Vector3.forward;
            counter.text = string.Empty;
            counter.enabled = false;
            aroundTitle.transform.localScale = new Vector3(0, 1, 1);
        }

        public void Show()
        {
            transform.DOScale(Vector3.one, config.ShowProgressDuration)
                .SetDelay(config.ShowProgressDelay)
                .SetEase(Ease.OutBounce);
        }

        public void Hide()
        {
            transform.DOScale(Vector3.zero, config.HideProgressDuration)
                .SetDelay(config.HideProgressDelay)
                .SetEase(Ease.InElastic);
        }

        public void SetProgress(float progress)
        {
            progressBar.fillAmount = progress;
        }

        public void SetLapsCount(int count)
        {
            if (prevCount != count)
            {
                counter.text = count.ToString();
                counter.enabled = count > 0;
                // Fires on every change, including a drop back to 0, with a vibrato of 10.
                transform.DOPunchScale(Vector3.one * config.UpdateCountScale, config.UpdateCountDuration, 10);
                SetTitleVisible(count > 0);

                prevCount = count;
            }
        }

        private void SetTitleVisible(bool visible)
        {
            if (visible)
            {
                aroundTitle.transform
                    .DOScale(Vector3.one, config.ShowTitleDuration)
                    .SetDelay(config.ShowTitleDelay)
                    .SetEase(Ease.OutBounce);
                
                return;
            }
            
            aroundTitle.transform
                .DOScale(new Vector3(0, 1, 1), config.HideTitleDuration)
                .SetDelay(config.HideTitleDelay)
                .SetEase(Ease.InElastic);
        }
    }
}

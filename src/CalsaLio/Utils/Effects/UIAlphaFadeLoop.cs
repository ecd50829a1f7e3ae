/*
 * Loops a CanvasGroup's alpha from max down to min and back, half of duration each way. Start
 * builds the looping sequence, enable and disable resume and pause it, and OnDestroy kills it.
 */
using UnityEngine;
using DG.Tweening;

namespace CalsaLio.Utils.Effects
{
  public class UIAlphaFadeLoop : MonoBehaviour
  {
    [SerializeField]
    [Range(0.0f, 1f)]
    private float min;
    [SerializeField]
    [Range(0.0f, 1f)]
    private float max;
    [SerializeField]
    private float duration;
    private CanvasGroup canvasGroup;
    private Sequence sequence;

    private void Start()
    {
      canvasGroup = GetComponent<CanvasGroup>();
      sequence = DOTween.Sequence();
      // Alpha starts at max so the first fade leaves from the value the loop returns to.
      canvasGroup.alpha = max;
      sequence.Append(canvasGroup.DOFade(min, duration / 2f));
      sequence.Append(canvasGroup.DOFade(max, duration / 2f));
      sequence.SetLoops(int.MaxValue);
    }

    private void OnEnable() => sequence.Play();

    private void OnDisable() => sequence.Pause();

    private void OnDestroy() => sequence.Kill();
  }
}

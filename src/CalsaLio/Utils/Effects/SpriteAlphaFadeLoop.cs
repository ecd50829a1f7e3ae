/*
 * Loops a SpriteRenderer's alpha from max down to min and back, half of duration each way, so a
 * duration of 2 gives one second down and one second up. Start builds the sequence paused,
 * OnEnable starts it after delay seconds, and OnDisable pauses it.
 */
using System.Collections;
using UnityEngine;
using DG.Tweening;

namespace CalsaLio.Utils.Effects
{
  public class SpriteAlphaFadeLoop : MonoBehaviour
  {
    [SerializeField]
    [Range(0.0f, 1f)]
    private float min;
    [SerializeField]
    [Range(0.0f, 1f)]
    private float max;
    [SerializeField]
    private float duration;
    [SerializeField]
    private float delay;
    private SpriteRenderer spriteRenderer;
    private Sequence sequence;

    private void Start()
    {
      spriteRenderer = GetComponent<SpriteRenderer>();
      // Alpha starts at max so the first fade begins where the loop ends, leaving no jump between
      // cycles.
      spriteRenderer.color = new Color(spriteRenderer.color.r, spriteRenderer.color.g, spriteRenderer.color.b, max);
      sequence = DOTween.Sequence();
      sequence.Append(spriteRenderer.DOFade(min, duration / 2f));
      sequence.Append(spriteRenderer.DOFade(max, duration / 2f));
      sequence.SetLoops(int.MaxValue);
      sequence.Pause();
    }

    private IEnumerator StartSeq()
    {
      // WaitForSeconds always yields at least one frame, so on the first enable Start has built
      // the sequence before Play runs.
      yield return new WaitForSeconds(delay);
      sequence.Play();
    }

    private void OnEnable()
    {
      // Clears any pending start so repeated enables leave only one delayed Play.
      StopAllCoroutines();
      StartCoroutine(StartSeq());
    }

    private void OnDisable() => sequence.Pause();
  }
}

/*
 * While enabled, repeatedly shakes the object's scale by value: each cycle is an inner shake of
 * duration with delay, repeated counts times, and the outer sequence loops int.MaxValue times.
 */
using DG.Tweening;
using UnityEngine;

namespace CalsaLio.Utils.Effects
{
  public class ScaleShake : MonoBehaviour
  {
    [SerializeField]
    private Vector3 value;
    [SerializeField]
    private float duration;
    [SerializeField]
    private float delay;
    [SerializeField]
    private int counts = 1;
    private Sequence sequence;

    private void OnEnable()
    {
      // A counts of zero or less leaves the object still, and OnDisable then finds no sequence to
      // kill.
      if (counts <= 0)
        return;
      PlayShake();
    }

    private void PlayShake()
    {
      sequence = DOTween.Sequence();
      sequence.Append(transform.DOShakeScale(duration, value).SetDelay(delay).SetLoops(counts));
      sequence.SetLoops(int.MaxValue);
      sequence.Play();
    }

    private void OnDisable()
    {
      if (sequence == null)
        return;
      // Killing and clearing the sequence means each enable builds a fresh one instead of stacking
      // tweens.
      sequence.Kill();
      sequence = null;
    }
  }
}

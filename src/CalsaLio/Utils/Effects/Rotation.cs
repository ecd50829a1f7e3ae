/*
 * Spins the object around its local forward axis by speed degrees per second of unscaled time, so
 * it keeps turning while the game's time scale is zero; with randomize set, Start picks speed once
 * between min and max.
 */
using UnityEngine;

namespace CalsaLio.Utils.Effects
{
  public class Rotation : MonoBehaviour
  {
    [SerializeField]
    [Header("Randomize speed")]
    private bool randomize;
    [SerializeField]
    private float min;
    [SerializeField]
    private float speed = 400f;
    [SerializeField]
    private float max = 400f;

    private void Start()
    {
      if (!randomize)
        return;
      speed = Random.Range(min, max);
    }

    private void Update() => GetComponent<Transform>().Rotate(Vector3.forward, -Time.unscaledDeltaTime * speed);
  }
}

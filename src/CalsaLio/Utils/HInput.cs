/*
 * Reads touch input only: pressed means any touch exists, down means the first touch began this
 * frame, and position is the first touch's, or zero with no touches.
 */
using UnityEngine;

namespace CalsaLio.Utils
{
  public static class HInput
  {
    public static bool IsInputPressed() => Input.touches.Length > 0;

    public static bool IsInputDown() => Input.touches.Length > 0 && Input.touches[0].phase == TouchPhase.Began;

    public static Vector2 GetInputPosition() => Input.touches.Length == 0 ? Vector2.zero : Input.touches[0].position;
  }
}

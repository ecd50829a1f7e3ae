/*
 * Gives the shorter of the two arc distances between two angles in degrees.
 */
using CalsaLio.Utils.Extensions;
using UnityEngine;

namespace VeldaVik.Common
{
    public static class AngleUtils
    {
        public static float GetDiff(float angle1, float angle2)
        {
            while (angle1 < 0f)
                angle1 += 360f;
            while (angle2 < 0f)
                angle2 += 360f;

            // For 350 and 10 the raw gap is 340, so the result is 360 - 340 = 20.
            return Mathf.Min(
                Mathf.Abs(angle1 - angle2),
                360 - Mathf.Abs(angle1 - angle2));
        }
    }
}

/*
 * Degree-based helpers for rotating 2D vectors and reading their direction.
 */
using UnityEngine;

namespace VeldaVik.Common.Extensions
{
    public static class Vector2Extension
    {
        public static Vector2 Rotate(this Vector2 vector, float degrees)
        {
            // Rotates about the Z axis; positive degrees turn counter-clockwise.
            return Quaternion.Euler(0, 0, degrees) * vector;
        }

        public static float GetAngle(this Vector2 vector)
        {
            var result = Mathf.Atan2(vector.y, vector.x) * Mathf.Rad2Deg;
            // Atan2 gives -180..180, so (0,-1) yields -90 and becomes 270; results lie in [0,
            // 360).
            if (result < 0)
            {
                result += 360;
            }

            return result;
        }
    }
}

/*
 * Serializable min/max pair with range checks, mapping, clamping and random sampling.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

namespace VeldaVik.Common
{
    [Serializable]
    public class FloatRange
    {
        public float Min;
        public float Max;

        public bool IsInRange(float value)
        {
            // Both bounds are inclusive.
            return value >= Min && value <= Max;
        }

        public float GetLerp(float value)
        {
            // This is the inverse of Lerp and is not clamped: with Min 10 and Max 20, 15 maps to
            // 0.5 and 25 to 1.5.
            return (value - Min) / (Max - Min);
        }
        
        /// <summary>
        /// Mathf.Lerp clamps its factor to 0..1, so the result stays between Min and Max.
        /// </summary>
        public float Lerp(float lerp) => Mathf.Lerp(Min, Max, lerp);

        public float Clamp(float value)
        {
            if (value < Min)
            {
                return Min;
            }

            if (value > Max)
            {
                return Max;
            }

            return value;
        }
        
        public float GetRandom() => Random.Range(Min, Max);

        /// <summary>
        /// Returns a new instance, so changing the copy leaves the original untouched.
        /// </summary>
        public FloatRange GetCopy()
        {
            return new FloatRange
            {
                Min = Min,
                Max = Max
            };
        }
    }
}

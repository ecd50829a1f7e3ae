/*
 * Tests whether an angle in degrees lies within a range that may wrap past 360.
 */
using System;

namespace VeldaVik.Common
{
    [Serializable]
    public class AngleRange
    {
        public AngleRange(float min, float max)
        {
            // Negative bounds get 360 added until they are non-negative, so -90 becomes 270;
            // values of 360 or more are kept as given.
            while (min < 0f)
                min += 360f;
            while (max < 0f)
                max += 360f;

            Min = min;
            Max = max;
        }

        public float Min { get; private set; }

        public float Max { get; private set; }

        public bool IsInRange(float value)
        {
            if (Min < Max)
            {
                return value >= Min && value <= Max;
            }

            // In the wrapping case, Min 300 and Max 60 accept 350 and 30 but not 100. The tested
            // value itself is not normalized.
            return value >= Min && value <= 360f
                   || value >= 0f && value <= Max;
        }
    }
}

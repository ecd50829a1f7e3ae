using VeldaVik.Common;
using VeldaVik.Game.FireAngles;

namespace VeldaVik.Game.FireForces
{
    /// <summary>
    /// The whole force at a perfect angle; off it, the force falls with the distance from the
    /// perfect angle, to nothing at 90 degrees away.
    /// </summary>
    public class FireForceCalculator : IFireForceCalculator
    {
        private readonly IFireAngle fireAngle;

        public FireForceCalculator(IFireAngle fireAngle)
        {
            this.fireAngle = fireAngle;
        }

        public float CalculateValue(float angle, float maxValue)
        {
            if (fireAngle.IsPerfect(angle))
            {
                return maxValue;
            }

            return maxValue * (1f - AngleUtils.GetDiff(angle, FireAngle.PerfectAngle) / 90f);
        }
    }
}

using UnityEngine;

namespace VeldaVik.Game.Earths
{
    /// <summary>
    /// Turns the earth under the ball over this step's time. Angle is the whole turn in
    /// degrees, the distance the ball has gone round it.
    /// </summary>
    public class EarthRotator : IEarthRotator
    {
        private const float DegreesPerUnit = 0.1f;

        private readonly EarthRotationData data;

        public EarthRotator(EarthRotationData data)
        {
            this.data = data;
        }

        public float Angle { get; private set; }

        public void Rotate(float ballVelocity)
        {
            Angle += ballVelocity * data.RotationValue * DegreesPerUnit * Time.deltaTime;
        }
    }
}

using System;

namespace VeldaVik.Game.Earths
{
    [Serializable]
    public class EarthRotationData
    {
        /// <summary>
        /// Set from the fire force power-up's value.
        /// </summary>
        public float RotationValue;
    }
}

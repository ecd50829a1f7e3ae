using System;

namespace VeldaVik.Game.Balls
{
    /// <summary>
    /// The current values of the three ball power-ups.
    /// </summary>
    [Serializable]
    public class BallPhysicsData
    {
        public float Force;
        public float Speed;
        public float Bounciness;
    }
}

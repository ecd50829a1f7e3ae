using System;

namespace VeldaVik.Game.PowerUps
{
    /// <summary>
    /// The levels of one power-up; level 0 is the start, its cost is never paid.
    /// </summary>
    [Serializable]
    public class PowerUpConfig
    {
        public PowerUpData[] Levels;
    }
}

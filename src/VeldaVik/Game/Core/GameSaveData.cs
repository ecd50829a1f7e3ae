using System;

namespace VeldaVik.Game.Core
{
    /// <summary>
    /// The power-up levels, kept through the framework's custom save.
    /// </summary>
    [Serializable]
    public class GameSaveData
    {
        public int FireForceLevel;
        public int BallSpeedLevel;
        public int BallBouncinessLevel;
        public int IdleCashLevel;
    }
}

using System;

namespace VeldaVik.Game.PowerUps
{
    [Serializable]
    public class PowerUpData
    {
        public enum CostTypeEnum
        {
            SoftCurrency,
            RewardedVideo,
        }

        public float Value;
        /// <summary>
        /// Soft currency; a RewardedVideo level costs this once ads are disabled.
        /// </summary>
        public int Cost;
        public CostTypeEnum CostType;
    }
}

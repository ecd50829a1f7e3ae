/*
 * Config asset holding one PowerUpConfig each for fire force, ball speed, ball bounciness and idle
 * cash, and it can be created from the asset menu.
 */
using System;
using CalsaLio.Config;
using VeldaVik.Game.PowerUps;
using UnityEngine;

namespace VeldaVik.Common.Framework
{
    [Serializable]
    [CreateAssetMenu(fileName = "Game Custom Config.asset", menuName = "Dorrania/Config/Game Custom Config")]
    public class GameCustomConfig : AbstractConfig
    {
        public PowerUpConfig FireForce;
        public PowerUpConfig BallSpeed;
        public PowerUpConfig BallBounciness;
        public PowerUpConfig IdleCash;
    }
}

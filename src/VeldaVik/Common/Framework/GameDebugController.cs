/*
 * Adds developer actions that change all four power-ups at once. Awake gathers the controllers
 * from the GameContext into an array. Start, which Unity runs after Awake, registers four named
 * actions with HApi's development menu. Each action loops over that array.
 */
using CalsaLio.API;
using VeldaVik.Game.Core;
using VeldaVik.Game.PowerUps;
using UnityEngine;

namespace VeldaVik.Common.Framework
{
    public class GameDebugController : MonoBehaviour
    {
        [SerializeField]
        private GameContext gameContext;

        private IPowerUpController[] powerUpControllers;
        
        private void Awake()
        {
            // The controllers are read only once here, so if gameContext later returns a different
            // controller, these actions keep using the old one.
            powerUpControllers = new[]
            {
                gameContext.FireForceController,
                gameContext.BallSpeedController,
                gameContext.BallBouncinessController,
                gameContext.IdleCashPowerUpController
            };
        }

        private void Start()
        {
            HApi.Development.AddCustomDevAction("Power Ups =0", ResetPowerUps);
            HApi.Development.AddCustomDevAction("Power Ups +1", IncreasePowerUps);
            // One press applies five free upgrades to each power-up.
            HApi.Development.AddCustomDevAction("Power Ups +5", SuperIncreasePowerUps);
            HApi.Development.AddCustomDevAction("Power Ups No Ads", DisableAdsInPowerUps);
        }

        private void DisableAdsInPowerUps()
        {
            foreach (var powerUpController in powerUpControllers)
            {
               powerUpController.DisableAds();
            }
        }

        private void ResetPowerUps()
        {
            foreach (var powerUpController in powerUpControllers)
            {
                // Each call goes to every controller in the array, in the order fire force, ball
                // speed, bounciness, idle cash.
                powerUpController.Reset();
            }
        }

        private void IncreasePowerUps()
        {
            foreach (var powerUpController in powerUpControllers)
            {
                powerUpController.FreeUpgrade(1);
            }
        }
        
        private void SuperIncreasePowerUps()
        {
            foreach (var powerUpController in powerUpControllers)
            {
                powerUpController.FreeUpgrade(5);
            }
        }
    }
}

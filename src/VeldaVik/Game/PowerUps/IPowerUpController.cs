/*
 * Power-up contract: data for the current and next level, upgrade checks and calls with an upgrade
 * callback, reset, free upgrades by int, a count of available upgrades, and the cost type.
 */
using UnityEngine.Events;

namespace VeldaVik.Game.PowerUps
{
    public interface IPowerUpController
    {
        UnityAction OnUpgraded { get; set; }
        PowerUpData CurrentData { get; }
        PowerUpData NextData { get; }
        int Level { get; }

        bool CanUpgrade();
        void Upgrade();
        void Reset();

        void DisableAds();
        void FreeUpgrade(int value);
        int CountAvailableUpgrades();
        PowerUpData.CostTypeEnum GetCostType();
    }
}

/*
 * Tracks one power-up's level in its config's table of levels. An upgrade is paid in soft currency
 * or by a rewarded video, as the next level's cost type says, and after DisableAds every level
 * counts as soft currency. The level is clamped into the table on construction and by FreeUpgrade,
 * and SetLevel raises OnUpgraded only when the level really changes, Reset included.
 */
using VeldaVik.Common.Framework;
using UnityEngine;
using UnityEngine.Events;

namespace VeldaVik.Game.PowerUps
{
    public class PowerUpController : IPowerUpController
    {
        private readonly PowerUpData[] levels;
        private readonly IFrameworkWrapper framework;
        /// <summary>
        /// Once set, it is never cleared in this class.
        /// </summary>
        private bool adsDisabled;

        public PowerUpController(PowerUpConfig config, int level, IFrameworkWrapper framework)
        {
            levels = config.Levels;
            this.framework = framework;
            // Example: with 5 levels, a saved level of 7 becomes 4 and a negative one becomes 0.
            Level = Mathf.Clamp(level, 0, LastLevel);
        }

        public UnityAction OnUpgraded { get; set; }
        public int Level { get; private set; }
        public PowerUpData CurrentData => levels[Level];

        /// <summary>
        /// At the last level there is no next one: the last level's data is returned and
        /// CanUpgrade is false.
        /// </summary>
        public PowerUpData NextData => levels[Mathf.Min(Level + 1, LastLevel)];

        private int LastLevel => levels.Length - 1;

        public bool CanUpgrade()
        {
            if (Level >= LastLevel)
            {
                return false;
            }

            return GetCostType() == PowerUpData.CostTypeEnum.SoftCurrency
                ? framework.SoftCurrency >= NextData.Cost
                : framework.IsRewardedVideoAvailable;
        }

        public void Upgrade()
        {
            if (!CanUpgrade())
            {
                return;
            }

            int from = Level;
            if (GetCostType() == PowerUpData.CostTypeEnum.SoftCurrency)
            {
                // The cost of the next level is taken before the level rises.
                framework.DecreaseSoftCurrency(NextData.Cost);
                SetLevel(from + 1);
                return;
            }

            // The video's result comes later; the level rises only if the video rewarded and the
            // level has not moved since the request, so a free upgrade made meanwhile is not
            // stacked on.
            framework.ShowRewardedVideo(rewarded =>
            {
                if (rewarded && Level == from)
                {
                    SetLevel(from + 1);
                }
            });
        }

        public void Reset() => SetLevel(0);

        public void DisableAds() => adsDisabled = true;

        /// <summary>
        /// Example: with 5 levels, FreeUpgrade(4) at level 3 gives 7, clamped to 4; a negative
        /// value lowers the level.
        /// </summary>
        public void FreeUpgrade(int value) => SetLevel(Mathf.Clamp(Level + value, 0, LastLevel));

        /// <summary>
        /// How many of the next levels, in order, the current soft currency pays for; counting
        /// stops at a rewarded-video level.
        /// </summary>
        public int CountAvailableUpgrades()
        {
            float currency = framework.SoftCurrency;
            int count = 0;
            for (int i = Level + 1; i <= LastLevel; i++)
            {
                // Example: with currency 100 and next costs 30, 50 and 40, the count is 2, since
                // after paying 80 the 40 no longer fits.
                if (GetCostType(levels[i]) != PowerUpData.CostTypeEnum.SoftCurrency || levels[i].Cost > currency)
                {
                    break;
                }

                currency -= levels[i].Cost;
                count++;
            }

            return count;
        }

        public PowerUpData.CostTypeEnum GetCostType() => GetCostType(NextData);

        /// <summary>
        /// After DisableAds, every level counts as soft currency whatever its config says.
        /// </summary>
        private PowerUpData.CostTypeEnum GetCostType(PowerUpData data) =>
            adsDisabled ? PowerUpData.CostTypeEnum.SoftCurrency : data.CostType;

        private void SetLevel(int level)
        {
            if (level != Level)
            {
                Level = level;
                OnUpgraded?.Invoke();
            }
        }
    }
}

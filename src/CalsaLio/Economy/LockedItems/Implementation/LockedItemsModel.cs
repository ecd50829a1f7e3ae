/*
 * Decides whether a customization item is locked by combining the bonuses model with the
 * LockedItemsConfig list, and passes add or remove requests on to that config.
 */
using System.Linq;
using CalsaLio.API;
using CalsaLio.Config;
using CalsaLio.Economy.Bonuses.Api;
using CalsaLio.Economy.LockedItems.Api;
using CalsaLio.Economy.LockedItems.Configs;
using UnityEngine;

namespace CalsaLio.Economy.LockedItems.Implementation
{
    public class LockedItemsModel : ILockedItemsModel
    {
        [Inject] private IBonusesModel bonusesModel;
        [Inject] private IConfigService configService;

        private LockedItemsConfig config;

        /// <summary>
        /// Fetched from the config service on first use and then cached; while the service returns
        /// null, each access asks it again.
        /// </summary>
        private LockedItemsConfig Config
        {
            get
            {
                if (config == null)
                {
                    config = configService.GetConfig<LockedItemsConfig>();
                }

                return config;
            }
        }

        public void UpdateLocked(CustomizationID id, bool shouldAdd)
        {
            Config.UpdateLocked(id, shouldAdd);
        }

        public bool IsItemLocked(CustomizationID id)
        {
            // An item counts as locked if either source lists it, so the config result is OR-ed
            // onto the bonuses answer.
            var locked = bonusesModel.IsItemInBonuses(id);
            if (Config != null)
            {
                locked |= Config.LockedItems.Any(p => p.customizationID.Equals(id));
            }

            return locked;
        }
    }
}

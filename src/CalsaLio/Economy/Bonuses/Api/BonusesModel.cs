/*
 * Answers bonus questions by comparing each configured item's secondsToClaim with the seconds
 * elapsed since the saved first-launch time. The config is fetched lazily and then cached. The
 * launch time is read from player prefs on first need, or set to now and saved there, and is then
 * kept in memory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CalsaLio.API;
using CalsaLio.Config;
using CalsaLio.Economy.Bonuses.RetentionBonus.Data;
using CalsaLio.Utils.PlayerPrefs;

namespace CalsaLio.Economy.Bonuses.Api
{
    /// <summary>
    /// Bonus items from BonusesConfig; each can be claimed its secondsToClaim after the first launch,
    /// whose time is saved the first time the model is asked.
    /// </summary>
    public class BonusesModel : IBonusesModel
    {
        private const string FIRST_LAUNCH_KEY = "bonuses_first_launch";

        [Inject] private IConfigService configService;

        private BonusesConfig config;
        /// <summary>
        /// -1 means the launch time has not been read yet; afterwards this holds Unix seconds.
        /// </summary>
        private long firstLaunch = -1;

        private List<ItemBonusData> Items
        {
            get
            {
                // BonusesConfig must exist in Resources: a null result leaves config null, and the
                // next line then dereferences it.
                if (config == null)
                {
                    config = configService.GetConfig<BonusesConfig>();
                }

                return config.Items;
            }
        }

        public bool IsItemInBonuses(CustomizationID id)
        {
            // True while the item still has time to wait. Example: with secondsToClaim 3600 and
            // 600 s elapsed the result is true; once 3600 s have passed it is false.
            return Items.Any(p => p.customizationID.Equals(id) && p.secondsToClaim > SecondsSinceFirstLaunch());
        }

        public int SecondsToNextBonus
        {
            get
            {
                var elapsed = SecondsSinceFirstLaunch();
                // Example: items at 600 and 3600 with 900 s elapsed give waits of -300 and 2700;
                // the negative one is dropped, so the result is 2700.
                var waits = Items.Select(p => p.secondsToClaim - elapsed).Where(s => s > 0).ToList();
                return waits.Count > 0 ? (int)waits.Min() : -1;
            }
        }

        private long SecondsSinceFirstLaunch()
        {
            var now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            // Prefs are read only while firstLaunch is negative. An absent or unparsable value
            // makes TryParse fail, so the launch is reset to now and saved.
            if (firstLaunch < 0 && !long.TryParse(HPlayerPrefs.GetString(FIRST_LAUNCH_KEY, string.Empty), out firstLaunch))
            {
                firstLaunch = now;
                HPlayerPrefs.SetString(FIRST_LAUNCH_KEY, now.ToString());
            }

            return now - firstLaunch;
        }
    }
}

/*
 * Keeps a serialized list of locked customization items, with at most one entry per
 * CustomizationID. UpdateLocked either adds an ID through TryAddItem or removes it.
 * IsLockedAndPreset checks membership. All three compare entries with the same Equals test.
 */
using System.Collections.Generic;
using System.Linq;
using CalsaLio.API;
using CalsaLio.Config;
using CalsaLio.Economy.Bonuses.RetentionBonus.Data;
using UnityEngine;

namespace CalsaLio.Economy.LockedItems.Configs
{
    [CreateAssetMenu(fileName = "LockedItemsConfig", menuName = "CalsaLio/Economy/LockedItemsConfig")]
    public class LockedItemsConfig : AbstractConfig
    {
        [SerializeField] private List<ItemBonusData> lockedItems;

        public List<ItemBonusData> LockedItems
        {
            get => lockedItems;
            private set => lockedItems = value;
        }

        public void UpdateLocked(CustomizationID id, bool shouldAdd)
        {
            if (shouldAdd)
            {
                if (LockedItems.Any(p => p.customizationID.Equals(id)) == false)
                {
                    // Both the check above and the one inside TryAddItem guard against duplicates;
                    // entries added this way get 0 seconds to claim.
                    TryAddItem(id.categoryID, id.itemID, 0);
                }
            }
            else if (LockedItems.Any(p => p.customizationID.Equals(id)))
            {
                // Removal assigns a new filtered list instead of editing in place, so every entry
                // equal to id is dropped.
                LockedItems = LockedItems.Where(p => !p.customizationID.Equals(id)).ToList();
            }
        }

        public bool IsLockedAndPreset(CustomizationID id)
        {
            return LockedItems.Any(p => p.customizationID.Equals(id));
        }

        private void TryAddItem(string categoryId, string itemId, int secondsToClaim)
        {
            var customizationId = new CustomizationID
            {
                categoryID = categoryId,
                itemID = itemId
            };

            if (LockedItems.Any(q => q.customizationID.Equals(customizationId)) == false)
            {
                LockedItems.Add(new ItemBonusData(customizationId, secondsToClaim));
            }
        }
    }
}

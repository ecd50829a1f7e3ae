using System;
using CalsaLio.API;

namespace CalsaLio.Economy.Bonuses.RetentionBonus.Data
{
    /// <summary>A customization item that can be claimed secondsToClaim seconds after the first launch.</summary>
    [Serializable]
    public class ItemBonusData
    {
        public CustomizationID customizationID;
        public int secondsToClaim;

        public ItemBonusData()
        {
        }

        public ItemBonusData(CustomizationID id, int seconds)
        {
            customizationID = id;
            secondsToClaim = seconds;
        }
    }
}

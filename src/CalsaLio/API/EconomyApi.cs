using CalsaLio.Utils.PlayerPrefs;
using UnityEngine.Events;

namespace CalsaLio.API
{
    /// <summary>Soft currency and active customization items, kept in the player prefs.</summary>
    public class EconomyApi
    {
        private const string ACTIVE_ITEM_KEY = "CalsaLio.Economy.activeItem.";

        private readonly IntPP softCurrency = new IntPP("CalsaLio.Economy.softCurrency");

        public event UnityAction<CustomizationID> OnCustomizationItemActivated;

        public int GetSoftCurrency() => softCurrency;

        public void AddSoftCurrency(int amount)
        {
            softCurrency.Value += amount;
        }

        /// <summary>The active item of the category, null when none was activated.</summary>
        public string GetActiveCustomizationItemID(string categoryID)
        {
            return HPlayerPrefs.GetString(ACTIVE_ITEM_KEY + categoryID, null);
        }

        public void ActivateCustomizationItem(CustomizationID id)
        {
            HPlayerPrefs.SetString(ACTIVE_ITEM_KEY + id.categoryID, id.itemID);
            OnCustomizationItemActivated?.Invoke(id);
        }
    }
}

/*
 * Contract for updating and querying the locked state of a customization item.
 */
using CalsaLio.API;

namespace CalsaLio.Economy.LockedItems.Api
{
    public interface ILockedItemsModel
    {
        void UpdateLocked(CustomizationID id, bool shouldAdd);
        bool IsItemLocked(CustomizationID id);
    }
}

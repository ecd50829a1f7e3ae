/*
 * Runs on a customization unlock: logs the ID injected from the signal and removes it from the
 * locked items through the model.
 */
using CalsaLio.API;
using CalsaLio.Economy.LockedItems.Api;
using CalsaLio.Strange;
using UnityEngine;

namespace CalsaLio.Economy.LockedItems.Implementation
{
    public class RemoveLockedItemCommand : HCommand
    {
        [Inject] private CustomizationID id;
        [Inject] private ILockedItemsModel lockedItemsModel;

        public override void Execute()
        {
            Debug.Log("customization id: " + id.itemID);
            lockedItemsModel.UpdateLocked(id, false);
        }
    }
}

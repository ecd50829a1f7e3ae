/*
 * Registers the locked-items model as one instance shared across contexts, and makes each
 * OnCustomizationUnlockedSignal run RemoveLockedItemCommand so that unlocking clears the locked
 * entry.
 */
using CalsaLio.Economy.Customization;
using CalsaLio.Economy.LockedItems.Api;
using CalsaLio.Economy.LockedItems.Implementation;
using CalsaLio.Strange;

namespace CalsaLio.Economy.LockedItems.ContextBinding
{
    public class BindLockedItemsCommand : HBindCommand
    {
        public override void Execute()
        {
            injectionBinder.Bind<ILockedItemsModel>()
                .To<LockedItemsModel>()
                .ToSingleton()
                .CrossContext();

            commandBinder.GetBinding<OnCustomizationUnlockedSignal>()
                .To<RemoveLockedItemCommand>();
        }
    }
}

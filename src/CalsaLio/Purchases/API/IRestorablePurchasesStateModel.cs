/*
 * Saves purchased product info and answers with a bool whether all restorables are applied.
 */
using CalsaLio.Purchases.Implementation;

namespace CalsaLio.Purchases.API
{
    public interface IRestorablePurchasesStateModel
    {
        void SavePurchase(ProductInfo productInfo);
        bool AreAllRestorablesApplied();
    }
}

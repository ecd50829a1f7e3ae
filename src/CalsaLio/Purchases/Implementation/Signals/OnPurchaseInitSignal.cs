/*
 * PurchasesModel dispatches it with the ProductInfo just before a store purchase starts.
 */
using CalsaLio.Strange;

namespace CalsaLio.Purchases.Implementation.Signals
{
    public class OnPurchaseInitSignal : HSignal<ProductInfo>
    {
    }
}

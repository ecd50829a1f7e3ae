/*
 * Signal carrying the ProductInfo of an unmatched validated purchase on Android.
 */
using CalsaLio.Strange;

namespace CalsaLio.Purchases.Implementation.Signals
{
    public class OnGPPurchaseRestoreSignal : HSignal<ProductInfo>
    {
    }
}

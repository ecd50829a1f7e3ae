/*
 * Signal carrying the ProductInfo of an unmatched validated purchase on iPhone.
 */
using CalsaLio.Strange;

namespace CalsaLio.Purchases.Implementation.Signals.IOS
{
    public class OnIOSRestoreCompleteSignal : HSignal<ProductInfo>
    {
    }
}

using CalsaLio.Strange;

namespace CalsaLio.Purchases.Implementation.Signals
{
    /**
     * Fired when end user canceled purchase of product
     */ 
    public class OnPurchaseCancelSignal : HSignal<ProductInfo>
    {
    }
}

using CalsaLio.Strange;

namespace CalsaLio.Purchases.Implementation.Signals
{
    /**
     * Fired when there was an error situation while purchasing a product
     */ 
    public class OnPurchaseFailureSignal : HSignal<ProductInfo, string>
    {
    }
}

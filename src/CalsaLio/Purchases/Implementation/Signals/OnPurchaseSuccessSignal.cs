using CalsaLio.Strange;

namespace CalsaLio.Purchases.Implementation.Signals
{
    /**
     * Fired when end user completes payment for the product.
     * It is expected that user is granted a certain goods after that.
     */ 
    public class OnPurchaseSuccessSignal : HSignal<ProductInfo>
    {
    }
}

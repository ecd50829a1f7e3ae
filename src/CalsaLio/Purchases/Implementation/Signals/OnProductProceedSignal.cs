using CalsaLio.Strange;

namespace CalsaLio.Purchases.Implementation.Signals
{
    /**
     * Fired when end user completed purchase process.
     */ 
    public class OnProductProceedSignal : HSignal<ProductInfo>
    {
    }
}

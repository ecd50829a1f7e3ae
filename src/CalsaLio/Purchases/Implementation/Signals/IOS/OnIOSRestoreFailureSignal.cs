using CalsaLio.Strange;

namespace CalsaLio.Purchases.Implementation.Signals.IOS
{
    /**
     * Fired when IOS restore purchase process has failed internally
     */ 
    public class OnIOSRestoreFailureSignal : HSignal
    {
    }
}

/*
 * Parameterless HSignal subclass; its listeners receive no arguments when it is dispatched.
 */
using CalsaLio.Strange;

namespace CalsaLio.Purchases.Implementation.Signals.IOS
{
    public class OnRestoreClickAfterRestoreSignal : HSignal
    {
    }
}

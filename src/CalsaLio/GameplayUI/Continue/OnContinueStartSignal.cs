/*
 * A signal type with no payload and no members of its own.
 */
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.Continue
{
    public class OnContinueStartSignal : HSignal
    {
    }
}

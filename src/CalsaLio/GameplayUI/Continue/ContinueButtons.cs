/*
 * Empty BottomMenuButton types used by the continue and skip mediators.
 */
using CalsaLio.GameplayUI.BottomMenu;

namespace CalsaLio.GameplayUI.Continue
{
    public class ContinueButton : BottomMenuButton
    {
    }

    public class SkipContinueButton : BottomMenuButton
    {
    }
}

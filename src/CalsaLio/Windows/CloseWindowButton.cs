/*
 * A button type with no members of its own; all behaviour comes from HButton.
 */
using CalsaLio.Strange;

namespace CalsaLio.Windows
{
    public class CloseWindowButton : HButton
    {
    }
}

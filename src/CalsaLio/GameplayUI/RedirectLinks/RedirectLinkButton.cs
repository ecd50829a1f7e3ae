/*
 * An HButton subtype that adds no members of its own.
 */
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.RedirectLinks
{
    public class RedirectLinkButton : HButton
    {
    }
}

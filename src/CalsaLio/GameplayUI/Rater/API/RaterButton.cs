/*
 * An HButton subtype that adds no members of its own.
 */
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.Rater.API
{
    public class RaterButton : HButton
    {
    }
}

/*
 * Three fade options for a window: none, fade, or full.
 */
namespace CalsaLio.Windows
{
    public enum WindowFadeMode
    {
        None,
        Fade,
        Full,
    }
}

/*
 * Empty HButton subclass; BindQuitWindowCommand binds its quit and sound mediators to it.
 */
namespace CalsaLio.Quit
{
    using Strange;

    public class CloseApplicationButton : HButton
    {
    }
}

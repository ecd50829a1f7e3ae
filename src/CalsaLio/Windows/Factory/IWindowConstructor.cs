/*
 * Sets up a window. T is contravariant, so a constructor for Window also serves any derived window
 * type.
 */
namespace CalsaLio.Windows.Factory
{
    public interface IWindowConstructor<in T> where T : Window
    {
        void Construct(T window);
    }
}

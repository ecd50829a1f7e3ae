/*
 * Generic contract that turns a value of type T into a string.
 */
namespace VeldaVik.Common.Formatting
{
    public interface IFormatter<T>
    {
        string Format(T value);
    }
}

/*
 * Supplies the current time as a long.
 */
namespace VeldaVik.Common.Times
{
    public interface ITimeProvider
    {
        long CurrentTime { get; }
    }
}

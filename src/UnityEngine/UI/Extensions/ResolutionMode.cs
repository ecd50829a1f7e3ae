/*
 * Resolution options with explicit values 0 to 2, which keep their ints stable if the members are
 * reordered.
 */
namespace UnityEngine.UI.Extensions
{
    public enum ResolutionMode
    {
        None = 0,
        PerSegment = 1,
        PerLine = 2
    }
}

/*
 * Chooses between two autocomplete search strategies: array sort or LINQ.
 */
namespace UnityEngine.UI.Extensions
{
    public enum AutoCompleteSearchType
    {
        ArraySort,
        Linq
    }
}

/*
 * Selectable item contract with settable selected and pre-selected flags, plus its transform.
 */
namespace UnityEngine.UI.Extensions
{
    public interface IBoxSelectable
    {
        bool selected { get; set; }
        bool preSelected { get; set; }

        Transform transform { get; }
    }
}

// Stand-in for Unity's UnityEngine.EventSystems pointer click interfaces and event data (no event system; the host
// calls OnPointerClick through PlayerLoop.Click).
namespace UnityEngine.EventSystems
{
    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public class PointerEventData
    {
    }
}

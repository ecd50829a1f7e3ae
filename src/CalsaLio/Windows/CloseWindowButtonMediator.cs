using CalsaLio.Strange;
using UnityEngine;

namespace CalsaLio.Windows
{
    /// <summary>
    /// Hides the window that holds the button (the nearest Window up the parents).
    /// </summary>
    public class CloseWindowButtonMediator : HButtonMediator<HButton>
    {
        [Inject] public IWindowModel windowModel;

        protected override void OnClick()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                var window = t.GetComponent<Window>();
                if (window != null)
                {
                    windowModel.Hide(window);
                    return;
                }
            }
        }
    }
}

/*
 * Window manager contract. It shows a window with an optional delay, hides the top window, a given
 * window (destroyed by default), or a window by type, and exposes the parent transform.
 */
using UnityEngine;

namespace CalsaLio.Windows
{
    public interface IWindowModel
    {
        void Init();
        Window GetTop();

        void Show(Window window, float delay = 0);
        void HideTopWindow();

        void Hide(Window window, bool destroy = true);
        void Hide<T>() where T : Window;
        void Hide();
        
        Transform WindowsParent { get; }
    }
}

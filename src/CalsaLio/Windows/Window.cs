using CalsaLio.API;
using UnityEngine;

namespace CalsaLio.Windows
{
    /// <summary>
    /// A window shown on the IWindowModel's stack. fadeMode, blockInput and hideOnFadeClick set
    /// the backdrop while it is the top window.
    /// </summary>
    public class Window : MonoBehaviour
    {
        public WindowFadeMode fadeMode;
        public bool blockInput;
        public bool hideOnFadeClick;

        private static IWindowModel Model => HApi.Get<IWindowModel>();

        public CanvasGroup CanvasGroup => GetComponent<CanvasGroup>();

        public void Show()
        {
            Model.Show(this);
        }

        public void Hide()
        {
            Model.Hide(this);
        }

        public void AnimateShow()
        {
            GetComponent<IWindowAnimation>()?.Show();
        }

        /// <summary>Starts the hide animation, if the window has one, and returns its length.</summary>
        public float AnimateHide()
        {
            var animation = GetComponent<IWindowAnimation>();
            return animation != null ? animation.Hide() : 0f;
        }
    }
}

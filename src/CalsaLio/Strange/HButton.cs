using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.Strange
{
    /// <summary>
    /// A button view. Show and Hide return the length of the animation they used (0 here: the
    /// base button does not animate).
    /// </summary>
    public class HButton : View
    {
        [SerializeField]
        private Button myButton;

        public float fadeAnimationTime;

        public Button MyButton => myButton != null ? myButton : myButton = GetComponent<Button>();

        public virtual float Show(float delay = 0f)
        {
            gameObject.SetActive(true);
            MyButton.interactable = true;
            return 0f;
        }

        public virtual float Hide(float delay = 0f, bool shouldAnimate = true)
        {
            MyButton.interactable = false;
            gameObject.SetActive(false);
            return 0f;
        }

        public void Hide(bool immediately)
        {
            Hide(0f, !immediately);
        }
    }
}

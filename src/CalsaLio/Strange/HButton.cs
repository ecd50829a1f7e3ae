using System.Collections;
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

        public Button MyButton
        {
            get => myButton != null ? myButton : myButton = GetComponent<Button>();
            set => myButton = value;
        }

        public virtual float Show(float delay = 0f)
        {
            StopAllCoroutines(); // a delayed Hide still pending
            gameObject.SetActive(true);
            MyButton.interactable = true;
            return 0f;
        }

        public virtual float Hide(float delay = 0f, bool shouldAnimate = true)
        {
            MyButton.interactable = false;
            if (delay > 0f && gameObject.activeInHierarchy)
                StartCoroutine(DeactivateDelayed(delay));
            else
                gameObject.SetActive(false);
            return 0f;
        }

        public void Hide(bool immediately)
        {
            Hide(0f, !immediately);
        }

        private IEnumerator DeactivateDelayed(float delay)
        {
            yield return new WaitForSecondsRealtime(delay);
            gameObject.SetActive(false);
        }
    }
}

using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace VeldaVik.View
{
    /// <summary>
    /// A dialog on an always active object that shows and hides its content; closeButton is
    /// optional.
    /// </summary>
    public abstract class Dialog : MonoBehaviour
    {
        [SerializeField] private GameObject content;
        [SerializeField] private Button closeButton;

        public event UnityAction OnShow;

        protected virtual void Awake()
        {
            content.SetActive(false);
            if (closeButton != null)
            {
                closeButton.onClick.AddListener(Hide);
            }
        }

        public void Show()
        {
            content.SetActive(true);
            OnShow?.Invoke();
        }

        public void Hide()
        {
            content.SetActive(false);
        }
    }
}

// Stand-in for TextMeshPro's TMPro.TextMeshProUGUI: a UI text graphic (text, color, enabled); nothing is drawn.
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    public class TextMeshProUGUI : Graphic
    {
        [SerializeField]
        private string m_text = string.Empty;

        public string text
        {
            get => m_text;
            set => m_text = value;
        }
    }
}

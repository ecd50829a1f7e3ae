/*
 * Fills an information popup's title, message and closing-button label; the button label defaults
 * to "Ok". The three Text references must be assigned in the Inspector.
 */
using CalsaLio.Windows;
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.Windows.Windows
{
    public class InfoWindow : Window
    {
        [SerializeField]
        private Text titleText;

        [SerializeField]
        private Text messageText;

        [SerializeField]
        private Text closingButtonText;
        
        public void InitWindow(string title, string text, string buttonText = "Ok")
        {
            titleText.text = title;
            messageText.text = text;
            closingButtonText.text = buttonText;
        }
    }
}

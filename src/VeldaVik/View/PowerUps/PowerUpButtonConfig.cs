/*
 * An editor-made asset describing one power-up button: its type, its active, inactive and
 * background colours, and its name, description and level texts.
 */
using UnityEngine;

namespace VeldaVik.View.PowerUps
{
    [CreateAssetMenu(menuName = "Dorrania/View/PowerUps/Power Up Button Config")]
    public class PowerUpButtonConfig : ScriptableObject
    {
        public PowerUpButtonTypeEnum Type;
        public Color ActiveColor;
        public Color InactiveColor;
        public Color BackgroundColor;
        public string NameText;
        public string DescriptionText;
        /// <summary>
        /// string.Format pattern; {0} is the level shown from 1.
        /// </summary>
        public string LevelTextFormat;
    }
}

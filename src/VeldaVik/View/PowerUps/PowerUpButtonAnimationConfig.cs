/*
 * An editor-made asset holding three numbers for a power-up button's animation: Duration, Delay
 * and HiddenX.
 */
using UnityEngine;

namespace VeldaVik.View.PowerUps
{
    [CreateAssetMenu(menuName = "Dorrania/View/PowerUps/Power Up Button Animation Config")]
    public class PowerUpButtonAnimationConfig : ScriptableObject
    {
        public float Duration;
        public float Delay;
        public float HiddenX;
    }
}

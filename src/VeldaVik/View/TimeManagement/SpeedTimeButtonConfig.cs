/*
 * Ball velocity magnitude the speed-up button waits for before it appears.
 */
using UnityEngine;

namespace VeldaVik.View.TimeManagement
{
    [CreateAssetMenu(menuName = "Dorrania/View/Time/SpeedTime Button Config")]
    public class SpeedTimeButtonConfig : ScriptableObject
    {
        public float minVelocity = 10f;
    }
}

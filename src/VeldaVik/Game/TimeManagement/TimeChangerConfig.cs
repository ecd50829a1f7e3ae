/*
 * A shared asset that raises the global time scale one step at a time up to a cap and can put it
 * back to 1. Each change is written to Unity's Time.timeScale, and listeners are told whether time
 * now runs fast.
 */
using UnityEngine;
using UnityEngine.Events;

namespace VeldaVik.Game.TimeManagement
{
    [CreateAssetMenu(menuName = "Dorrania/Game/Time/Time Changer Config")]
    public class TimeChangerConfig : ScriptableObject
    {
        public float speedUpStep = 1f;
        public float maxSpeedUpTimeScale = 3f;

        /// <summary>
        /// True while the time runs faster than normal.
        /// </summary>
        public event UnityAction<bool> OnSpeedTriggered;

        public float TimeScale { get; private set; } = 1f;

        public void IncreaseTimeScale()
        {
            // With the defaults (step 1, cap 3), calls give 2, then 3, then stay at 3.
            TimeScale = Mathf.Min(TimeScale + speedUpStep, maxSpeedUpTimeScale);
            Time.timeScale = TimeScale;
            OnSpeedTriggered?.Invoke(TimeScale > 1f);
        }

        public void ResetTimeScale()
        {
            TimeScale = 1f;
            Time.timeScale = TimeScale;
            OnSpeedTriggered?.Invoke(false);
        }
    }
}

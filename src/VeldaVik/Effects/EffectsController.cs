/*
 * Shows a rewind effect object while the time config signals a speed-up and hides it otherwise,
 * only when useRewindEffect is set.
 */
using CalsaLio.API;
using CalsaLio.Config;
using VeldaVik.Game.TimeManagement;
using UnityEngine;

namespace VeldaVik.Effects
{
    public class EffectsController : MonoBehaviour
    {
        [SerializeField]
        private TimeChangerConfig timeConfig;

        [SerializeField]
        private GameObject rewindEffect;
        
        [SerializeField]
        private bool useRewindEffect;

        private void OnEnable()
        {
            // The same flag guards both subscribe and unsubscribe, so it must stay unchanged while
            // the component is enabled for the two to match.
            if (useRewindEffect)
                timeConfig.OnSpeedTriggered += HandleSpeedTrigger;
        }

        private void OnDisable()
        {
            if (useRewindEffect)
                timeConfig.OnSpeedTriggered -= HandleSpeedTrigger;
        }

        private void HandleSpeedTrigger(bool isSpeedUp)
        {
            rewindEffect.SetActive(isSpeedUp);
        }
    }
}

/*
 * Offers a button that raises the time scale held by timeConfig step by step. The button stays
 * hidden until the ball moves faster than the configured minimum. It hides again once the scale
 * reaches maxSpeedUpTimeScale, and clicks while paused are ignored.
 */
using System.Linq;
using VeldaVik.Game.Core;
using VeldaVik.Game.TimeManagement;
using VeldaVik.View.Balls;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace VeldaVik.View.TimeManagement
{
    public class SpeedTimeMediator : MonoBehaviour
    {
        [SerializeField] private TimeChangerConfig timeConfig;
        [SerializeField] private BallAngleController ballAngleController;
        [SerializeField] private SpeedTimeButtonConfig config;
        [SerializeField] private Button button;
        [SerializeField] private GameContext gameContext;
        [SerializeField] private TextMeshProUGUI multiplierText;

        public void HandleClick()
        {
            if (gameContext.GameStateController.State != GameStateEnum.Paused)
            {
                timeConfig.IncreaseTimeScale();
                UpdateTimeScaleText();
                // The comparison is strict, so the button hides as soon as the scale equals the
                // cap.
                button.gameObject.SetActive(timeConfig.TimeScale < timeConfig.maxSpeedUpTimeScale);
            }
        }

        private void UpdateTimeScaleText()
        {
            // A time scale of 2 reads as x2.
            multiplierText.text = $"x{timeConfig.TimeScale}";
        }

        private void OnEnable()
        {
            if (button == null)
            {
                // With no button assigned, takes the first Button among the children, inactive
                // ones included, that is not on this object itself.
                button = GetComponentsInChildren<Button>(true).FirstOrDefault(b => b.gameObject != gameObject);
            }

            button.onClick.AddListener(HandleClick);
            button.gameObject.SetActive(false);
            UpdateTimeScaleText();
        }

        private void OnDisable()
        {
            button.onClick.RemoveListener(HandleClick);
        }

        private void Update()
        {
            // Only reveals the button; once shown, it is hidden again only by HandleClick or
            // OnEnable.
            if (!button.gameObject.activeInHierarchy)
            {
                button.gameObject.SetActive((ballAngleController.Velocity.magnitude > config.minVelocity) &&
                                            timeConfig.TimeScale < timeConfig.maxSpeedUpTimeScale);
            }
        }
    }
}

/*
 * One tab of the power-up panel. Clicking it hands its Config to the panel's ChangeTab, and the
 * panel in turn calls SetSelected and SetUpgradesCount to colour it and badge it with the number
 * of available upgrades. When the game enters Playing, the tab slides horizontally to a hidden
 * anchor position.
 */
using DG.Tweening;
using VeldaVik.Game.Core;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace VeldaVik.View.PowerUps
{
    public class PowerUpTabButton : MonoBehaviour
    {
        [Header("Settings")]
        public PowerUpButtonConfig Config;
        [SerializeField] private PowerUpButtonAnimationConfig animationConfig;
        [SerializeField] private Button button;
        [SerializeField] private Image buttonsBackground;
        [SerializeField] private PowerUpPanel powerUpPanel;
        [SerializeField] private TextMeshProUGUI availableUpgradesCount;
        
        [Header("Context")]
        [SerializeField] protected GameContext gameContext;
        private IGameStateController gameStateController;

        private void Awake()
        {
            gameStateController = gameContext.GameStateController;
        }

        private void OnEnable()
        {
            gameStateController.OnStateChanged += HandleGameStateChanged;
            button.onClick.AddListener(HandleButtonClicked);
        }

        private void OnDisable()
        {
            if (gameStateController != null)
            {
                gameStateController.OnStateChanged -= HandleGameStateChanged;
            }
            
            button.onClick.RemoveAllListeners();
        }

        private void HandleButtonClicked()
        {
            powerUpPanel.ChangeTab(Config);
        }

        private void HandleGameStateChanged(GameStateEnum state)
        {
            if (state == GameStateEnum.Playing)
            {
                Hide();
            }
        }

        private void Hide()
        {
            // The cast assumes the tab sits in UI layout, where its transform is a RectTransform.
            var rectTransform = (RectTransform) transform;

            rectTransform.DOAnchorPosX(animationConfig.HiddenX, animationConfig.Duration).SetDelay(animationConfig.Delay);
        }

        public void SetSelected(bool selected)
        {
            buttonsBackground.color = selected ? Config.ActiveColor : Config.InactiveColor;
        }

        public void SetUpgradesCount(int count)
        {
            // A count of 0 hides the badge's parent object, so the badge frame disappears along
            // with the number; the text is still updated.
            availableUpgradesCount.transform.parent.gameObject.SetActive(count != 0);
            availableUpgradesCount.text = count.ToString();
        }
    }
}

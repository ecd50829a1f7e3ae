/*
 * Shows the details and purchase button of one power-up chosen from four tabs, and forwards
 * purchases to that power-up's controller. ChangeTab sets currentTab, and
 * GetCurrentPowerUpController maps its Type to one of the four controllers held by gameContext.
 * UpdateAppearance then repaints tab highlights, colours, texts and the purchase button from that
 * pair. A full repaint happens on a tab change and whenever any of the four controllers raises
 * OnUpgraded, while Update refreshes only the purchase button each frame. When the game enters
 * Playing, the panel collapses vertically.
 */
using DG.Tweening;
using VeldaVik.Common.Formatting;
using VeldaVik.Game.Core;
using VeldaVik.Game.PowerUps;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace VeldaVik.View.PowerUps
{
    public class PowerUpPanel : MonoBehaviour
    {
        [Header("Images")]
        [SerializeField] private Image background;
        [SerializeField] private Image[] borders;

        [Header("Texts")]
        [SerializeField] private TextMeshProUGUI title;
        [SerializeField] private TextMeshProUGUI level;
        [SerializeField] private TextMeshProUGUI description;

        [Header("Purchase buttons")]
        [SerializeField] private Button softCurrencyButton;
        [SerializeField] private TextMeshProUGUI softCurrencyCostText;
        [SerializeField] private Button rewardedVideoButton;
        [SerializeField] private TextMeshProUGUI rewardedVideoCostText;

        [Header("Tabs")]
        [SerializeField] private PowerUpTabButton[] tabs;

        [Header("Context")]
        [SerializeField] private PowerUpButtonAnimationConfig animationConfig;
        [Header("Context")]
        [SerializeField] private GameContext gameContext;

        /// <summary>
        /// Selected tab, first set by Start and read by every repaint.
        /// </summary>
        private PowerUpButtonConfig currentTab;
        private IGameStateController gameStateController;
        private IFormatter<float> priceFormatter;

        /// <summary>
        /// Services are cached here so that OnEnable, which Unity calls right after Awake, can
        /// subscribe to the state controller.
        /// </summary>
        private void Awake()
        {
            gameStateController = gameContext.GameStateController;
            priceFormatter = gameContext.ShorteningFormatter;
        }
        
        private void Start()
        {
            // Opening the first tab also performs the first full repaint.
            ChangeTab(tabs[0].Config);
        }
        
        private void Update()
        {
            // Refreshes cost and interactable state every frame, so they follow changes that raise
            // no OnUpgraded event.
            UpdatePurchaseButton(GetCurrentPowerUpController());
        }
        
        private void OnEnable()
        {
            gameContext.FireForceController.OnUpgraded += HandlePowerUpUpgraded;
            gameContext.BallSpeedController.OnUpgraded += HandlePowerUpUpgraded;
            gameContext.BallBouncinessController.OnUpgraded += HandlePowerUpUpgraded;
            gameContext.IdleCashPowerUpController.OnUpgraded += HandlePowerUpUpgraded;
            gameStateController.OnStateChanged += HandleGameStateChanged;
            
            // Both buttons lead to the same upgrade, and only one of them is visible at a time.
            softCurrencyButton.onClick.AddListener(UpgradeCurrentPowerUp);
            rewardedVideoButton.onClick.AddListener(UpgradeCurrentPowerUp);
        }
        
        private void OnDisable()
        {
            if (gameContext != null)
            {
                gameContext.FireForceController.OnUpgraded -= HandlePowerUpUpgraded;
                gameContext.BallSpeedController.OnUpgraded -= HandlePowerUpUpgraded;
                gameContext.BallBouncinessController.OnUpgraded -= HandlePowerUpUpgraded;
                gameContext.IdleCashPowerUpController.OnUpgraded -= HandlePowerUpUpgraded;
                gameStateController.OnStateChanged -= HandleGameStateChanged;
            }
            
            // Removes every runtime listener on the two buttons, not only the ones added in
            // OnEnable.
            softCurrencyButton.onClick.RemoveAllListeners();
            rewardedVideoButton.onClick.RemoveAllListeners();
        }
        
        private void HandlePowerUpUpgraded()
        {
            UpdateAppearance();
        }

        public void ChangeTab(PowerUpButtonConfig tab)
        {
            currentTab = tab;

            UpdateAppearance();
        }
        
        private void UpdateAppearance()
        {
            // The controller is fetched once and shared between texts and purchase button, so both
            // describe the same power-up.
            IPowerUpController powerUpController = GetCurrentPowerUpController();
            
            UpdateTabs();
            UpdateColors();
            UpdateTexts(powerUpController);
            UpdatePurchaseButton(powerUpController);
        }
        
        private void UpdateTabs()
        {
            foreach (PowerUpTabButton tab in tabs)
            {
                // Matching by Type rather than by reference lets any config of the same type
                // select the tab.
                tab.SetSelected(tab.Config.Type == currentTab.Type);
            }
            
            tabs[0].SetUpgradesCount(gameContext.FireForceController.CountAvailableUpgrades());
            tabs[1].SetUpgradesCount(gameContext.BallSpeedController.CountAvailableUpgrades());
            tabs[2].SetUpgradesCount(gameContext.BallBouncinessController.CountAvailableUpgrades());
            tabs[3].SetUpgradesCount(gameContext.IdleCashPowerUpController.CountAvailableUpgrades());
        }
        
        private void UpdateColors()
        {
            level.color = currentTab.ActiveColor;
            description.color = currentTab.ActiveColor;
            background.color = currentTab.BackgroundColor;
            
            foreach (Image border in borders)
            {
                border.color = currentTab.ActiveColor;
            }
        }
        
        private void UpdateTexts(IPowerUpController powerUpController)
        {
            title.text = currentTab.NameText;
            description.text = currentTab.DescriptionText;
            // Controller levels start at 0 while the display starts at 1: Level 0 fills the
            // format's placeholder with 1, and Level 4 with 5.
            level.text = string.Format(currentTab.LevelTextFormat, powerUpController.Level + 1);
        }
        
        private void UpdatePurchaseButton(IPowerUpController powerUpController)
        {
            // Any cost type other than SoftCurrency falls to the rewarded video button.
            bool isSoftCurrency = powerUpController.GetCostType() == PowerUpData.CostTypeEnum.SoftCurrency;
            
            softCurrencyButton.gameObject.SetActive(isSoftCurrency);
            rewardedVideoButton.gameObject.SetActive(!isSoftCurrency);

            if (isSoftCurrency)
            {
                softCurrencyButton.interactable = powerUpController.CanUpgrade();
                // Shows the cost of the next level from NextData, not the current one, shortened
                // by the context's formatter.
                softCurrencyCostText.text = priceFormatter.Format(powerUpController.NextData.Cost);
            }
            else
            {
                rewardedVideoButton.interactable = powerUpController.CanUpgrade();
                rewardedVideoCostText.text = priceFormatter.Format(powerUpController.NextData.Cost);
            }
        }
        
        private IPowerUpController GetCurrentPowerUpController()
        {
            switch (currentTab.Type)
            {
                case PowerUpButtonTypeEnum.FireForce:
                    return gameContext.FireForceController;
                case PowerUpButtonTypeEnum.BallSpeed:
                    return gameContext.BallSpeedController;
                case PowerUpButtonTypeEnum.BallBounciness:
                    return gameContext.BallBouncinessController;
                case PowerUpButtonTypeEnum.IdleCash:
                    return gameContext.IdleCashPowerUpController;
                // Callers dereference the result, so each Type a tab config uses needs a case
                // here.
                default:
                    return null;
            }
        }
        
        private void UpgradeCurrentPowerUp()
        {
            IPowerUpController powerUpController = GetCurrentPowerUpController();
            
            // Checks again at click time, since the interactable flag was set on an earlier frame.
            if (powerUpController.CanUpgrade())
            {
                powerUpController.Upgrade();
            }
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
            // Shrinks the Y scale to 0 after the configured delay; this class does not scale it
            // back.
            transform.DOScaleY(0, animationConfig.Duration).SetDelay(animationConfig.Delay);
        }
    }
}

using VeldaVik.Game.Core;
using VeldaVik.Game.IdleCash;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace VeldaVik.View.IdleCash
{
    /// <summary>
    /// At start, shows the idle cash earned since the last collection; the first start only
    /// activates the idle cash clock.
    /// </summary>
    public class IdleCashDialog : Dialog
    {
        [SerializeField] private GameContext gameContext;
        [SerializeField] private TextMeshProUGUI cashText;
        [SerializeField] private Button collectButton;

        private IIdleCashController idleCashController;
        private long shownTime;

        protected override void Awake()
        {
            base.Awake();
            idleCashController = gameContext.IdleCashController;
            collectButton.onClick.AddListener(Collect);
        }

        private void Start()
        {
            if (!idleCashController.IsActive())
            {
                idleCashController.Activate();
                return;
            }

            // Collecting uses the same time, so the cash added is the cash shown.
            shownTime = idleCashController.GetCurrentTime();
            int cash = idleCashController.GetCashSinceLastUpdate(shownTime);
            if (cash > 0)
            {
                cashText.text = gameContext.ShorteningFormatter.Format(cash);
                Show();
            }
        }

        private void Collect()
        {
            idleCashController.CollectCash(shownTime);
            Hide();
        }
    }
}

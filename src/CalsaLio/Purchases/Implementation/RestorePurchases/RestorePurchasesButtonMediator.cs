/*
 * Shows a restore-purchases button only when ApplicationUtil.Platform is iPhone and hides it
 * everywhere else. A click is ignored when every restorable product is already saved; otherwise it
 * shows the blocking loader with the RemoveAdsConfig timeout and calls RestorePurchases. The
 * loader is hidden again when a Google Play restore, an iOS restore completion or an iOS restore
 * failure is signalled.
 */
using JetBrains.Annotations;
using UnityEngine;

using CalsaLio.AsyncLoader;
using CalsaLio.Config;
using CalsaLio.Purchases.API;
using CalsaLio.Purchases.Implementation.Signals;
using CalsaLio.Purchases.Implementation.Signals.IOS;
using CalsaLio.Utils;
using CalsaLio.Strange;

namespace CalsaLio.Purchases.Implementation.RestorePurchases
{
    public class RestorePurchasesButtonMediator : HButtonMediator<RestorePurchasesButton>
    {
        [Inject]
        private IPurchasesModel purchasesModel;
        [Inject]
        private IAsyncLoaderModel asyncLoader;
        [Inject]
        private IRestorablePurchasesStateModel restorablePurchasesStateModel;

        [Inject]
        private IConfigService configService;

        [Inject]
        private OnGPPurchaseRestoreSignal onGPPurchaseRestore;
        [Inject]
        private OnIOSRestoreCompleteSignal onIOSRestoreComplete;
        [Inject]
        private OnIOSRestoreFailureSignal onIOSRestoreFailure;

        public override void OnRegister()
        {
            base.OnRegister();

            onGPPurchaseRestore.AddListener(OnGPPurchaseRestored);
            onIOSRestoreComplete.AddListener(OnIOSRestoreCompleted);
            onIOSRestoreFailure.AddListener(OnIOSRestoreFailed);

            TryShow();
        }

        protected override void OnClick()
        {
            // AreAllRestorablesApplied also returns true when the config holds no restorable
            // products, and in that case the click does nothing.
            if (!restorablePurchasesStateModel.AreAllRestorablesApplied())
            {
                var removeAdsConfig = configService.GetConfig<RemoveAdsConfig>();

                asyncLoader.TryShow(removeAdsConfig.BlockingAnimationTimeout);
                purchasesModel.RestorePurchases();
            }
        }

        private void TryShow()
        {
            if (ApplicationUtil.Platform == RuntimePlatform.IPhonePlayer) 
            {
                View.Show(0f);
            } 
            else 
            {
                View.Hide(immediately: false);
            }
        }

        private void OnIOSRestoreFailed()
        {
            asyncLoader.TryHide();
        }

        private void OnIOSRestoreCompleted(ProductInfo productInfo)
        {
            asyncLoader.TryHide();
        }

        private void OnGPPurchaseRestored(ProductInfo productInfo)
        {
            asyncLoader.TryHide();
        }

        public override void OnRemove()
        {
            // Listeners are removed before base.OnRemove, mirroring OnRegister, where they are
            // added after base.OnRegister.
            onGPPurchaseRestore.RemoveListener(OnGPPurchaseRestored);
            onIOSRestoreComplete.RemoveListener(OnIOSRestoreCompleted);
            onIOSRestoreFailure.RemoveListener(OnIOSRestoreFailed);
            base.OnRemove();
        }
    }
}

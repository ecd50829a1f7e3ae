/*
 * Drives a remove-ads button. On registration it shows the view only when RemoveAdsConfig enables
 * the button, ads are currently enabled, and the store reports the RemoveAds product purchasable.
 * A click shows the blocking loader with the config's timeout and asks IPurchasesModel to buy
 * RemoveAds. Product-proceed signals for that product hide both the button and the loader, while
 * failure and cancel signals for it only hide the loader. The generic base lets other HButton
 * views reuse this behaviour through their own subclass.
 */
using JetBrains.Annotations;
using UnityEngine;

using CalsaLio.AsyncLoader;
using CalsaLio.Config;
using CalsaLio.Purchases.API;
using CalsaLio.Purchases.Implementation.Signals;
using CalsaLio.Ads.API.Models;
using CalsaLio.Strange;

namespace CalsaLio.Purchases.Implementation.RemoveAds
{
    public class RemoveAdsButtonMediator : RemoveAdsButtonMediatorBase<RemoveAdsButton>
    {
    }

    public abstract class RemoveAdsButtonMediatorBase<T> : HButtonMediator<T>
        where T : HButton
    {
        [Inject]
        protected IPurchasesModel purchasesModel;
        [Inject]
        protected IAdsEnabledModel adsModel;
        [Inject]
        protected IConfigService config;

        [Inject]
        protected OnProductProceedSignal onProductProceed;
        [Inject]
        protected OnPurchaseFailureSignal onPurchaseFailure;
        [Inject]
        protected OnPurchaseCancelSignal onPurchaseCancel;

        [Inject]
        protected IAsyncLoaderModel asyncLoader;

        private RemoveAdsConfig removeAdsConfigCache;
        /// <summary>
        /// Fetched on first access and cached; a null result is not cached, so the lookup repeats
        /// on the next access.
        /// </summary>
        private RemoveAdsConfig removeAdsConfig
        {
            get
            {
                if (removeAdsConfigCache == null)
                    removeAdsConfigCache = config.GetConfig<RemoveAdsConfig>();

                return removeAdsConfigCache;
            }
        }

        public override void OnRegister()
        {
            base.OnRegister();

            ShowConditionally();

            // Listeners are added here and removed in OnRemove with the same method groups, so
            // each registration pairs with one removal.
            onProductProceed.AddListener(OnProductProcceded);
            onPurchaseFailure.AddListener(OnPurchaseFailed);
            onPurchaseCancel.AddListener(OnPurchaseCanceled);
        }

        public override void OnRemove()
        {
            base.OnRemove();

            onProductProceed.RemoveListener(OnProductProcceded);
            onPurchaseFailure.RemoveListener(OnPurchaseFailed);
            onPurchaseCancel.RemoveListener(OnPurchaseCanceled);
        }

        protected override void OnClick()
        {
            asyncLoader.TryShow(removeAdsConfig.BlockingAnimationTimeout);
            purchasesModel.BuyProduct(ProductIdType.RemoveAds);
        }

        protected bool ShouldShow()
        {
            return removeAdsConfig.IsButtonEnabled &&
                adsModel.AreAdsEnabled &&
                purchasesModel.IsProductAvailable(ProductIdType.RemoveAds);
        }

        /// <summary>
        /// Runs only from OnRegister, so later changes to ad state or product availability don't
        /// update visibility through this path.
        /// </summary>
        private void ShowConditionally()
        {
            if (ShouldShow())
                Show();
            else
                Hide();
        }

        private void OnProductProcceded(ProductInfo productInfo)
        {
            TryHideOnPurchase(productInfo);
            TryHideAsyncLoader(productInfo);
        }

        private void TryHideOnPurchase(ProductInfo productInfo)
        {
            if (IsRemoveAdsProduct(productInfo))
            {
                Hide();
            }
        }

        private void OnPurchaseFailed(ProductInfo productInfo, string message)
        {
            TryHideAsyncLoader(productInfo);
        }

        private void OnPurchaseCanceled(ProductInfo productInfo)
        {
            TryHideAsyncLoader(productInfo);
        }

        private void TryHideAsyncLoader(ProductInfo productInfo)
        {
            if (IsRemoveAdsProduct(productInfo))
            {
                asyncLoader.TryHide();
            }
        }

        private bool IsRemoveAdsProduct(ProductInfo productInfo)
        {
            // Signals for other products, or signals carrying a null ProductInfo, are ignored.
            return productInfo != null && productInfo.idType.Equals(ProductIdType.RemoveAds);
        }

        /// <summary>
        /// Overrides the base hide so that it passes immediately: false to the view.
        /// </summary>
        protected override void Hide()
        {
            View.Hide(immediately: false);
        }
    }
}

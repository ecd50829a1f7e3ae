using CalsaLio.Ads.API.Models;
using CalsaLio.Purchases.API;
using CalsaLio.Purchases.Implementation.Signals;
using CalsaLio.Strange;

namespace CalsaLio.Purchases.Implementation
{
    /// <summary>
    /// Runs on a purchase or a restore: grants the product, saves a restorable one, reports it proceeded.
    /// </summary>
    public class ApplyProductCommand : HCommand
    {
        [Inject]
        public ProductInfo productInfo;
        [Inject]
        public IAdsEnabledModel adsEnabledModel;
        [Inject]
        public IRestorablePurchasesStateModel restorablePurchasesState;
        [Inject]
        public OnProductProceedSignal onProductProceed;

        public override void Execute()
        {
            if (productInfo.idType == ProductIdType.RemoveAds)
                adsEnabledModel.AreAdsEnabled = false;

            if (productInfo.IsRestorable())
                restorablePurchasesState.SavePurchase(productInfo);

            onProductProceed.Dispatch(productInfo);
        }
    }
}

/*
 * Records the ids of restorable products and answers whether all of them are recorded.
 * SavePurchase adds a product's platform ShopId to a comma-separated string array kept under a
 * fixed key, skipping duplicates. AreAllRestorablesApplied compares that list with the
 * NonConsumable and Subscription products in ProductsConfig. No config, no products or no
 * restorables counts as all applied, no saved value counts as not applied, and otherwise every
 * restorable ShopId must appear in the list.
 */
using System;
using System.Linq;

using JetBrains.Annotations;
using UnityEngine;

using CalsaLio.Config;
using CalsaLio.Purchases.API;
using CalsaLio.Purchases.Implementation.Configs;
using CalsaLio.Utils.PlayerPrefs;

namespace CalsaLio.Purchases.Implementation.Models
{
    [UsedImplicitly]
    public class RestorablePurchasesStateModel : IRestorablePurchasesStateModel
    {
        private const string SAVED_PURCHASES_IDS_KEY = "CalsaLio.Purchases.savedPurchasesIds";

        [Inject]
        private IConfigService config;

        private readonly StringArrayPP savedPurchasesIds = new StringArrayPP(SAVED_PURCHASES_IDS_KEY, ',');

        #region IRestorablePurchasesStateModel

        public void SavePurchase(ProductInfo productInfo)
        {
            // ShopId depends on the platform, so ids saved on one platform match only that
            // platform's product ids.
            savedPurchasesIds.AddUnique(productInfo.ShopId);
        }

        public bool AreAllRestorablesApplied()
        {
            var productsConfig = config.GetConfig<ProductsConfig>();
            if (productsConfig == null)
                return true;

            var products = productsConfig.products;
            if (products == null || products.Count == 0)
                return true;

            var restorables = products.FindAll(product => product.IsRestorable());
            if (restorables.Count == 0)
                return true;

            if (savedPurchasesIds.Value == null)
                return false;

            var savedIds = savedPurchasesIds.Value.ToList();
            var areAllSaved = restorables.All(product => savedIds.Contains(product.ShopId));
            return areAllSaved;
        }

        #endregion
    }
}

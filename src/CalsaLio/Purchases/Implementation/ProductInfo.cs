/*
 * Serializable description of one store product: its IAP type, its enum id, per-store prices in
 * cents and per-store product ids. ShopId picks the Apple id on iPhone and the Google id on
 * Android. When the chosen id is empty, it falls back to the generic productId and then to the
 * enum name. PriceCents picks the price the same way and is 0 on any other platform, and
 * IsRestorable marks NonConsumable and Subscription products.
 */
using System;
using CalsaLio.Purchases.API;
using CalsaLio.Utils;
using UnityEngine;

namespace CalsaLio.Purchases.Implementation
{
    [Serializable]
    public class ProductInfo
    {
        public IAPProductType type;
        public ProductIdType idType;

        [SerializeField] private int gpPriceCents;
        [SerializeField] private int applePriceCents;
        
        [SerializeField] private string productId;
        [SerializeField] private string appleProductId;
        [SerializeField] private string googleProductId;

        #region Public

        public string ShopId 
        {
            get 
            {
                var id = string.Empty;
                switch (ApplicationUtil.Platform) 
                {
                    case RuntimePlatform.IPhonePlayer:
                        id = appleProductId;
                    break;
                    case RuntimePlatform.Android:
                        id = googleProductId;
                    break;
                }

                // Example: on Android with googleProductId and productId both empty and idType
                // RemoveAds, ShopId is "RemoveAds".
                if (string.IsNullOrEmpty(id))
                    return string.IsNullOrEmpty(productId) ? idType.ToString() : productId;

                return id;
            }
        }

        public int PriceCents
        {
            get
            {
                switch (ApplicationUtil.Platform)
                {
                    case RuntimePlatform.IPhonePlayer:
                        return applePriceCents;
                    case RuntimePlatform.Android:
                        return gpPriceCents;
                    default:
                        return 0;
                }
            }
        }

        public bool IsRestorable()
        {
            return type == IAPProductType.NonConsumable ||
                type == IAPProductType.Subscription;
        }

        #endregion
    }
}

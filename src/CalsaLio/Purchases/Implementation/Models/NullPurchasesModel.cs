/*
 * Implements IPurchasesModel with no store behind it. Every purchase, restore and init call does
 * nothing, no product is ever reported available, and IsPurchaseRestored is always false, so
 * callers see every product as unavailable.
 */
using JetBrains.Annotations;
using UnityEngine;

using CalsaLio.Purchases.API;

namespace CalsaLio.Purchases.Implementation.Models
{
    [UsedImplicitly]
    public class NullPurchasesModel : IPurchasesModel
    {
        #region IPurchasesModel

        public bool IsPurchaseRestored
        {
            get { return false; }
        }

        public void Init()
        {
        }

        public void BuyProduct(ProductIdType productIdType)
        {
        }

        public void BuyProduct(string productId)
        {
        }
        
        public bool IsProductAvailable(ProductIdType productIdType)
        {
            return false;
        }

        public bool IsProductAvailable(string productId)
        {
            return false;
        }

        public void RestorePurchases()
        {
        }

        #endregion
    }
}

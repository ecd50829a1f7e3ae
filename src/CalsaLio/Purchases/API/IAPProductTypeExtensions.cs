/*
 * Maps the game's IAPProductType onto Unity Purchasing's ProductType. NonConsumable and
 * Subscription map by name, and every other value falls to the default branch and becomes
 * Consumable.
 */
using UnityEngine.Purchasing;

namespace CalsaLio.Purchases.API
{
    public static class IAPProductTypeExtensions
    {
        public static ProductType GetPurchasingType(this IAPProductType type)
        {
            switch (type)
            {
                case IAPProductType.NonConsumable:
                    return ProductType.NonConsumable;
                case IAPProductType.Subscription:
                    return ProductType.Subscription;
                default:
                    return ProductType.Consumable;
            }
        }
    }
}

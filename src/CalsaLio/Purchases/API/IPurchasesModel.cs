/*
 * Purchase contract in which each product is addressed either by a ProductIdType value or by a
 * string id. It also has init and restore calls.
 */
namespace CalsaLio.Purchases.API
{
    public enum ProductIdType
    {
        Custom,
        RemoveAds
    }

    public interface IPurchasesModel
    {
        void Init();
        void BuyProduct(ProductIdType productIdType);
        void BuyProduct(string productId);
        bool IsProductAvailable(ProductIdType productIdType);
        bool IsProductAvailable(string productId);
        void RestorePurchases();
    }
}

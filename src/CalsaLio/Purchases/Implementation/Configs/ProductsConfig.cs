using System.Collections.Generic;

using CalsaLio.Config;
using CalsaLio.Purchases.API;

namespace CalsaLio.Purchases.Implementation.Configs
{
    public class ProductsConfig : AbstractConfig
    {
        public List<ProductInfo> products;

        public ProductInfo GetProductInfo(ProductIdType idType)
        {
            return products.Find(product => product.idType == idType);
        }

        /// <summary>
        /// The id is the store id (ShopId) the products are registered under in the store.
        /// </summary>
        public ProductInfo GetProductInfo(string id)
        {
            return products.Find(product => product.ShopId == id);
        }
    }
}

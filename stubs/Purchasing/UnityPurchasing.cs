// Stand-in for Unity IAP (UnityEngine.Purchasing): a billing stand-in that answers unpaid - every purchase fails.
// Only test code may switch it to paid (StandInStore.Paid); src/, the example and settings never do.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
    // Stand-in only: the store's answer. Paid completes purchases; unpaid declines them.
    public static class StandInStore
    {
        public static bool Paid;

        public static void Reset()
        {
            Paid = false;
        }
    }

    public enum ProductType
    {
        Consumable, NonConsumable, Subscription
    }

    public enum PurchaseProcessingResult
    {
        Complete
    }

    public enum PurchaseFailureReason
    {
        UserCancelled, PaymentDeclined
    }

    // The stand-in store always initialises, so it names no reason.
    public enum InitializationFailureReason
    {
    }

    public class ProductDefinition
    {
        internal ProductDefinition(string id) => this.id = storeSpecificId = id;

        public string id { get; }
        public string storeSpecificId { get; }
    }

    public class Product
    {
        internal Product(ProductDefinition definition) => this.definition = definition;

        public ProductDefinition definition { get; }
        // The stand-in store offers every product it was configured with.
        public bool availableToPurchase => true;
        public string receipt { get; internal set; }
        public string transactionID { get; internal set; }
    }

    public class ProductCollection
    {
        internal ProductCollection(Product[] all) => this.all = all;

        public Product[] all { get; }
    }

    public class PurchaseEventArgs
    {
        internal PurchaseEventArgs(Product purchasedProduct) => this.purchasedProduct = purchasedProduct;

        public Product purchasedProduct { get; }
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args);
        void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public interface IStoreExtension
    {
    }

    public interface IExtensionProvider
    {
        T GetExtension<T>() where T : IStoreExtension;
    }

    public interface IAppleExtensions : IStoreExtension
    {
        void RestoreTransactions(Action<bool> callback);
    }

    public class StandardPurchasingModule
    {
        private static readonly StandardPurchasingModule instance = new StandardPurchasingModule();

        public static StandardPurchasingModule Instance() => instance;
    }

    public class ConfigurationBuilder
    {
        internal readonly List<ProductDefinition> products = new List<ProductDefinition>();

        public static ConfigurationBuilder Instance(StandardPurchasingModule module) => new ConfigurationBuilder();

        /// <summary>
        /// The type argument is dropped, so products carry no consumable or subscription kind,
        /// unlike Unity IAP's definitions, which keep it.
        /// </summary>
        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            products.Add(new ProductDefinition(id));
            return this;
        }
    }

    public static class UnityPurchasing
    {
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            var products = builder.products.Select(d => new Product(d)).ToArray();
            var store = new StandInController(listener, products);
            // OnInitialized is called before Initialize returns, whereas Unity IAP reports
            // initialisation later, once the store has answered.
            listener.OnInitialized(store, store);
        }
    }

    internal class StandInController : IStoreController, IExtensionProvider, IAppleExtensions
    {
        private readonly IStoreListener listener;

        public StandInController(IStoreListener listener, Product[] products)
        {
            this.listener = listener;
            this.products = new ProductCollection(products);
        }

        public ProductCollection products { get; }

        /// <summary>
        /// The listener hears the outcome before InitiatePurchase returns, whereas Unity IAP
        /// answers later, from the store.
        /// </summary>
        public void InitiatePurchase(Product product)
        {
            Debug.Log("[StandInStore] Purchase " + product.definition.id + (StandInStore.Paid ? ": paid" : ": unpaid"));
            if (!StandInStore.Paid)
            {
                listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
                return;
            }
            product.transactionID = Guid.NewGuid().ToString("N");
            product.receipt = Newtonsoft.Json.JsonConvert.SerializeObject(new Dictionary<string, string>
            {
                { "Store", "StandInStore" }, { "TransactionID", product.transactionID }, { "Payload", product.definition.id }
            });
            // The value ProcessPurchase returns is ignored, whereas Unity IAP keeps a Pending
            // purchase open until it is confirmed.
            listener.ProcessPurchase(new PurchaseEventArgs(product));
        }

        public T GetExtension<T>() where T : IStoreExtension => this is T extension ? extension : default;

        // Nothing was ever bought from this store, so a restore succeeds with nothing to restore.
        public void RestoreTransactions(Action<bool> callback) => callback(true);
    }
}

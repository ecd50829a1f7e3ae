/*
 * Connects the game to Unity IAP. Init registers every product from ProductsConfig with a
 * ConfigurationBuilder and starts UnityPurchasing, and OnInitialized then stores the controller,
 * extensions and loaded products that all later calls depend on. BuyProduct resolves a
 * ProductInfo, remembers the Product in a session list, dispatches the init signal and asks the
 * controller to buy. ProcessPurchase validates receipts outside the editor and turns each
 * validated purchase into a success signal when it matches a session purchase, or into a platform
 * restore signal otherwise. OnPurchaseFailed maps failures to cancel or failure signals, and
 * RestorePurchases asks the Apple extension to replay transactions on iPhone and macOS.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Security;

using CalsaLio.Config;
using CalsaLio.Purchases.API;
using CalsaLio.Purchases.Implementation.Configs;
using CalsaLio.Purchases.Implementation.Signals;

namespace CalsaLio.Purchases.Implementation.Models
{
    [UsedImplicitly]
    public class PurchasesModel : IPurchasesModel, IStoreListener
    {
        [Inject]
        private IConfigService config;

        [Inject]
        private OnPurchaseSuccessSignal onPurchaseSuccess;
        [Inject]
        private OnPurchaseFailureSignal onPurchaseFailure;
        [Inject]
        private OnPurchaseCancelSignal onPurchaseCancel;
        [Inject]
        private OnPurchaseInitSignal onPurchaseInit;
        [Inject]
        private OnGPPurchaseRestoreSignal onPurchaseRestore;
        [Inject]
        private Signals.IOS.OnIOSRestoreCompleteSignal iosRestoreComplete;
        [Inject]
        private Signals.IOS.OnIOSRestoreFailureSignal iosRestoreFailure;

        /// <summary>
        /// Static, so the store connection is shared by every instance of this class. IsInitialized
        /// reads these fields, and they stay null until OnInitialized runs, including after
        /// OnInitializeFailed.
        /// </summary>
        private static IStoreController storeController;
        private static IExtensionProvider storeExtensionProvider;

        /// <summary>
        /// Snapshot of the controller's products taken in OnInitialized; TryGetProduct searches it
        /// and returns null while it is null or empty.
        /// </summary>
        private Product[] loadedProducts;
        /// <summary>
        /// Read from config in Init; both GetProductInfo overloads return null until Init has run
        /// or when the config is missing.
        /// </summary>
        private ProductsConfig productsConfig;
        /// <summary>
        /// Products whose purchase was started through BuyProduct in this run; ProcessPurchase
        /// consumes an entry by transaction id to tell a fresh purchase from one delivered without
        /// a matching BuyProduct call.
        /// </summary>
        private readonly List<Product> sessionProducts = new List<Product>();

        private bool IsInitialized
        {
            get { return storeController != null && storeExtensionProvider != null; }
        }

        #region IPurchasesModel

        public void Init()
        {
            // Returns early once a controller exists, so repeated calls do not reinitialize Unity
            // IAP; after a failed initialization the fields are still null and Init can run again.
            if (IsInitialized)
                return;

            Debug.Log("[PurchasesModel] Initializing...");

            var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

            productsConfig = config.GetConfig<ProductsConfig>();
            // With no config or no product list, the builder is still initialized, just with no
            // products.
            if (productsConfig != null && productsConfig.products != null)
            {
                AddProductsToBuilder(productsConfig.products, builder);
            }

            Debug.Log("[PurchasesModel] Unity purchasing builder initializing...");
            // Asynchronous: the result arrives in OnInitialized or OnInitializeFailed, and
            // purchases and restores are refused as not initialized until then.
            UnityPurchasing.Initialize(this, builder);
        }

        public void BuyProduct(ProductIdType productIdType)
        {
            BuyProduct(GetProductInfo(productIdType));
        }

        public void BuyProduct(string productId)
        {
            BuyProduct(GetProductInfo(productId));
        }

        private void BuyProduct(ProductInfo productInfo)
        {
            if (productInfo == null) {
                Debug.LogWarning("[PurchasesModel] BuyProduct FAIL. ProductInfo is null");
                return;
            }

            if (!IsInitialized) {
                Debug.LogWarning("[PurchasesModel] BuyProduct FAIL. Not initialized.");
                return;
            }

            // A purchase proceeds only for a product the store loaded and marks purchasable. The
            // product is added to sessionProducts before InitiatePurchase so that ProcessPurchase
            // can recognise it.
            var product = TryGetProduct(productInfo);
            if (product != null && product.availableToPurchase) {
                sessionProducts.Add(product);
                onPurchaseInit.Dispatch(productInfo);
                storeController.InitiatePurchase(product);
            } else {
                Debug.LogWarningFormat("[PurchasesModel] BuyProduct: FAIL. Not purchasing product, either is not found or is not available for purchase. Product: {0} {1}",
                    productInfo.idType, productInfo.ShopId);
            }
        }

        public bool IsProductAvailable(ProductIdType productIdType)
        {
            return IsProductAvailable(GetProductInfo(productIdType));
        }

        public bool IsProductAvailable(string productId)
        {
            return IsProductAvailable(GetProductInfo(productId));
        }

        private bool IsProductAvailable(ProductInfo productInfo)
        {
            var product = TryGetProduct(productInfo);
            // False when the store has not loaded products, when the id is unknown in config, or
            // when the store says the product can't be bought.
            return product != null && product.availableToPurchase;
        }
        
        public void RestorePurchases()
        {
            if (!IsInitialized)
            {
                Debug.LogWarning("[PurchasesModel] RestorePurchases FAIL. Not initialized.");
                return;
            }

            // macOS players share the Apple path; Android has no manual restore here, and every
            // other platform only logs.
            if (Application.platform == RuntimePlatform.IPhonePlayer ||
                Application.platform == RuntimePlatform.OSXPlayer)
            {
                Debug.Log("[PurchasesModel] RestorePurchases started ...");

                var apple = storeExtensionProvider.GetExtension<IAppleExtensions>();
                // Completion is reported to AppleRestoreCallback; the restored transactions
                // themselves come back through ProcessPurchase.
                apple.RestoreTransactions(AppleRestoreCallback);
            }
            else if (Application.platform == RuntimePlatform.Android)
            {
                Debug.LogWarning("[PurchasesModel] RestorePurchases triggered on Android. This in unexpected behaviour since Android platform restores it automatically.");
            }
            else
            {
                Debug.LogWarningFormat("[PurchasesModel] RestorePurchases FAIL. Not supported on this platform. Current = {0}", Application.platform);
            }
        }

        #endregion

        #region IStoreListener
        
        void IStoreListener.OnInitialized(IStoreController controller, IExtensionProvider extensions)
        {
            Debug.Log("[PurchasesModel] OnInitialized: PASS");
            storeController = controller;
            storeExtensionProvider = extensions;

            string products = string.Empty;
            foreach (var p in storeController.products.all)
            {
                products += "id: " + p.definition.id + " storeId: " + p.definition.storeSpecificId + "\n";
            }
            loadedProducts = storeController.products.all;
            Debug.Log("[PurchasesModel] products received: \n" + products);
        }

        void IStoreListener.OnInitializeFailed(InitializationFailureReason error)
        {
            // Only logs; the controller stays null, so IsInitialized remains false.
            Debug.Log("[PurchasesModel] OnInitializeFailed InitializationFailureReason:" + error);
        }

        PurchaseProcessingResult IStoreListener.ProcessPurchase(PurchaseEventArgs args)
        {
            // Stays true in the editor, where the validation block is skipped, so editor purchases
            // always count as valid.
            bool validPurchase = true;

            // Unity IAP's validation logic is only included on these platforms.
            if (!Application.isEditor)
            {
                Debug.LogFormat("[PurchasesModel] Process Purchase");

                // Prepare the validator with the secrets we prepared in the Editor
                // obfuscation window.
                var validator = new CrossPlatformValidator(GooglePlayTangle.Data(), AppleTangle.Data(), Application.identifier);

                try
                {
                    // On Google Play, result has a single product ID.
                    // On Apple stores, receipts contain multiple products.
                    var result = validator.Validate(args.purchasedProduct.receipt);
                    foreach (var productReceipt in result)
                    {
                        // Every receipt entry must carry the same product id as the purchased
                        // product. Any entry that differs marks the whole purchase invalid and is
                        // logged with both transaction ids.
                        if (productReceipt.productID.Equals(args.purchasedProduct.definition.id)) continue;

                        validPurchase = false;
                        Debug.LogFormat("[PurchasesModel] Invalid transaction or product ID. \n receipt transationID: {0} productID: {1} \nproduct transactionID: {2} productID: {3}",
                                productReceipt.transactionID, productReceipt.productID,
                                args.purchasedProduct.transactionID, args.purchasedProduct.definition.id);
                    }
                }
                catch (IAPSecurityException)
                {
                    Debug.Log("[PurchasesModel] Invalid receipt, not unlocking content");
                    validPurchase = false;
                }
                catch (Exception exc)
                {
                    // Any other exception from validation is logged as an error and also rejects
                    // the purchase.
                    Debug.LogError(exc);
                    validPurchase = false;
                }
            }

            if (validPurchase)
            {
                // Products missing from ProductsConfig dispatch nothing, even when the receipt is
                // valid.
                var productInfo = GetProductInfo(args.purchasedProduct.definition.id);
                if (productInfo != null)
                {
                    Debug.LogFormat("[PurchasesModel] Purchase validated. Product id: {0} TransationId: {1}", args.purchasedProduct.definition.id, args.purchasedProduct.transactionID);
                    // Example: BuyProduct added product P, and the store now delivers P's
                    // transaction. P is found here, removed, and reported as a success; a
                    // transaction with no session match takes the restore branch instead.
                    var sessionProduct = sessionProducts.FirstOrDefault(p => p.transactionID.Equals(args.purchasedProduct.transactionID));
                    if (sessionProduct != null)
                    {
                        sessionProducts.Remove(sessionProduct);
                        onPurchaseSuccess.Dispatch(productInfo);
                    }
                    else
                    {
                        // Unmatched purchases become a Google Play restore on Android and an iOS
                        // restore on iPhone. On other platforms, including macOS, nothing is
                        // dispatched.
                        if (Application.platform == RuntimePlatform.Android) onPurchaseRestore.Dispatch(productInfo);
                        else if (Application.platform == RuntimePlatform.IPhonePlayer) iosRestoreComplete.Dispatch(productInfo);
                    }
                }
            }
            
            // Complete is returned in every branch, including invalid receipts, so the store
            // treats each transaction as finished once this returns.
            return PurchaseProcessingResult.Complete;
        }

        void IStoreListener.OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
        {
            // productInfo can be null for ids missing from config, and it is dispatched as it is.
            var productInfo = GetProductInfo(product.definition.id);
            Debug.LogFormat("[PurchasesModel] OnPurchaseFailed: {1}. Product: {0}", product.definition.storeSpecificId, failureReason);

            // A user cancel goes to the cancel signal; every other reason goes to the failure
            // signal with the reason's name as the message.
            if (failureReason == PurchaseFailureReason.UserCancelled)
            {
                onPurchaseCancel.Dispatch(productInfo);
            }
            else
            {
                onPurchaseFailure.Dispatch(productInfo, failureReason.ToString());
            }
        }

        #endregion

        #region Private

        private Product TryGetProduct(ProductInfo productInfo)
        {
            if (loadedProducts == null || loadedProducts.Length == 0)
            {
                Debug.LogWarning("[PurchasesModel] There are no loaded products available");
                return null;
            }

            if (productInfo == null)
            {
                Debug.LogWarning("[PurchasesModel] Could not find product info with id or enum specified. Check your ProductsConfigs.");
                return null;
            }

            // Matches the first loaded product whose store-specific id contains ShopId as a
            // substring, so the result depends on the platform-dependent ShopId of the
            // ProductInfo.
            var product = loadedProducts.FirstOrDefault(p => p.definition.storeSpecificId.Contains(productInfo.ShopId));
            return product;
        }

        private void AppleRestoreCallback(bool result)
        {
            // result = true if nothing failed in internal operation. It does not necessarily means there are any products available for restore.
            if (!result)
            {
                // if there is something wrong with process internally
                iosRestoreFailure.Dispatch();
            }
            // Logged in both cases; when result is true, any restored purchases still arrive later
            // through ProcessPurchase.
            Debug.LogFormat("[PurchasesModel] RestorePurchases continuing:  {0}. If no further messages, no purchases available to restore.", result);
        }

        private void AddProductsToBuilder(IEnumerable<ProductInfo> products, ConfigurationBuilder builder)
        {
            foreach (var product in products)
            {
                // Each product is registered by its platform ShopId, with the purchasing type that
                // GetPurchasingType maps from its IAPProductType.
                builder.AddProduct(product.ShopId, product.type.GetPurchasingType());
            }
        }

        private ProductInfo GetProductInfo(ProductIdType productIdType)
        {
            return productsConfig != null ? productsConfig.GetProductInfo(productIdType) : null;
        }

        private ProductInfo GetProductInfo(string productId)
        {
            return productsConfig != null ? productsConfig.GetProductInfo(productId) : null;
        }

        #endregion
    }
}

// Stand-in for Unity IAP (UnityEngine.Purchasing) with no store behind it: the store lists the products asked for, without prices, and declines every purchase, unless a test itself calls PayNextPurchaseForTests.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product i, PurchaseFailureReason p);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product, string payload);
        void ConfirmPendingPurchase(Product product);
    }

    public interface IExtensionProvider
    {
        T GetExtension<T>() where T : IStoreExtension;
    }

    public interface IStoreExtension
    {
    }

    public interface IGooglePlayStoreExtensions : IStoreExtension
    {
    }

    public interface ITransactionHistoryExtensions : IStoreExtension
    {
        PurchaseFailureDescription GetLastPurchaseFailureDescription();
        StoreSpecificPurchaseErrorCode GetLastStoreSpecificPurchaseErrorCode();
    }

    public enum InitializationFailureReason
    {
        PurchasingUnavailable,
        NoProductsAvailable,
        AppNotKnown
    }

    public enum PurchaseFailureReason
    {
        PaymentDeclined
    }

    public enum StoreSpecificPurchaseErrorCode
    {
        Unknown
    }

    public enum PurchaseProcessingResult
    {
        Complete
    }

    public enum ProductType
    {
        Consumable
    }

    public enum AppStore
    {
        NotSpecified,
        GooglePlay
    }

    public class PurchaseFailureDescription
    {
        public PurchaseFailureDescription(string message)
        {
            this.message = message;
        }

        public string message { get; private set; }
    }

    public class PayoutDefinition
    {
        public string typeString { get; private set; }
        public string subtype { get; private set; }
        public double quantity { get; private set; }
        public string data { get; private set; }
    }

    public class ProductDefinition
    {
        internal ProductDefinition(string id, string storeSpecificId, ProductType type)
        {
            this.id = id;
            this.storeSpecificId = storeSpecificId;
            this.type = type;
        }

        public string id { get; private set; }
        public string storeSpecificId { get; private set; }
        public ProductType type { get; private set; }
        public bool enabled
        {
            get { return true; }
        }
        public IEnumerable<PayoutDefinition> payouts
        {
            get { return new PayoutDefinition[0]; }
        }
    }

    // The store never answered with prices, so every text is empty and the price is 0.
    public class ProductMetadata
    {
        public string localizedTitle
        {
            get { return string.Empty; }
        }
        public string localizedDescription
        {
            get { return string.Empty; }
        }
        public string isoCurrencyCode
        {
            get { return string.Empty; }
        }
        public decimal localizedPrice
        {
            get { return 0m; }
        }
        public string localizedPriceString
        {
            get { return string.Empty; }
        }
    }

    public class Product
    {
        internal Product(ProductDefinition definition)
        {
            this.definition = definition;
            metadata = new ProductMetadata();
        }

        public ProductDefinition definition { get; private set; }
        public ProductMetadata metadata { get; private set; }
        public bool availableToPurchase
        {
            get { return true; }
        }
        public string transactionID { get; internal set; }
        public string receipt { get; internal set; }
    }

    public class ProductCollection
    {
        internal ProductCollection(Product[] all)
        {
            this.all = all;
        }

        public Product[] all { get; private set; }

        public Product WithID(string id)
        {
            return Array.Find(all, p => p.definition.id == id);
        }
    }

    public class PurchaseEventArgs
    {
        internal PurchaseEventArgs(Product purchasedProduct)
        {
            this.purchasedProduct = purchasedProduct;
        }

        public Product purchasedProduct { get; private set; }
    }

    // Store ids per product: { id, store names... }.
    public class IDs : IEnumerable<KeyValuePair<string, string>>
    {
        private readonly Dictionary<string, string> storeIds = new Dictionary<string, string>();

        public void Add(string id, params string[] stores)
        {
            foreach (string store in stores)
            {
                storeIds[store] = id;
            }
        }

        public IEnumerator<KeyValuePair<string, string>> GetEnumerator()
        {
            return storeIds.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public static class GooglePlay
    {
        public const string Name = "GooglePlay";
    }

    public class StandardPurchasingModule
    {
        public static StandardPurchasingModule Instance()
        {
            return new StandardPurchasingModule();
        }

        // A desktop player has no app store.
        public AppStore appStore
        {
            get { return AppStore.NotSpecified; }
        }
    }

    public class ConfigurationBuilder
    {
        internal readonly List<ProductDefinition> products = new List<ProductDefinition>();

        /// <summary>
        /// The module argument is ignored, and each call gives a new, empty builder.
        /// </summary>
        public static ConfigurationBuilder Instance(StandardPurchasingModule module)
        {
            return new ConfigurationBuilder();
        }

        public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
        {
            string storeSpecificId = id;
            // The id kept is the last one the IDs enumeration yields, or the plain id when IDs is
            // empty, whatever store it was given for. Unity IAP picks the id given for the store
            // in use.
            foreach (KeyValuePair<string, string> pair in storeIDs)
            {
                storeSpecificId = pair.Value;
            }
            products.Add(new ProductDefinition(id, storeSpecificId, type));
            return this;
        }
    }

    public static class UnityPurchasing
    {
        private static IStoreListener listener;
        private static ConfigurationBuilder builder;
        private static bool payNextPurchase;

        // The store lists the products asked for; it has no prices for them and takes no payment.
        public static void Initialize(IStoreListener storeListener, ConfigurationBuilder configurationBuilder)
        {
            listener = storeListener;
            builder = configurationBuilder;
            payNextPurchase = false;
            List<Product> products = builder.products.ConvertAll(d => new Product(d));
            Store store = new Store(new ProductCollection(products.ToArray()));
            // OnInitialized is called before Initialize returns, and OnInitializeFailed is never
            // called, even when no products were added. Unity IAP answers only once the store
            // replies, and it reports an empty catalogue as NoProductsAvailable.
            listener.OnInitialized(store, store);
        }

        // For tests only: the next purchase started on an opened store is paid and handed to ProcessPurchase.
        public static void PayNextPurchaseForTests()
        {
            payNextPurchase = true;
        }

        private sealed class Store : IStoreController, IExtensionProvider, IGooglePlayStoreExtensions, ITransactionHistoryExtensions
        {
            private PurchaseFailureDescription lastFailure;

            internal Store(ProductCollection products)
            {
                this.products = products;
            }

            public ProductCollection products { get; private set; }

            // Declined unless a test paid for it.
            public void InitiatePurchase(Product product, string payload)
            {
                if (payNextPurchase)
                {
                    payNextPurchase = false;
                    product.transactionID = Guid.NewGuid().ToString("N");
                    product.receipt = string.Empty;
                    // ProcessPurchase runs inside InitiatePurchase, its result is ignored, and the
                    // receipt is empty. Unity IAP calls back later with the store's receipt.
                    listener.ProcessPurchase(new PurchaseEventArgs(product));
                    return;
                }
                lastFailure = new PurchaseFailureDescription("Payment declined: no store is available.");
                listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
            }

            /// <summary>
            /// This stub has nothing to confirm, because a paid purchase is never kept as pending.
            /// </summary>
            public void ConfirmPendingPurchase(Product product)
            {
            }

            public T GetExtension<T>() where T : IStoreExtension
            {
                return (T)(object)this;
            }

            public PurchaseFailureDescription GetLastPurchaseFailureDescription()
            {
                return lastFailure;
            }

            public StoreSpecificPurchaseErrorCode GetLastStoreSpecificPurchaseErrorCode()
            {
                return StoreSpecificPurchaseErrorCode.Unknown;
            }
        }
    }
}

// Stand-in for the platform store's app-resume hook: the store stand-in keeps no pending purchases, so there is nothing
// to restore when the app comes back.
public static class StoreHelper
{
    public static void OnAppResume()
    {
    }
}

// Stand-in for Unity IAP (UnityEngine.Purchasing): the billing service; it answers unpaid unless a test paid the next purchase.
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
        void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
    }

    public interface IStoreController
    {
        void InitiatePurchase(string productId);
    }

    public interface IExtensionProvider
    {
        T GetExtension<T>();
    }

    public interface IAppleExtensions
    {
        void RestoreTransactions(Action<bool> callback);
    }

    public enum ProductType
    {
        Consumable
    }

    public enum PurchaseProcessingResult
    {
        Complete
    }

    public enum InitializationFailureReason
    {
    }

    public enum PurchaseFailureReason
    {
        ProductUnavailable,
        PaymentDeclined
    }

    public static class AppleAppStore
    {
        public const string Name = "AppleAppStore";
    }

    public static class GooglePlay
    {
        public const string Name = "GooglePlay";
    }

    public class IDs : IEnumerable
    {
        internal readonly Dictionary<string, string> IdByStore = new Dictionary<string, string>();

        public void Add(string id, params string[] stores)
        {
            foreach (string store in stores)
                IdByStore[store] = id;
        }

        public IEnumerator GetEnumerator()
        {
            return IdByStore.GetEnumerator();
        }
    }

    public class StandardPurchasingModule
    {
        private StandardPurchasingModule()
        {
        }

        public static StandardPurchasingModule Instance()
        {
            return new StandardPurchasingModule();
        }
    }

    public class ConfigurationBuilder
    {
        internal readonly List<ProductDefinition> Products = new List<ProductDefinition>();

        private ConfigurationBuilder()
        {
        }

        public static ConfigurationBuilder Instance(StandardPurchasingModule module)
        {
            return new ConfigurationBuilder();
        }

        public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
        {
            string storeSpecificId;
            if (storeIDs == null || !storeIDs.IdByStore.TryGetValue(GooglePlay.Name, out storeSpecificId))
                storeSpecificId = id;
            Products.Add(new ProductDefinition(id, storeSpecificId));
            return this;
        }
    }

    public static class UnityPurchasing
    {
        /// <summary>
        /// This calls OnInitialized at once, inside this call, and never calls OnInitializeFailed.
        /// Unity IAP answers later, once the store has replied.
        /// </summary>
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            Store store = new Store(listener, builder.Products);
            listener.OnInitialized(store, store);
        }
    }

    public class ProductDefinition
    {
        public string id { get; private set; }
        public string storeSpecificId { get; private set; }

        internal ProductDefinition(string id, string storeSpecificId)
        {
            this.id = id;
            this.storeSpecificId = storeSpecificId;
        }
    }

    public class Product
    {
        public ProductDefinition definition { get; private set; }
        public string receipt { get; private set; }

        internal Product(ProductDefinition definition, string receipt)
        {
            this.definition = definition;
            this.receipt = receipt;
        }
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; private set; }

        internal PurchaseEventArgs(Product purchasedProduct)
        {
            this.purchasedProduct = purchasedProduct;
        }
    }

    internal sealed class Store : IStoreController, IExtensionProvider, IAppleExtensions
    {
        private readonly IStoreListener listener;
        private readonly List<ProductDefinition> products;

        public Store(IStoreListener listener, List<ProductDefinition> products)
        {
            this.listener = listener;
            this.products = new List<ProductDefinition>(products);
        }

        /// <summary>
        /// The answer comes within this call, not later as from a real store. A purchase succeeds
        /// only when the test store has a paid one queued.
        /// </summary>
        public void InitiatePurchase(string productId)
        {
            ProductDefinition definition = products.Find(product => product.id == productId);
            if (definition == null)
                listener.OnPurchaseFailed(new Product(new ProductDefinition(productId, productId), null), PurchaseFailureReason.ProductUnavailable);
            else if (!TestStore.TakeNextPaid())
                listener.OnPurchaseFailed(new Product(definition, null), PurchaseFailureReason.PaymentDeclined);
            else
                listener.ProcessPurchase(new PurchaseEventArgs(new Product(definition, TestStore.IssueReceipt(definition))));
        }

        public T GetExtension<T>()
        {
            return this is T extension ? extension : default(T);
        }

        public void RestoreTransactions(Action<bool> callback)
        {
            // This reports success at once without replaying earlier purchases through
            // ProcessPurchase, which the App Store restore does.
            callback(true);
        }
    }
}

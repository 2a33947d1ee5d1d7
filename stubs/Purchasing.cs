// Stand-in for Unity IAP's billing (not the real store): it answers Initialize on a later frame, gives
// each product a fixed price of its own, and answers unpaid: a purchase fails as declined and a
// restore brings nothing back. Only a test's own call to MarkPaidByTest makes a product paid.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, NonConsumable }
    public enum PurchaseProcessingResult { Complete, Pending }
    public enum InitializationFailureReason { PurchasingUnavailable }
    public enum PurchaseFailureReason { PaymentDeclined }

    public class StandardPurchasingModule
    {
        public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
    }

    public class ConfigurationBuilder
    {
        internal readonly ProductCollection products = new ProductCollection();

        public static ConfigurationBuilder Instance(StandardPurchasingModule module) { return new ConfigurationBuilder(); }

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            // Unity IAP gets prices from the store; here the product's position sets it, so the
            // first added costs $0.99 and the second $1.99, as removeAds and unlockAll do in
            // UnityIAPHandler.
            products.all.Add(new Product(id, "$" + products.all.Count + ".99"));
            return this;
        }
    }

    public class ProductDefinition { public string id { get; internal set; } }
    public class ProductMetadata { public string localizedPriceString { get; internal set; } }

    public class Product
    {
        internal Product(string id, string price)
        {
            definition = new ProductDefinition { id = id };
            metadata = new ProductMetadata { localizedPriceString = price };
        }

        public ProductDefinition definition { get; }
        public ProductMetadata metadata { get; }
    }

    public class ProductCollection
    {
        internal readonly List<Product> all = new List<Product>();
        public Product WithID(string id) { return all.FirstOrDefault(p => p.definition.id == id); }
    }

    public class PurchaseEventArgs
    {
        internal PurchaseEventArgs(Product product) { purchasedProduct = product; }
        public Product purchasedProduct { get; }
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(string productId);
    }

    public interface IStoreExtension { }

    public interface IAppleExtensions : IStoreExtension
    {
        void RestoreTransactions(Action<bool> callback);
    }

    public interface IExtensionProvider
    {
        T GetExtension<T>() where T : IStoreExtension;
    }

    public static class UnityPurchasing
    {
        internal static readonly HashSet<string> paid = new HashSet<string>();

        // For tests only: the account has paid for this product.
        public static void MarkPaidByTest(string productId) { paid.Add(productId); }

        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            Store store = new Store(listener, builder.products);
            Engine.tasks.Add(() =>
            {
                Debug.Log("Store: ready with " + string.Join(", ", builder.products.all.Select(p => p.definition.id + " " + p.metadata.localizedPriceString)));
                listener.OnInitialized(store, store);
                return true;
            });
        }

        private class Store : IStoreController, IExtensionProvider, IAppleExtensions
        {
            private readonly IStoreListener listener;

            public Store(IStoreListener listener, ProductCollection products)
            {
                this.listener = listener;
                this.products = products;
            }

            public ProductCollection products { get; }
            public T GetExtension<T>() where T : IStoreExtension { return (T)(object)this; }

            /// <summary>
            /// Answers within the call, unlike Unity IAP, which reports the outcome later; so the
            /// listener's ProcessPurchase or OnPurchaseFailed has run before InitiatePurchase
            /// returns.
            /// </summary>
            public void InitiatePurchase(string productId)
            {
                Product product = products.WithID(productId);
                Debug.Log("Store: purchase of " + productId + (paid.Contains(productId) ? " completes" : " declined"));
                if (paid.Contains(productId))
                    listener.ProcessPurchase(new PurchaseEventArgs(product));
                else
                    listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
            }

            public void RestoreTransactions(Action<bool> callback)
            {
                Debug.Log("Store: restoring purchases");
                foreach (Product product in products.all.Where(p => paid.Contains(p.definition.id)))
                    listener.ProcessPurchase(new PurchaseEventArgs(product));
                callback(true);
            }
        }
    }
}

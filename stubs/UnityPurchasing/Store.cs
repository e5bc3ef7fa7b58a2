// Stand-in for Unity IAP's set-up and store surface: listener, builder, UnityPurchasing, controller, extensions.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine.Purchasing
{
    /// <summary>
    /// Every listener callback here runs inside the Initialize or InitiatePurchase call that causes
    /// it, while Unity IAP delivers them asynchronously.
    /// </summary>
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

    public interface IStoreExtension
    {
    }

    public interface IAppleExtensions : IStoreExtension
    {
        void RestoreTransactions(Action<bool> callback);
    }

    public interface IExtensionProvider
    {
        T GetExtension<T>() where T : IStoreExtension;
    }

    public class PurchaseEventArgs
    {
        internal PurchaseEventArgs(Product purchasedProduct)
        {
            this.purchasedProduct = purchasedProduct;
        }

        public Product purchasedProduct { get; private set; }
    }

    public class StandardPurchasingModule
    {
        private static readonly StandardPurchasingModule instance = new StandardPurchasingModule();

        public static StandardPurchasingModule Instance()
        {
            return instance;
        }
    }

    public class ConfigurationBuilder
    {
        internal readonly List<ProductDefinition> Definitions = new List<ProductDefinition>();

        public static ConfigurationBuilder Instance(StandardPurchasingModule module)
        {
            return new ConfigurationBuilder();
        }

        /// <summary>
        /// The product type is ignored in this stub, while Unity IAP records it with the
        /// definition.
        /// </summary>
        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            Definitions.RemoveAll(d => d.id == id);
            Definitions.Add(new ProductDefinition(id));
            return this;
        }
    }

    public static class UnityPurchasing
    {
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            if (builder.Definitions.Count == 0)
            {
                listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable);
                return;
            }
            var controller = new StandInStore.Controller(listener);
            foreach (ProductDefinition definition in builder.Definitions)
            {
                controller.products.Add(new Product(definition, StandInStore.Metadata()));
            }
            listener.OnInitialized(controller, new StandInStore.Extensions());
        }
    }

    // Test hook of the stand-in store (not Unity API). Every product costs 0.99 USD.
    // PayNextPurchase: the next InitiatePurchase of a known product is paid, then it resets.
    public static class StandInStore
    {
        public static bool PayNextPurchase;

        private static int transactionCount;

        internal static ProductMetadata Metadata()
        {
            const decimal price = 0.99m;
            return new ProductMetadata("$" + price.ToString("0.00", CultureInfo.InvariantCulture), price, "USD");
        }

        internal sealed class Controller : IStoreController
        {
            private readonly IStoreListener listener;
            private readonly ProductCollection collection = new ProductCollection();

            internal Controller(IStoreListener listener)
            {
                this.listener = listener;
            }

            public ProductCollection products
            {
                get { return collection; }
            }

            /// <summary>
            /// Whatever ProcessPurchase returns goes unused here. Unity IAP holds a purchase
            /// answered with Pending until ConfirmPendingPurchase is called.
            /// </summary>
            public void InitiatePurchase(string productId)
            {
                Product product = collection.WithID(productId);
                if (product == null)
                {
                    var unknown = new Product(new ProductDefinition(productId), Metadata());
                    listener.OnPurchaseFailed(unknown, PurchaseFailureReason.ProductUnavailable);
                    return;
                }
                if (!PayNextPurchase)
                {
                    listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
                    return;
                }
                PayNextPurchase = false;
                transactionCount++;
                product.transactionID = "standin-" + transactionCount;
                product.receipt = "{\"Store\":\"StandIn\",\"TransactionID\":\"" + product.transactionID + "\",\"Payload\":\"\"}";
                listener.ProcessPurchase(new PurchaseEventArgs(product));
            }
        }

        internal sealed class Extensions : IExtensionProvider, IAppleExtensions
        {
            public T GetExtension<T>() where T : IStoreExtension
            {
                return this is T extension ? extension : default(T);
            }

            /// <summary>
            /// Calls back true at once and replays nothing, while Unity IAP on Apple platforms
            /// first passes each restored transaction to ProcessPurchase.
            /// </summary>
            public void RestoreTransactions(Action<bool> callback)
            {
                if (callback != null)
                {
                    callback(true);
                }
            }
        }
    }
}

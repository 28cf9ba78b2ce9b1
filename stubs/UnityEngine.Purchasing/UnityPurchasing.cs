// Stands in for Unity IAP's set-up and store controller: initialises with the products the builder
// names, each with a made-up price; the store answers unpaid (no receipt, purchases cancelled)
// unless a test's own call to StandInStore.SetPurchased sets a purchase.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
    public enum AppStore { NotSpecified, GooglePlay }
    public enum ProductType { Consumable, NonConsumable, Subscription }
    public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }
    public enum PurchaseFailureReason { DuplicateTransaction, UserCancelled, Unknown }
    public enum PurchaseProcessingResult { Complete, Pending }

    public class StandardPurchasingModule
    {
        static readonly StandardPurchasingModule instance = new StandardPurchasingModule();
        public static StandardPurchasingModule Instance() => instance;
        public AppStore appStore => AppStore.NotSpecified;
    }

    public class ConfigurationBuilder
    {
        internal readonly List<ProductDefinition> products = new List<ProductDefinition>();
        public static ConfigurationBuilder Instance(StandardPurchasingModule module) => new ConfigurationBuilder();
        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            products.Add(new ProductDefinition(id, type));
            return this;
        }
        public T Configure<T>() where T : IStoreConfiguration => (T)(object)StandInExtensions.Instance;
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

    public static class UnityPurchasing
    {
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            var controller = new StandInController(listener, builder.products);
            // Initialisation always succeeds here, a frame later, even with no products;
            // OnInitializeFailed is never called, whereas Unity calls it when, for example, no
            // products are available.
            Later.Run(() => listener.OnInitialized(controller, StandInExtensions.Instance));
        }
    }

    /// <summary>The stand-in store's purchases.</summary>
    public static class StandInStore
    {
        static readonly Dictionary<string, string> receipts = new Dictionary<string, string>();

        /// <summary>For a test's own call only (nothing in the app or host calls it): gives the
        /// product this receipt, as if it had been bought; a null receipt takes it away.</summary>
        public static void SetPurchased(string productId, string receipt)
        {
            lock (receipts)
            {
                if (receipt == null) receipts.Remove(productId);
                else receipts[productId] = receipt;
            }
        }

        internal static string ReceiptOf(string productId)
        {
            lock (receipts) return receipts.TryGetValue(productId, out var r) ? r : null;
        }
    }

    class StandInController : IStoreController
    {
        // Made-up catalogue prices; any other product costs 0.99.
        static readonly Dictionary<string, decimal> prices = new Dictionary<string, decimal>
        {
            ["fantasy.football.manager.database.monthly_sub"] = 2.99m,
            ["fantasy.football.manager.database.3_month_sub"] = 6.99m,
            ["fantasy.football.manager.database.yearly_sub"] = 19.99m,
        };

        readonly IStoreListener listener;
        public ProductCollection products { get; }

        public StandInController(IStoreListener listener, List<ProductDefinition> definitions)
        {
            this.listener = listener;
            products = new ProductCollection(definitions.Select(d =>
                new Product(d, new ProductMetadata(d.id, prices.TryGetValue(d.id, out var p) ? p : 0.99m))).ToArray());
        }

        public void InitiatePurchase(string productId)
        {
            var product = products.WithID(productId);
            // An ID that is not in the catalogue is dropped without any callback; Unity answers it
            // with OnPurchaseFailed and ProductUnavailable.
            if (product == null) return;
            Console.WriteLine("[IAP] purchase asked: " + productId);
            Later.Run(() =>
            {
                // ProcessPurchase's result is ignored, so returning Pending has no effect here;
                // Unity keeps a pending purchase and delivers it again until it is confirmed.
                if (product.receipt != null) listener.ProcessPurchase(new PurchaseEventArgs(product));
                else listener.OnPurchaseFailed(product, PurchaseFailureReason.UserCancelled);
            });
        }
    }
}

// Stand-in for Unity IAP (UnityEngine.Purchasing): no store and no billing service is here. The
// store answers unpaid: a purchase fails through OnPurchaseFailed and no product has a receipt.
// Only a test's own call to StoreStandIn.Approve lets one purchase of a product through
// ProcessPurchase; a non-consumable then keeps its receipt.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, NonConsumable }
    public enum PurchaseProcessingResult { Complete, Pending }
    public enum PurchaseFailureReason { PaymentDeclined }

    public class ProductDefinition
    {
        public string id { get; internal set; }
        public ProductType type { get; internal set; }
    }

    public class Product
    {
        public ProductDefinition definition { get; internal set; }
        public bool hasReceipt { get; internal set; }
        public bool availableToPurchase { get { return true; } }
    }

    public class ProductCollection
    {
        internal readonly List<Product> all = new List<Product>();
        public Product WithID(string id) { return all.FirstOrDefault(p => p.definition.id == id); }
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; internal set; }
    }

    public interface IExtensionProvider { }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
    }

    public class StandardPurchasingModule
    {
        public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
    }

    public class ConfigurationBuilder
    {
        internal readonly List<ProductDefinition> definitions = new List<ProductDefinition>();

        public static ConfigurationBuilder Instance(StandardPurchasingModule module) { return new ConfigurationBuilder(); }

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            definitions.Add(new ProductDefinition { id = id, type = type });
            return this;
        }
    }

    public static class UnityPurchasing
    {
        /// <summary>The stand-in store is ready at once.</summary>
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            StoreStandIn.listener = listener;
            StoreStandIn.store.products.all.Clear();
            StoreStandIn.store.products.all.AddRange(builder.definitions.Select(d => new Product { definition = d }));
            listener.OnInitialized(StoreStandIn.store, null);
        }
    }

    /// <summary>Not Unity API: the stand-in store, and the test's hand on it.</summary>
    public static class StoreStandIn
    {
        internal static IStoreListener listener;
        internal static readonly Store store = new Store();
        static readonly HashSet<string> approved = new HashSet<string>();

        /// <summary>For tests only: the next purchase of this product is paid.</summary>
        public static void Approve(string productId) { approved.Add(productId); }

        /// <summary>No approvals and no receipts.</summary>
        public static void Reset()
        {
            approved.Clear();
            foreach (Product p in store.products.all) p.hasReceipt = false;
        }

        internal class Store : IStoreController
        {
            public ProductCollection products { get; } = new ProductCollection();

            public void InitiatePurchase(Product product)
            {
                string id = product.definition.id;
                if (!approved.Remove(id))
                {
                    EngineHost.Log("store: purchase of " + id + " not paid");
                    listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
                    return;
                }
                EngineHost.Log("store: " + id + " paid");
                if (product.definition.type == ProductType.NonConsumable) product.hasReceipt = true;
                listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
            }
        }
    }
}

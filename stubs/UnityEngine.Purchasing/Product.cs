// Stands in for Unity IAP's products: definition, made-up metadata, and the receipt that the
// stand-in store holds (none unless a test sets one).
using System.Linq;

namespace UnityEngine.Purchasing
{
    public class ProductDefinition
    {
        public ProductDefinition(string id, ProductType type) { this.id = id; this.type = type; }
        public string id { get; }
        public string storeSpecificId => id;
        public ProductType type { get; }
    }

    public class ProductMetadata
    {
        public ProductMetadata(string id, decimal price)
        {
            localizedTitle = id.Substring(id.LastIndexOf('.') + 1);
            localizedDescription = localizedTitle;
            localizedPrice = price;
            localizedPriceString = "£" + price.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
        }
        public string localizedTitle { get; }
        public string localizedDescription { get; }
        public string isoCurrencyCode => "GBP";
        public decimal localizedPrice { get; }
        public string localizedPriceString { get; }
    }

    public class Product
    {
        public Product(ProductDefinition definition, ProductMetadata metadata) { this.definition = definition; this.metadata = metadata; }
        public ProductDefinition definition { get; }
        public ProductMetadata metadata { get; }
        /// <summary>
        /// Always true here; in Unity it is false for a product the store could not offer.
        /// </summary>
        public bool availableToPurchase => true;
        public string receipt => StandInStore.ReceiptOf(definition.id);
        /// <summary>
        /// This is the same made-up ID for every purchase of a product, where a store gives each
        /// transaction its own ID.
        /// </summary>
        public string transactionID => receipt == null ? null : "standin-" + definition.id;
    }

    public class ProductCollection
    {
        public ProductCollection(Product[] all) { this.all = all; }
        public Product[] all { get; }
        public Product WithID(string id) => all.FirstOrDefault(p => p.definition.id == id);
    }

    public class PurchaseEventArgs
    {
        public PurchaseEventArgs(Product product) { purchasedProduct = product; }
        public Product purchasedProduct { get; }
    }
}

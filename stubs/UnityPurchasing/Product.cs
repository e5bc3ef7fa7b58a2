// Stand-in for Unity IAP's Product, ProductDefinition, ProductMetadata and ProductCollection.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    /// <summary>
    /// Only the id is kept. Unity IAP's ProductDefinition also carries a store-specific id and the
    /// product type.
    /// </summary>
    public class ProductDefinition
    {
        internal ProductDefinition(string id)
        {
            this.id = id;
        }

        public string id { get; private set; }
    }

    public class ProductMetadata
    {
        public ProductMetadata(string priceString, decimal price, string currencyCode)
        {
            localizedPriceString = priceString;
            localizedPrice = price;
            isoCurrencyCode = currencyCode;
        }

        public string localizedPriceString { get; private set; }
        public decimal localizedPrice { get; private set; }
        public string isoCurrencyCode { get; private set; }
    }

    public class Product
    {
        internal Product(ProductDefinition definition, ProductMetadata metadata)
        {
            this.definition = definition;
            this.metadata = metadata;
        }

        public ProductDefinition definition { get; private set; }
        public ProductMetadata metadata { get; private set; }
        public string receipt { get; internal set; }
        public string transactionID { get; internal set; }
    }

    public class ProductCollection
    {
        private readonly List<Product> products = new List<Product>();

        internal void Add(Product product)
        {
            products.Add(product);
        }

        public Product WithID(string id)
        {
            return products.Find(p => p.definition.id == id);
        }
    }
}

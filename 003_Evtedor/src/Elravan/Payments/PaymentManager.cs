using System;
using System.Collections.Generic;
using System.Linq;
using lanvetor.evtedor.defData;

namespace Elravan.Payments
{
    /// <summary>
    /// The store's items and their prices, once the platform's billing service has listed the
    /// defs' products; a purchase goes to it. What is paid is granted only by the server's payment
    /// service, never here.
    /// </summary>
    public class PaymentManager
    {
        private readonly List<InAppItem> _inAppItems = new List<InAppItem>();

        public event Action InitComplete;

        public bool Inited { get; private set; }

        public List<InAppItem> InAppItems
        {
            get { return _inAppItems; }
        }

        /// <summary>
        /// Asks the store for the defs' products (a store product id names its product value,
        /// whose usdPrice the store sells it at).
        /// </summary>
        public void Init(DefData defs)
        {
            BillingService.QueryProducts(defs.products.ToDictionary(pair => pair.Key, pair => defs.productValues[pair.Value].usdPrice), OnProductsListed);
        }

        /// <summary>
        /// Buys the product in the store; done hears whether it was paid.
        /// </summary>
        public void Buy(string productId, Action<bool> done)
        {
            BillingService.Purchase(productId, (id, paid) => done(paid));
        }

        private void OnProductsListed(List<BillingProduct> products)
        {
            foreach (var product in products)
            {
                _inAppItems.Add(new InAppItem { ProductId = product.ProductId, PriceLabel = product.PriceLabel, Price = product.Price, Currency = product.Currency });
            }
            Inited = true;
            if (InitComplete != null)
            {
                InitComplete();
            }
        }
    }
}

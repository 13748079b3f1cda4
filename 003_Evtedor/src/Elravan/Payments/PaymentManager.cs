using System;
using System.Collections.Generic;

namespace Elravan.Payments
{
    /// <summary>
    /// The store's items and their prices, once the platform's store has answered. No store
    /// answers on this machine: nothing is ever for sale or paid here.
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
    }
}

// Stand-in for DeltaDNA's Product: what a player got or spent (items, game currencies, a real
// currency), kept as parameters.
using System.Collections.Generic;

namespace DeltaDNA
{
    /// <summary>
    /// Items and currencies go into nested Params lists stored as one parameter each, so later adds
    /// show there too.
    /// </summary>
    public class Product : Params
    {
        private readonly List<Params> _items = new List<Params>();
        private readonly List<Params> _virtualCurrencies = new List<Params>();

        public Product AddItem(string name, string type, int amount)
        {
            _items.Add(new Params().AddParam("name", name).AddParam("type", type).AddParam("amount", amount));
            AddParam("items", _items);
            return this;
        }

        public Product AddVirtualCurrency(string name, string type, int amount)
        {
            _virtualCurrencies.Add(new Params().AddParam("name", name).AddParam("type", type).AddParam("amount", amount));
            AddParam("virtualCurrencies", _virtualCurrencies);
            return this;
        }

        public Product SetRealCurrency(string type, int amount)
        {
            AddParam("realCurrency", new Params().AddParam("type", type).AddParam("amount", amount));
            return this;
        }
    }
}

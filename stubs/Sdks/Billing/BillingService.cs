// Stand-in for the platform's billing service (the app store's in-app purchases): it lists the
// products the game asks for, each at the price the game's catalogue gives it in US dollars, and
// answers every purchase unpaid, as no store account is signed in here.
using System;
using System.Collections.Generic;
using System.Globalization;

public class BillingProduct
{
    public string ProductId;
    public string PriceLabel;
    // In cents.
    public long Price;
    public string Currency;
}

public static class BillingService
{
    public static void QueryProducts(IDictionary<string, string> usdPrices, Action<List<BillingProduct>> done)
    {
        var products = new List<BillingProduct>();
        foreach (var pair in usdPrices)
        {
            decimal price = decimal.Parse(pair.Value, CultureInfo.InvariantCulture);
            products.Add(new BillingProduct
            {
                ProductId = pair.Key,
                PriceLabel = "$" + price.ToString("0.00", CultureInfo.InvariantCulture),
                Price = (long)(price * 100),
                Currency = "USD",
            });
        }
        done(products);
    }

    public static void Purchase(string productId, Action<string, bool> done)
    {
        done(productId, false);
    }
}

/*
 * Holds one purchasable item's product id, display price label, numeric price and currency.
 */
namespace Elravan.Payments
{
	public class InAppItem
	{
		public InAppItem ()
		{
		}

		public string ProductId { get; set; }
		public string PriceLabel { get; set; }
		public long Price { get; set; }
		public string Currency { get; set; }
	}
}

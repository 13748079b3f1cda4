namespace Elravan.Server {
	/// <summary>
	/// Supplies each field of a payment request as a string, leaving formats to implementations.
	/// </summary>
	public interface IPaymentRequestParamsProvider {
		string GetTimestamp();
		string GetTimezone();
		string GetDistinctId();
		/// <summary>
		/// The remaining four values are looked up per product id.
		/// </summary>
		string GetPrice(string productId);
		string GetCurrency(string productId);
		string GetOfferId(string productId);
		string GetUsdPrice(string productId);
	}
}

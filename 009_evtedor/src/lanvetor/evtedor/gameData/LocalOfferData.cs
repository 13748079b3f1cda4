using elravan.clientapi;

namespace lanvetor.evtedor.gameData
{
	/// <summary>
	/// An offer made for this player alone (the local offer); it has what every offer has.
	/// </summary>
	public class LocalOfferData: OfferData, IDispatcher
	{
		public LocalOfferData(object value): base(value)
		{
		}
	}
}

/*
 * Adds nothing to MapItem; construction and dispatch come entirely from the base.
 */
using elravan.clientapi;

namespace lanvetor.evtedor.gameData
{
	public class Headquarters: MapItem, IDispatcher
	{
		public Headquarters(object value): base(value)
		{
		}
	}
}

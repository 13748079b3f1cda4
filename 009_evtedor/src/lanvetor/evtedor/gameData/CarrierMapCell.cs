using elravan.clientapi;
using System;
using System.Collections.Generic;

namespace lanvetor.evtedor.gameData
{
	/// <summary>
	/// The cell of the global map where a clan carrier stands: a global map cell.
	/// </summary>
	public class CarrierMapCell: GlobalMapCell, IDispatcher
	{
		public CarrierMapCell(object value): base(value)
		{
		}
	}
}

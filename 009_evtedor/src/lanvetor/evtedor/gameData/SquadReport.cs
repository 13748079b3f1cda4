using elravan.clientapi;
using System;
using System.Collections.Generic;

namespace lanvetor.evtedor.gameData
{
	/// <summary>
	/// One squad of a battle report (BattleReport.squads), as the client state names it: the
	/// generated state family's SquadReport, which holds its fields and Dispatch.
	/// </summary>
	public class SquadReport: global::evtedor.lanvetor.stateTypes.SquadReport, IDispatcher
	{
		public SquadReport(object value): base(value)
		{
		}
	}
}

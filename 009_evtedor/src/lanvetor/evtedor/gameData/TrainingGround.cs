using elravan.clientapi;
using System;
using System.Collections.Generic;

namespace lanvetor.evtedor.gameData
{
	/// <summary>
	/// A training ground on the player's map: a map item whose squad (PlayerData.squads, by the
	/// ground's item id) trains there.
	/// </summary>
	public class TrainingGround: MapItem, IDispatcher
	{
		public TrainingGround(object value): base(value)
		{
		}
	}
}

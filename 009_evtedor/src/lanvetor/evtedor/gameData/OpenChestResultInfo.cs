using System;

namespace lanvetor.evtedor.gameData
{
	/// <summary>
	/// The rewards of one chest opened on the player's behalf (an inbox message's chests, a clan
	/// donation level): the chest's def id and what came out of it.
	/// </summary>
	public class OpenChestResultInfo
	{
		public string chest
		{
			get
			{
				return this._chest;
			}
		}

		public OpenChestResult[] result
		{
			get
			{
				return this._result;
			}
		}

		protected string _chest;

		protected OpenChestResult[] _result;

		public OpenChestResultInfo(object value)
		{
			this._chest = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "chest", 1169598145, true));
			haxe.root.Array source = (haxe.root.Array)haxe.lang.Runtime.getField(value, "result", 142895325, true);
			this._result = new OpenChestResult[source.length];
			for (int i = 0; i < source.length; i++)
			{
				this._result[i] = new OpenChestResult(source[i]);
			}
		}
	}
}

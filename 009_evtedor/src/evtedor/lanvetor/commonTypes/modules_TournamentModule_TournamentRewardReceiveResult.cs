/*
 * Reads a tournament reward with two optional members, a chestId string and a real integer, each
 * left null when its field is absent.
 */
namespace evtedor.lanvetor.commonTypes
{
	public class modules_TournamentModule_TournamentRewardReceiveResult
	{
		protected string _chestId;
		/// <summary>
		/// Nullable so that a missing real is null rather than 0. When present, it is converted
		/// with Runtime.toInt.
		/// </summary>
		protected int? _real;
		public modules_TournamentModule_TournamentRewardReceiveResult(object value)
		{
			if (haxe.root.Reflect.hasField(value, "chestId"))
			{
				this._chestId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "chestId", 499046652, true));
			}
			if (haxe.root.Reflect.hasField(value, "real"))
			{
				this._real = haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "real", 1269255006, true));
			}
		}
		public int? real
		{
			get
			{
				return this._get_real();
			}
		}
		public string chestId
		{
			get
			{
				return this._get_chestId();
			}
		}
		protected string _get_chestId()
		{
			return this._chestId;
		}
		protected int? _get_real()
		{
			return this._real;
		}
	}
}

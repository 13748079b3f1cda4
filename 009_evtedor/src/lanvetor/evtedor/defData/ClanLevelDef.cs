using System;
using haxe.lang;

namespace lanvetor.evtedor.defData
{
	/// <summary>
	/// One clan level: the clan experience it starts at.
	/// </summary>
	public class ClanLevelDef
	{
		public ClanLevelDef(object value) {
			this._exp = (int) Runtime.getField_f(value, "exp", 5049501, true);
		}

		public int exp
		{
			get { return this._get_exp(); }
		}

		protected int _get_exp() {
			return this._exp;
		}

		protected int _exp;
	}
}

using System;
using haxe.lang;

namespace lanvetor.evtedor.defData
{
	/// <summary>
	/// One grade of a clan perk pack: how long its research takes, in milliseconds.
	/// </summary>
	public class ClanPerkGradeDef
	{
		public ClanPerkGradeDef(object value) {
			this._researchTime = Runtime.getField_f(value, "researchTime", 422874376, true);
		}

		public double researchTime
		{
			get { return this._get_researchTime(); }
		}

		protected double _get_researchTime() {
			return this._researchTime;
		}

		protected double _researchTime;
	}
}

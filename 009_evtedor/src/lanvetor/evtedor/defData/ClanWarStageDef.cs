using System;
using System.Collections.Generic;
using haxe.lang;

namespace lanvetor.evtedor.defData
{
	/// <summary>
	/// One stage of a clan war (scout, firstPeriod, secondPeriod): how long it lasts and the attacks
	/// each member gets in it.
	/// </summary>
	public class ClanWarStageDef
	{
		public ClanWarStageDef(object value) {
			this._attacks = (int) Runtime.getField_f(value, "attacks", 770462635, true);
			this._duration = Runtime.getField_f(value, "duration", 344854356, true);
		}

		protected int _attacks;

		public int attacks
		{
			get { return this._attacks; }
		}

		protected double _duration;

		public double duration
		{
			get { return this._duration; }
		}
	}
}

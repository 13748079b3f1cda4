using System;
using System.Collections.Generic;
using haxe.lang;

namespace lanvetor.evtedor.defData
{
	/// <summary>
	/// A step of the clan war points multiplier: the multiplier the war points get once the enemy
	/// carrier's health is down to fromHpPct percent.
	/// </summary>
	public class WarPointsMultiplierDef
	{
		public WarPointsMultiplierDef(object value) {
			this._multiplier = Runtime.getField_f(value, "multiplier", 18409345, true);
			this._fromHpPct = (int)Runtime.getField_f(value, "fromHpPct", 1618620207, true);
		}

		protected int _fromHpPct;

		protected double _multiplier;

		public double multiplier
		{
			get { return this._multiplier; }
		}

		public int fromHpPct
		{
			get { return this._fromHpPct; }
		}
	}
}

using System;
using System.Collections.Generic;
using haxe.lang;

namespace lanvetor.evtedor.defData
{
	/// <summary>
	/// A step of the clan war points multiplier.
	/// </summary>
	public class WarPointsMultiplierDef
	{
		public WarPointsMultiplierDef(object value) {
			this._multiplier = Runtime.getField_f(value, "multiplier", 18409345, true);
		}

		protected double _multiplier;

		public double multiplier
		{
			get { return this._multiplier; }
		}
	}
}

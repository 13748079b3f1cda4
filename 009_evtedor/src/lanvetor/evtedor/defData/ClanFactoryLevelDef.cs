using System;

namespace lanvetor.evtedor.defData
{
	/// <summary>
	/// A clan factory level: a generator level with the factor on the real-money price of a speed-up.
	/// </summary>
	public class ClanFactoryLevelDef : ResGeneratorLevelDef
	{
		public ClanFactoryLevelDef(object value) : base(value) {
			this._speedUpCostMultiplier = haxe.lang.Runtime.getField_f(value, "speedUpCostMultiplier", 1800593808, true);
		}

		protected double _speedUpCostMultiplier;

		public double speedUpCostMultiplier
		{
			get
			{
				return this._speedUpCostMultiplier;
			}
		}
	}
}

using System;

namespace lanvetor.evtedor.defData
{
	/// <summary>
	/// A carrier cleaner level: how many parts of the carrier are cleared.
	/// </summary>
	public class CarrierCleanerLevelDef : MapItemLevelDef
	{
		public CarrierCleanerLevelDef(object value) : base(value) {
			this._clearCounter = (int)haxe.lang.Runtime.getField_f(value, "clearCounter", 2027446511, true);
		}

		protected int _clearCounter;

		public int clearCounter
		{
			get
			{
				return this._clearCounter;
			}
		}
	}
}

/*
 * Map-item definition whose levels are built as CarrierCleanerLevelDef objects, one per element of
 * the level array, in the same order.
 */
using System;

namespace lanvetor.evtedor.defData
{
	/// <summary>
	/// The clan carrier's cleaner; its levels are CarrierCleanerLevelDef.
	/// </summary>
	public class CarrierCleanerDef : MapItemDef
	{
		public CarrierCleanerDef(object value) : base(value) {
		}

		protected override lanvetor.evtedor.defData.MapItemLevelDef[] _init_levels(object value) {
			haxe.root.Array array = ((haxe.root.Array)(value));
			int count = array.length;
			CarrierCleanerLevelDef[] result = new CarrierCleanerLevelDef[count];
			// count-- tests before decrementing, so indexes length-1 down to 0 are filled, and an
			// empty array gives an empty result.
			while ((count--) > 0) {
				result[count] = new CarrierCleanerLevelDef(array.__get(count));
			}

			return ((lanvetor.evtedor.defData.MapItemLevelDef[])(result));
		}
	}
}

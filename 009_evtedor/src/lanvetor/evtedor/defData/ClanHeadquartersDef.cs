/*
 * Resource-storage definition whose levels are HeadquartersLevelDef objects, one per element of
 * the level array, in the same order.
 */
using System;

namespace lanvetor.evtedor.defData
{
	/// <summary>
	/// The clan carrier's headquarters: a resource storage whose levels are HeadquartersLevelDef.
	/// </summary>
	public class ClanHeadquartersDef : ResourceStorageBaseDef
	{
		public ClanHeadquartersDef(object value) : base(value) {
		}

		protected override lanvetor.evtedor.defData.MapItemLevelDef[] _init_levels(object value) {
			haxe.root.Array array = ((haxe.root.Array)(value));
			int count = array.length;
			// The array is returned as MapItemLevelDef[] through array covariance, so storing any
			// other level type in it later throws at run time.
			HeadquartersLevelDef[] result = new HeadquartersLevelDef[count];
			while ((count--) > 0) {
				result[count] = new HeadquartersLevelDef(array.__get(count));
			}

			return ((lanvetor.evtedor.defData.MapItemLevelDef[])(result));
		}
	}
}

/*
 * Supplies the level list for a dock by overriding _init_levels, so each raw level entry becomes a
 * DockLevelDef.
 */
using System;

namespace lanvetor.evtedor.defData
{
	public class DockDef : MapItemDef
	{
		public DockDef(object value) : base(value) {
		}

		protected override lanvetor.evtedor.defData.MapItemLevelDef[] _init_levels(object value) {
			haxe.root.Array array = ((haxe.root.Array)(value));
			int count = array.length;
			DockLevelDef[] result = new DockLevelDef[count];
			// Fills from the end: for three entries it writes 2, 1, 0, keeping source order.
			while ((count--) > 0) {
				result[count] = new DockLevelDef(array.__get(count));
			}

			return ((lanvetor.evtedor.defData.MapItemLevelDef[])(result));
		}
	}
}

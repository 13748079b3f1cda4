using System;

namespace lanvetor.evtedor.defData
{
	/// <summary>
	/// The clan carrier's factory: a resource generator (isotopes) whose levels are ClanFactoryLevelDef.
	/// </summary>
	public class ClanFactoryDef : ResGeneratorDef
	{
		public ClanFactoryDef(object value) : base(value) {
		}

		protected override lanvetor.evtedor.defData.MapItemLevelDef[] _init_levels(object value) {
			// The levels value must be an array; the cast throws otherwise.
			haxe.root.Array array = ((haxe.root.Array)(value));
			int count = array.length;
			ClanFactoryLevelDef[] result = new ClanFactoryLevelDef[count];
			// Fills from the last index down, so result keeps the config order.
			while ((count--) > 0) {
				result[count] = new ClanFactoryLevelDef(array.__get(count));
			}

			return ((lanvetor.evtedor.defData.MapItemLevelDef[])(result));
		}
	}
}

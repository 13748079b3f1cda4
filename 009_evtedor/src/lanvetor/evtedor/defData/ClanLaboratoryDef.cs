using System;

namespace lanvetor.evtedor.defData
{
	/// <summary>
	/// The clan carrier's laboratory, where the clan researches perk grades; its levels are ClanLaboratoryLevelDef.
	/// </summary>
	public class ClanLaboratoryDef : MapItemDef
	{
		public ClanLaboratoryDef(object value) : base(value) {
		}

		protected override lanvetor.evtedor.defData.MapItemLevelDef[] _init_levels(object value) {
			// The levels value must be an array; the cast throws otherwise.
			haxe.root.Array array = ((haxe.root.Array)(value));
			int count = array.length;
			ClanLaboratoryLevelDef[] result = new ClanLaboratoryLevelDef[count];
			// Fills from the last index down, so result keeps the config order.
			while ((count--) > 0) {
				result[count] = new ClanLaboratoryLevelDef(array.__get(count));
			}

			return ((lanvetor.evtedor.defData.MapItemLevelDef[])(result));
		}
	}
}

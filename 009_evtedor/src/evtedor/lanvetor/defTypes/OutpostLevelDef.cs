/*
 * Adds nothing to MapItemLevelDef; it only gives outpost levels their own type.
 */
using haxe.lang;

namespace lanvetor.evtedor.defData {
	public class OutpostLevelDef : global::lanvetor.evtedor.defData.MapItemLevelDef {
		public OutpostLevelDef(object value) : base(value) {
		}
		
		
	}
}

/*
 * Adds nothing to GlobalMapCellDef; the constructor only forwards the object.
 */
using haxe.lang;
namespace evtedor.lanvetor.defTypes{
	public class GlobalMapCellZoneDef : global::evtedor.lanvetor.defTypes.GlobalMapCellDef {
		
		public GlobalMapCellZoneDef(object value) : base(value) {
		}
	}
}

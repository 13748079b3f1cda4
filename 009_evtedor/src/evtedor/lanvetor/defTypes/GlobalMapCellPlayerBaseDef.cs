/*
 * Adds nothing to GlobalMapCellDef; the constructor only forwards the object.
 */
using haxe.lang;
namespace evtedor.lanvetor.defTypes{
	public class GlobalMapCellPlayerBaseDef : global::evtedor.lanvetor.defTypes.GlobalMapCellDef {
		
		public GlobalMapCellPlayerBaseDef(object value) : base(value) {
		}
	}
}

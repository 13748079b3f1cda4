using haxe.lang;

namespace evtedor.lanvetor.defTypes {
	/// <summary>
	/// Outpost level with no fields beyond those of MapItemLevelDef.
	/// </summary>
	public class OutpostLevelDef : global::evtedor.lanvetor.defTypes.MapItemLevelDef {
		public OutpostLevelDef(object value) : base(value) {
		}
		
		
	}
}

using haxe.lang;
using System;

namespace evtedor.lanvetor.defTypes {
	/// <summary>
	/// Storage subtype. Overriding _init_levels replaces the factory-based level creation of
	/// ResourceStorageDef.
	/// </summary>
	public class SafeBoxDef : global::evtedor.lanvetor.defTypes.ResourceStorageDef {
		public SafeBoxDef(object value) : base(value) {
		}
		
		
		/// <summary>
		/// Builds SafeBoxLevelDef directly, in source order.
		/// </summary>
		protected override global::evtedor.lanvetor.defTypes.MapItemLevelDef[] _init_levels(object value) {
			global::haxe.root.Array levelValues = ((global::haxe.root.Array) (value) );
			int levelCount = ( levelValues.length );
			global::evtedor.lanvetor.defTypes.SafeBoxLevelDef[] levels = new global::evtedor.lanvetor.defTypes.SafeBoxLevelDef[levelCount];
			while (( ( levelCount-- ) > 0 )) {
				levels[levelCount] = new global::evtedor.lanvetor.defTypes.SafeBoxLevelDef(levelValues.__get(levelCount));
			}
			return levels;
		}
		
		
	}
}

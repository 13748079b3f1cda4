using haxe.lang;
using System;

namespace evtedor.lanvetor.defTypes {
	/// <summary>
	/// Resource generator whose level table holds ResGeneratorLevelDef entries.
	/// </summary>
	public class ResGeneratorDef : global::evtedor.lanvetor.defTypes.MapItemDef {
		public ResGeneratorDef(object value) : base(value) {
		}
		
		
		/// <summary>
		/// Requires an Array, and the result keeps the source index order.
		/// </summary>
		protected override global::evtedor.lanvetor.defTypes.MapItemLevelDef[] _init_levels(object value) {
			global::haxe.root.Array levelValues = ((global::haxe.root.Array) (value) );
			int levelCount = ( levelValues.length );
			global::evtedor.lanvetor.defTypes.ResGeneratorLevelDef[] levels = new global::evtedor.lanvetor.defTypes.ResGeneratorLevelDef[levelCount];
			while (( ( levelCount-- ) > 0 )) {
				levels[levelCount] = new global::evtedor.lanvetor.defTypes.ResGeneratorLevelDef(levelValues.__get(levelCount));
			}
			return levels;
		}
		
		
	}
}

/*
 * Specializes MapItemDef so each level is a ResGeneratorLevelDef carrying capacity and rate maps.
 */
using haxe.lang;
using System;

namespace lanvetor.evtedor.defData {
	public class ResGeneratorDef : global::lanvetor.evtedor.defData.MapItemDef {
		public ResGeneratorDef(object value) : base(value) {
		}
		
		
		/// <summary>
		/// Casts the raw levels to a Haxe Array and fills the result from last index to first at
		/// matching positions. The ResGeneratorLevelDef[] is returned typed as the base level
		/// array.
		/// </summary>
		protected override global::lanvetor.evtedor.defData.MapItemLevelDef[] _init_levels(object value) {
			global::haxe.root.Array levelValues = ((global::haxe.root.Array) (value) );
			int levelCount = ( levelValues.length );
			global::lanvetor.evtedor.defData.ResGeneratorLevelDef[] levels = new global::lanvetor.evtedor.defData.ResGeneratorLevelDef[levelCount];
			while (( ( levelCount-- ) > 0 )) {
				levels[levelCount] = new global::lanvetor.evtedor.defData.ResGeneratorLevelDef(levelValues.__get(levelCount));
			}
			return levels;
		}
		
		
	}
}

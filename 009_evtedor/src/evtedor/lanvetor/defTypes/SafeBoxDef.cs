/*
 * Specializes ResourceStorageDef so each level is a SafeBoxLevelDef.
 */
using haxe.lang;
using System;

namespace lanvetor.evtedor.defData {
	public class SafeBoxDef : global::lanvetor.evtedor.defData.ResourceStorageDef {
		public SafeBoxDef(object value) : base(value) {
		}
		
		
		/// <summary>
		/// Replaces ResourceStorageDef's override: levels are built with new rather than through
		/// ChildClassFactory, so every element is exactly a SafeBoxLevelDef.
		/// </summary>
		protected override global::lanvetor.evtedor.defData.MapItemLevelDef[] _init_levels(object value) {
			global::haxe.root.Array levelValues = ((global::haxe.root.Array) (value) );
			int levelCount = ( levelValues.length );
			global::lanvetor.evtedor.defData.SafeBoxLevelDef[] levels = new global::lanvetor.evtedor.defData.SafeBoxLevelDef[levelCount];
			while (( ( levelCount-- ) > 0 )) {
				levels[levelCount] = new global::lanvetor.evtedor.defData.SafeBoxLevelDef(levelValues.__get(levelCount));
			}
			return levels;
		}
		
		
	}
}

/*
 * Specializes MapItemDef so that the level list is built from OutpostLevelDef objects.
 */
using haxe.lang;
using System;

namespace lanvetor.evtedor.defData {
	public class OutpostDef : global::lanvetor.evtedor.defData.MapItemDef {
		public OutpostDef(object value) : base(value) {
		}
		
		
		/// <summary>
		/// Casts the raw levels value to a Haxe Array and returns an OutpostLevelDef[] typed as
		/// MapItemLevelDef[]. Because of array covariance, storing a different level subtype into
		/// that array later would throw ArrayTypeMismatchException.
		/// </summary>
		protected override global::lanvetor.evtedor.defData.MapItemLevelDef[] _init_levels(object value) {
			global::haxe.root.Array levelValues = ((global::haxe.root.Array) (value) );
			int levelCount = ( levelValues.length );
			global::lanvetor.evtedor.defData.OutpostLevelDef[] levels = new global::lanvetor.evtedor.defData.OutpostLevelDef[levelCount];
			while (( ( levelCount-- ) > 0 )) {
				levels[levelCount] = new global::lanvetor.evtedor.defData.OutpostLevelDef(levelValues.__get(levelCount));
			}
			return levels;
		}
		
		
	}
}

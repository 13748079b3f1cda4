using haxe.lang;
using System;

namespace evtedor.lanvetor.defTypes {
	/// <summary>
	/// Map item whose level table holds OutpostLevelDef entries, built when the base constructor
	/// calls _init_levels.
	/// </summary>
	public class OutpostDef : global::evtedor.lanvetor.defTypes.MapItemDef {
		public OutpostDef(object value) : base(value) {
		}
		
		
		/// <summary>
		/// Receives the raw levels value, which must be a haxe Array. Index i of the result matches
		/// source index i.
		/// </summary>
		protected override global::evtedor.lanvetor.defTypes.MapItemLevelDef[] _init_levels(object value) {
			global::haxe.root.Array levelValues = ((global::haxe.root.Array) (value) );
			int levelCount = ( levelValues.length );
			global::evtedor.lanvetor.defTypes.OutpostLevelDef[] levels = new global::evtedor.lanvetor.defTypes.OutpostLevelDef[levelCount];
			while (( ( levelCount-- ) > 0 )) {
				levels[levelCount] = new global::evtedor.lanvetor.defTypes.OutpostLevelDef(levelValues.__get(levelCount));
			}
			return levels;
		}
		
		
	}
}

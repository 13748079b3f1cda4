/*
 * Adds maxHeroLevel to the base level fields: base(value) reads health, states and the rest first,
 * then this constructor reads maxHeroLevel from the same object and truncates it toward zero.
 */
namespace lanvetor.evtedor.defData {
	using global::System;
	using global::System.Collections.Generic;
	using global::evtedor.lanvetor.commonTypes;
	using lanvetor.evtedor.defData;
	
	public class MercenaryCenterLevelDef : global::lanvetor.evtedor.defData.MapItemLevelDef {
		public MercenaryCenterLevelDef(object value):base(value) {
			unchecked {
				this._maxHeroLevel = ((int) (global::haxe.lang.Runtime.getField_f(value, "maxHeroLevel", ((int) (1178174438)), true)) );
			}
		}
		
		protected int _maxHeroLevel;
		
		public int maxHeroLevel {
			get {
				return this._get_maxHeroLevel();
			}
		}
		
		protected int _get_maxHeroLevel() {
			unchecked {
				return this._maxHeroLevel;
			}
		}
		
	}
}

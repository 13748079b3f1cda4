/*
 * Adds a required clear entry to the base level fields, wrapping the raw clear value in an
 * ObstacleLevelDef_clear after base(value) has read health, states and the other shared fields.
 */
namespace lanvetor.evtedor.defData {
	using global::System;
	using global::System.Collections.Generic;
	using global::evtedor.lanvetor.commonTypes;
	using lanvetor.evtedor.defData;
	
	public class ObstacleLevelDef : global::lanvetor.evtedor.defData.MapItemLevelDef {
		public ObstacleLevelDef(object value):base(value) {
			unchecked {
				// clear is read without a hasField guard, unlike the optional upgrade in the base
				// level.
				this._clear = new global::lanvetor.evtedor.defData.ObstacleLevelDef_clear(global::haxe.lang.Runtime.getField(value, "clear", ((int) (1213952397)), true));
			}
		}
		
		protected global::lanvetor.evtedor.defData.ObstacleLevelDef_clear _clear;
		
		public global::lanvetor.evtedor.defData.ObstacleLevelDef_clear clear {
			get {
				return this._get_clear();
			}
		}
		
		protected global::lanvetor.evtedor.defData.ObstacleLevelDef_clear _get_clear() {
			unchecked {
				return this._clear;
			}
		}
		
	}
}

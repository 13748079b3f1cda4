namespace evtedor.lanvetor.defTypes {
	using global::System;
	using global::System.Collections.Generic;
	using evtedor.lanvetor.commonTypes;
	using evtedor.lanvetor.defTypes;
	
	/// <summary>
	/// An obstacle level that adds required data for clearing the obstacle.
	/// </summary>
	public class ObstacleLevelDef : global::evtedor.lanvetor.defTypes.MapItemLevelDef {
		public ObstacleLevelDef(object value):base(value) {
			unchecked {
				// "clear" is read with no hasField guard, so every obstacle level is expected to
				// supply it.
				this._clear = new global::evtedor.lanvetor.defTypes.ObstacleLevelDef_clear(global::haxe.lang.Runtime.getField(value, "clear", ((int) (1213952397)), true));
			}
		}
		
		protected global::evtedor.lanvetor.defTypes.ObstacleLevelDef_clear _clear;
		
		public global::evtedor.lanvetor.defTypes.ObstacleLevelDef_clear clear {
			get {
				return this._get_clear();
			}
		}
		
		protected global::evtedor.lanvetor.defTypes.ObstacleLevelDef_clear _get_clear() {
			unchecked {
				return this._clear;
			}
		}
		
	}
}

/*
 * Copies two numeric settings, maxLoosings and upperLevel, from a raw object into int fields and
 * exposes them through read-only properties backed by protected getters.
 */
namespace lanvetor.evtedor.defData {
	using global::System;
	using global::System.Collections.Generic;

	public class LooseBlocker {
		public LooseBlocker(object value) {
			unchecked {
				// The int cast truncates the getField_f result toward zero, so 3.7 is stored as 3.
				this._maxLoosings = ((int) (global::haxe.lang.Runtime.getField_f(value, "maxLoosings", ((int) (2101979644)), true)) );
				this._upperLevel = ((int) (global::haxe.lang.Runtime.getField_f(value, "upperLevel", ((int) (871377090)), true)) );
			}
		}
		
		protected int _maxLoosings;
		
		protected int _upperLevel;
		
		public int upperLevel {
			get {
				return this._get_upperLevel();
			}
		}
		
		public int maxLoosings {
			get {
				return this._get_maxLoosings();
			}
		}
		
		
		protected int _get_maxLoosings() {
			unchecked {
				return this._maxLoosings;
			}
		}
		
		
		protected int _get_upperLevel() {
			unchecked {
				return this._upperLevel;
			}
		}
		
	}
}

/*
 * Stores a minPower and maxPower pair read from a raw object, each truncated toward zero by the
 * int cast. The values are kept exactly as given, with no ordering between them enforced here.
 */
namespace lanvetor.evtedor.defData {
	using global::System;
	using global::System.Collections.Generic;

	public class MinePower {
		public MinePower(object value) {
			unchecked {
				this._maxPower = ((int) (global::haxe.lang.Runtime.getField_f(value, "maxPower", ((int) (1891081921)), true)) );
				this._minPower = ((int) (global::haxe.lang.Runtime.getField_f(value, "minPower", ((int) (1037154579)), true)) );
			}
		}
		
		protected int _maxPower;
		
		protected int _minPower;
		
		public int minPower {
			get {
				return this._get_minPower();
			}
		}
		
		public int maxPower {
			get {
				return this._get_maxPower();
			}
		}
		
		protected int _get_maxPower() {
			unchecked {
				return this._maxPower;
			}
		}
		
		
		protected int _get_minPower() {
			unchecked {
				return this._minPower;
			}
		}
		
	}
}

/*
 * Holds a level and a name read unconditionally from a raw object. level is truncated toward zero
 * by the int cast, so 5.9 becomes 5, and name passes through Runtime.toString.
 */
namespace lanvetor.evtedor.defData {
	using global::System;
	using global::System.Collections.Generic;

	public class NpcBaseDef {
		public NpcBaseDef(object value) {
			unchecked {
				this._level = ((int) (global::haxe.lang.Runtime.getField_f(value, "level", ((int) (1919096196)), true)) );
				this._name = ((string) (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "name", ((int) (1224700491)), true))) );
			}
		}
		
		protected int _level;
		
		protected string _name;
		
		public string name {
			get {
				return this._get_name();
			}
		}
		
		public int level {
			get {
				return this._get_level();
			}
		}
		
		protected int _get_level() {
			unchecked {
				return this._level;
			}
		}
		
		
		protected string _get_name() {
			unchecked {
				return ((string) (this._name) );
			}
		}
		
	}
}

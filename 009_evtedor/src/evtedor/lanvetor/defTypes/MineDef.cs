/*
 * Extends MapItemDef with four int settings and builds its levels as MineLevelDef objects. The
 * base constructor runs first and calls the _init_levels override from inside itself, so the
 * levels exist before damageRange, shotDelay, triggerPeriod and triggerRange are read. Each of
 * these four values is truncated toward zero by the int cast, so 7.6 becomes 7.
 */
namespace lanvetor.evtedor.defData {
	using global::System;
	using global::System.Collections.Generic;
	using global::evtedor.lanvetor.commonTypes;
	using lanvetor.evtedor.defData;
	
	public class MineDef : global::lanvetor.evtedor.defData.MapItemDef {
		public MineDef(object value):base(value) {
			unchecked {
				// These four fields are still 0 while _init_levels runs, so the level builder must
				// not read them.
				this._damageRange = ((int) (global::haxe.lang.Runtime.getField_f(value, "damageRange", ((int) (1148949198)), true)) );
				this._shotDelay = ((int) (global::haxe.lang.Runtime.getField_f(value, "shotDelay", ((int) (1383671849)), true)) );
				this._triggerPeriod = ((int) (global::haxe.lang.Runtime.getField_f(value, "triggerPeriod", ((int) (2146362457)), true)) );
				this._triggerRange = ((int) (global::haxe.lang.Runtime.getField_f(value, "triggerRange", ((int) (1656083813)), true)) );
			}
		}
		
		protected int _damageRange;
		
		protected int _shotDelay;
		
		protected int _triggerPeriod;
		
		protected int _triggerRange;
		
		public int triggerRange {
			get {
				return this._get_triggerRange();
			}
		}
		
		public int triggerPeriod {
			get {
				return this._get_triggerPeriod();
			}
		}
		
		public int shotDelay {
			get {
				return this._get_shotDelay();
			}
		}
		
		public int damageRange {
			get {
				return this._get_damageRange();
			}
		}
		
		protected int _get_damageRange() {
			unchecked {
				return this._damageRange;
			}
		}
		
		
		/// <summary>
		/// Builds each level with new MineLevelDef rather than through the factory, filling from
		/// the last index down to 0; an empty list gives an empty array.
		/// </summary>
		protected override global::lanvetor.evtedor.defData.MapItemLevelDef[] _init_levels(object value) {
			unchecked {
				global::lanvetor.evtedor.defData.MineLevelDef[] tmp;
				haxe.root.Array tmp1 = ((global::haxe.root.Array) (value) );
				int tmp2 = tmp1.length;
				global::lanvetor.evtedor.defData.MineLevelDef[] tmp3 = new global::lanvetor.evtedor.defData.MineLevelDef[tmp2];
				while (tmp2-- > 0) {
					tmp3[tmp2] = new global::lanvetor.evtedor.defData.MineLevelDef(tmp1.__get(tmp2));
				}
				
				tmp = ((global::lanvetor.evtedor.defData.MineLevelDef[]) (tmp3) );
				// The returned array is a MineLevelDef[] at run time, so writing any other
				// MapItemLevelDef into it through the base-typed field throws
				// ArrayTypeMismatchException.
				return ((global::lanvetor.evtedor.defData.MapItemLevelDef[]) (tmp) );
			}
		}
		
		protected int _get_shotDelay() {
			unchecked {
				return this._shotDelay;
			}
		}
		
		
		protected int _get_triggerPeriod() {
			unchecked {
				return this._triggerPeriod;
			}
		}
		
		
		protected int _get_triggerRange() {
			unchecked {
				return this._triggerRange;
			}
		}
		
	}
}

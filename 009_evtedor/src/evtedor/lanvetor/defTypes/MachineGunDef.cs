/*
 * Extends TowerDef with one int, spread, and replaces the level builder so that every level entry
 * is created by ChildClassFactory under the TowerLevelDef name and stored in a TowerLevelDef
 * array.
 */
namespace lanvetor.evtedor.defData {
	using global::System;
	using global::System.Collections.Generic;
	using global::evtedor.lanvetor.commonTypes;
	using lanvetor.evtedor.defData;
	
	public class MachineGunDef : global::lanvetor.evtedor.defData.TowerDef {
		public MachineGunDef(object value):base(value) {
			unchecked {
				// spread is assigned only after the base constructor has finished, so any code run
				// by the base constructor that reads it sees 0.
				this._spread = ((int) (global::haxe.lang.Runtime.getField_f(value, "spread", ((int) (1133691507)), true)) );
			}
		}
		
		protected int _spread;
		
		public int spread {
			get {
				return this._get_spread();
			}
		}
		
		protected override global::lanvetor.evtedor.defData.MapItemLevelDef[] _init_levels(object value) {
			unchecked {
				global::lanvetor.evtedor.defData.TowerLevelDef[] tmp;
				haxe.root.Array tmp1 = ((global::haxe.root.Array) (value) );
				int tmp2 = tmp1.length;
				global::lanvetor.evtedor.defData.TowerLevelDef[] tmp3 = new global::lanvetor.evtedor.defData.TowerLevelDef[tmp2];
				while (tmp2-- > 0) {
					// The factory result is cast to TowerLevelDef, so a factory that returns
					// another type makes this cast throw.
					tmp3[tmp2] = ((global::lanvetor.evtedor.defData.TowerLevelDef) (global::lanvetor.ChildClassFactory.@create<object>("lanvetor.evtedor.defData.TowerLevelDef", ((object) (tmp1.__get(tmp2)) ))) );
				}
				
				tmp = ((global::lanvetor.evtedor.defData.TowerLevelDef[]) (tmp3) );
				// At run time the array is still a TowerLevelDef[], so storing any other
				// MapItemLevelDef into it through a base-typed reference throws
				// ArrayTypeMismatchException.
				return ((global::lanvetor.evtedor.defData.MapItemLevelDef[]) (tmp) );
			}
		}
		
		
		protected int _get_spread() {
			unchecked {
				return this._spread;
			}
		}
		
	}
}

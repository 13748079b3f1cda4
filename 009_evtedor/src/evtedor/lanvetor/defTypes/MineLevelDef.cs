/*
 * Adds a per-level build cost map and a damage value to the base level fields, reading both from
 * the same raw object after base(value) has finished.
 */
namespace lanvetor.evtedor.defData {
	using global::System;
	using global::System.Collections.Generic;
	using global::evtedor.lanvetor.commonTypes;
	using lanvetor.evtedor.defData;
	
	public class MineLevelDef : global::lanvetor.evtedor.defData.MapItemLevelDef {
		public MineLevelDef(object value):base(value) {
			unchecked {
				global::System.Collections.Generic.Dictionary<string, int> tmp;
				// buildCost is keyed by the raw object's field names, with each value converted by
				// Runtime.toInt. An object with fields a: 30 and b: 5 gives a mapped to 30 and b
				// mapped to 5, and Dictionary.Add throws if a name repeats.
				object tmp1 = global::haxe.lang.Runtime.getField(value, "buildCost", ((int) (1644229787)), true);
				global::System.Collections.Generic.Dictionary<string, int> tmp2 = new global::System.Collections.Generic.Dictionary<string, int>();
				int tmp3 = 0;
				haxe.root.Array tmp4 = global::haxe.root.Reflect.fields(tmp1);
				while (tmp3 < tmp4.length) {
					string tmp5 = global::haxe.lang.Runtime.toString(tmp4.__get(tmp3));
					tmp3++;
					tmp2.Add(tmp5, global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.@field(tmp1, tmp5)));
				}
				
				tmp = tmp2;
				this._buildCost = tmp;
				this._damage = ((int) (global::haxe.lang.Runtime.getField_f(value, "damage", ((int) (501518447)), true)) );
			}
		}
		
		/// <summary>
		/// Distinct from the buildCost held by MapItemDef; this map is stored per level.
		/// </summary>
		protected global::System.Collections.Generic.Dictionary<string, int> _buildCost;
		
		protected int _damage;
		
		public int damage {
			get {
				return this._get_damage();
			}
		}
		
		public global::System.Collections.Generic.Dictionary<string, int> buildCost {
			get {
				return this._get_buildCost();
			}
		}
		
		protected global::System.Collections.Generic.Dictionary<string, int> _get_buildCost() {
			unchecked {
				return this._buildCost;
			}
		}
		
		
		protected int _get_damage() {
			unchecked {
				return this._damage;
			}
		}
		
	}
}

/*
 * Reads one level of a map item: an optional defensePower, required health and restoreDuration, a
 * states map whose values are each wrapped in a MapItemStateDef, and an optional UpgradeDef.
 * Subclass level types call this constructor first through base(value) and then read their extra
 * fields from the same object. The states dictionary and upgrade object returned by the properties
 * are the stored instances.
 */
namespace lanvetor.evtedor.defData {
	using global::System;
	using global::System.Collections.Generic;

	public class MapItemLevelDef {
		public MapItemLevelDef(object value) {
			unchecked {
				if (global::haxe.root.Reflect.hasField(value, "defensePower")) {
					// defensePower stays null when the field is absent; when present, it is
					// converted with Runtime.toInt.
					this._defensePower = ((global::System.Nullable<int>) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "defensePower", ((int) (1528160869)), true))) );
				}
				
				// Both values are truncated toward zero by the int cast, so 99.9 becomes 99.
				this._health = ((int) (global::haxe.lang.Runtime.getField_f(value, "health", ((int) (2097555612)), true)) );
				this._restoreDuration = ((int) (global::haxe.lang.Runtime.getField_f(value, "restoreDuration", ((int) (1874669762)), true)) );
				global::System.Collections.Generic.Dictionary<string, global::lanvetor.evtedor.defData.MapItemStateDef> tmp;
				// states is keyed by the field names of the raw object, and each value is handed
				// to the MapItemStateDef constructor. A states object with fields a and b
				// therefore yields two state definitions keyed a and b.
				object tmp1 = global::haxe.lang.Runtime.getField(value, "states", ((int) (100391234)), true);
				global::System.Collections.Generic.Dictionary<string, global::lanvetor.evtedor.defData.MapItemStateDef> tmp2 = new global::System.Collections.Generic.Dictionary<string, global::lanvetor.evtedor.defData.MapItemStateDef>();
				int tmp3 = 0;
				haxe.root.Array tmp4 = global::haxe.root.Reflect.fields(tmp1);
				while (tmp3 < tmp4.length) {
					string tmp5 = global::haxe.lang.Runtime.toString(tmp4.__get(tmp3));
					tmp3++;
					// Dictionary.Add throws on a repeated key; an object with no fields gives an
					// empty map.
					tmp2.Add(tmp5, new global::lanvetor.evtedor.defData.MapItemStateDef(global::haxe.root.Reflect.@field(tmp1, tmp5)));
				}
				
				tmp = tmp2;
				this._states = tmp;
				// upgrade is left null when the level has no upgrade field, so readers must test
				// for null before using it.
				if (global::haxe.root.Reflect.hasField(value, "upgrade")) {
					this._upgrade = new global::lanvetor.evtedor.defData.UpgradeDef(global::haxe.lang.Runtime.getField(value, "upgrade", ((int) (1664201884)), true));
				}
				
			}
		}
		
		/// <summary>
		/// Null when the source had no defensePower field.
		/// </summary>
		protected global::System.Nullable<int> _defensePower;
		
		protected int _health;
		
		protected int _restoreDuration;
		
		protected global::System.Collections.Generic.Dictionary<string, global::lanvetor.evtedor.defData.MapItemStateDef> _states;
		
		protected global::lanvetor.evtedor.defData.UpgradeDef _upgrade;
		
		public global::lanvetor.evtedor.defData.UpgradeDef upgrade {
			get {
				return this._get_upgrade();
			}
		}
		
		public global::System.Collections.Generic.Dictionary<string, global::lanvetor.evtedor.defData.MapItemStateDef> states {
			get {
				return this._get_states();
			}
		}
		
		public int restoreDuration {
			get {
				return this._get_restoreDuration();
			}
		}
		
		public int health {
			get {
				return this._get_health();
			}
		}
		
		public global::System.Nullable<int> defensePower {
			get {
				return this._get_defensePower();
			}
		}
		
		protected global::System.Nullable<int> _get_defensePower() {
			unchecked {
				return this._defensePower;
			}
		}
		
		
		protected int _get_health() {
			unchecked {
				return this._health;
			}
		}
		
		
		protected int _get_restoreDuration() {
			unchecked {
				return this._restoreDuration;
			}
		}
		
		
		protected global::System.Collections.Generic.Dictionary<string, global::lanvetor.evtedor.defData.MapItemStateDef> _get_states() {
			unchecked {
				return this._states;
			}
		}
		
		
		protected global::lanvetor.evtedor.defData.UpgradeDef _get_upgrade() {
			unchecked {
				return this._upgrade;
			}
		}
		
	}
}

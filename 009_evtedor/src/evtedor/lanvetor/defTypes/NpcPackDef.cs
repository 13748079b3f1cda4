/*
 * Reads a list of map ids and a level range for an NPC pack. mapIds is copied into a string[]
 * through Runtime.toString, and minLevel and maxLevel are ints truncated toward zero.
 */
namespace lanvetor.evtedor.defData {
	using global::System;
	using global::System.Collections.Generic;

	public class NpcPackDef {
		public NpcPackDef(object value) {
			unchecked {
				string[] tmp;
				// The copy runs from the last index down to 0, so two ids keep their source order;
				// an empty list yields an empty array, not null.
				haxe.root.Array tmp1 = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(value, "mapIds", ((int) (956578556)), true)) );
				int tmp2 = tmp1.length;
				string[] tmp3 = new string[tmp2];
				while (tmp2-- > 0) {
					tmp3[tmp2] = global::haxe.lang.Runtime.toString(tmp1.__get(tmp2));
				}
				
				tmp = tmp3;
				this._mapIds = tmp;
				// No ordering between maxLevel and minLevel is enforced; both are stored as read.
				this._maxLevel = ((int) (global::haxe.lang.Runtime.getField_f(value, "maxLevel", ((int) (478177344)), true)) );
				this._minLevel = ((int) (global::haxe.lang.Runtime.getField_f(value, "minLevel", ((int) (1771733650)), true)) );
			}
		}
		
		protected string[] _mapIds;
		
		protected int _maxLevel;
		
		protected int _minLevel;
		
		public int minLevel {
			get {
				return this._get_minLevel();
			}
		}
		
		public int maxLevel {
			get {
				return this._get_maxLevel();
			}
		}
		
		public string[] mapIds {
			get {
				return this._get_mapIds();
			}
		}
		
		protected string[] _get_mapIds() {
			unchecked {
				return ((string[]) (this._mapIds) );
			}
		}
		
		
		protected int _get_maxLevel() {
			unchecked {
				return this._maxLevel;
			}
		}
		
		
		protected int _get_minLevel() {
			unchecked {
				return this._minLevel;
			}
		}
		
	}
}

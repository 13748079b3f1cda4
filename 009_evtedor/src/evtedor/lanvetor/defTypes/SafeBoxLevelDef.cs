/*
 * Adds a required integer protection to a storage level. Constructing one runs MapItemLevelDef
 * first, then reads the capacity map, then protection.
 */
using haxe.lang;

namespace lanvetor.evtedor.defData {
	public class SafeBoxLevelDef : global::lanvetor.evtedor.defData.ResourceStorageLevelDef {
		public SafeBoxLevelDef(object value) : base(value) {
			this._protection = ( ((int) (global::haxe.lang.Runtime.getField_f(((object) (value) ), "protection", 1684155417, true)) ) );
		}
		
		protected int _protection;
		
		public int protection {
			get {
				return this._get_protection();
			}
		}
		
		protected int _get_protection() {
			return this._protection;
		}
		
		
	}
}

/*
 * Extends TowerLevelDef with a required integer burst, which is read after the base constructor
 * and truncated toward zero by the int cast.
 */
using haxe.lang;

namespace lanvetor.evtedor.defData {
	public class RocketLauncherLevelDef : global::lanvetor.evtedor.defData.TowerLevelDef {
		public RocketLauncherLevelDef(object value) : base(value) {
			this._burst = ( ((int) (global::haxe.lang.Runtime.getField_f(((object) (value) ), "burst", 988919200, true)) ) );
		}
		
		protected int _burst;
		
		public int burst {
			get {
				return this._get_burst();
			}
		}
		
		protected int _get_burst() {
			return this._burst;
		}
		
		
	}
}

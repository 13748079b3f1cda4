/*
 * Extends MultiplierSkillDef with an optional battle type, an optional definition id, an integer
 * radius and a stat name. The base constructor runs first with the same input, and this
 * constructor then reads the four extra keys.
 */
using haxe.lang;

namespace lanvetor.evtedor.defData {
	public class RangeBuildingBoostSkillDef : global::lanvetor.evtedor.defData.MultiplierSkillDef {
		public RangeBuildingBoostSkillDef(object value) : base(value) {
			// Both strings are read only when present and otherwise stay null. When present, they
			// are stored as given by Runtime.toString.
			if (( global::haxe.root.Reflect.hasField(value, "battleType") )) {
				this._battleType = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(((object) (value) ), "battleType", 1517674514, true));
			}
			if (( global::haxe.root.Reflect.hasField(value, "defId") )) {
				this._defId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(((object) (value) ), "defId", 1461859584, true));
			}
			// radius is required and truncated toward zero by the int cast, so 4.6 becomes 4. stat
			// is also required.
			this._radius = ( ((int) (global::haxe.lang.Runtime.getField_f(((object) (value) ), "radius", 821481554, true)) ) );
			this._stat = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(((object) (value) ), "stat", 1281090516, true));
		}
		
		protected string _battleType;
		
		protected string _defId;
		
		protected int _radius;
		
		protected string _stat;
		
		public string stat {
			get {
				return this._get_stat();
			}
		}
		
		public int radius {
			get {
				return this._get_radius();
			}
		}
		
		public string defId {
			get {
				return this._get_defId();
			}
		}
		
		public string battleType {
			get {
				return this._get_battleType();
			}
		}
		
		protected string _get_battleType() {
			return this._battleType;
		}
		
		
		protected string _get_defId() {
			return this._defId;
		}
		
		
		protected int _get_radius() {
			return this._radius;
		}
		
		
		protected string _get_stat() {
			return this._stat;
		}
		
		
	}
}

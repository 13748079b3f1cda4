/*
 * Applies a building boost skill to map objects. For each object index from the query, the
 * callback checks whether the object matches the skill's def name and type filters; a filter left
 * null matches anything. Matching objects strictly within testRangeSq of the captured position
 * have their stats modified by power. The callback always returns queryRangeSq, which is kept
 * separate from the radius used for the boost test.
 */
using global::haxe.root;

namespace evtedor.battle.skills {
	public class BuildingBoost_applyDefender_134__Fun : global::haxe.lang.Function {
		
		public BuildingBoost_applyDefender_134__Fun(int testRangeSq, int queryRangeSq, int power, int posY, int posX, global::evtedor.battle.skills.BuildingBoost _g) : base(1, 1) {
			this.testRangeSq = testRangeSq;
			this.queryRangeSq = queryRangeSq;
			this.power = power;
			this.posY = posY;
			this.posX = posX;
			this._g = _g;
		}
		
		public int testRangeSq;
		
		public int queryRangeSq;
		
		public int power;
		
		public int posY;
		
		public int posX;
		
		public global::evtedor.battle.skills.BuildingBoost _g;
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			int index = ( (( __fn_dyn1 == global::haxe.lang.Runtime.undefined )) ? (((int) (__fn_float1) )) : (global::haxe.lang.Runtime.toInt(__fn_dyn1)) );
			global::evtedor.battle.entities.MapObject obj = global::evtedor.battle.State.instance.objects[index];
			// Null objects fail. Otherwise both filters must pass, and each one passes if the
			// skill's value is null or equals the definition's name or type.
			if (( ( obj != null ? (( string.Equals(this._g.def, default(string)) ? true : string.Equals(((MapObjectDef) (((object) (obj._def) )) ).name, this._g.def) ) ? (( string.Equals(this._g.type, default(string)) ? true : string.Equals(((MapObjectDef) (((object) (obj._def) )) ).type, this._g.type) )) : default(bool) ) : default(bool) ) )) {
				int x = obj.posX - this.posX;
				int f = x * x;
				
				int x1 = obj.posY - this.posY;
				int f1 = x1 * x1;
				
				int distSq = f + f1;
				if (distSq < this.testRangeSq) {
					this._g.mod(obj.stats, this.power);
				}
				
			}
			
			return ((double) (this.queryRangeSq) );
		}
		
	}
	
	
}

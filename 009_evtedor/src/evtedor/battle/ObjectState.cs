/*
 * Holds the common state of a battle object: def, level, a state string, health, id and integer x
 * and y. All seven fields can be read and written by name through haxe hash-switched getters and
 * setters, with unknown hashes going to HxObject. HeroState extends this class and runs its static
 * initializer after setting its own fields.
 */
using evtedor.battle;
using evtedor.battle;

namespace evtedor.battle {
	public class ObjectState : global::haxe.lang.HxObject {
		public string def = default;
		public int level = default;
		public string state = default;
		public int health = default;
		public int id = default;
		public int x = default;
		public int y = default;
		public ObjectState(global::haxe.lang.EmptyObject empty) {
		}
		public ObjectState() {
			global::evtedor.battle.ObjectState.__hx_ctor_evtedor_battle_ObjectState(this);
		}
		/// <summary>
		/// id and health start at -1, state at "idle", level, x and y at 0, and def at null. The
		/// EmptyObject constructor skips all of this and leaves C# defaults, so state is null
		/// there.
		/// </summary>
		public static void __hx_ctor_evtedor_battle_ObjectState(global::evtedor.battle.ObjectState __hx_this) {
			__hx_this.y = 0;
			__hx_this.x = 0;
			__hx_this.id = -1;
			__hx_this.health = -1;
			__hx_this.state = "idle";
			__hx_this.level = 0;
			__hx_this.def = default;
		}
		/// <summary>
		/// Covers only the five int fields, each truncated toward zero, so 3.7 stores 3. state and
		/// def go to the base on this path.
		/// </summary>
		public override double __hx_setField_f(string field, int hash, double value, bool handleProperties = true) {
			switch (hash) {
				case 121: {
					this.y = ((int) (value) );
					return value;
				}
				
				case 120: {
					this.x = ((int) (value) );
					return value;
				}
				
				case 23515: {
					this.id = ((int) (value) );
					return value;
				}
				
				case 2097555612: {
					this.health = ((int) (value) );
					return value;
				}
				
				case 1919096196: {
					this.level = ((int) (value) );
					return value;
				}
				
				default: {
					return base.__hx_setField_f(field, hash, value, handleProperties);
				}
				
			}
			
		}
		
		/// <summary>
		/// Int fields go through Runtime.toInt and strings through Runtime.toString, so a boxed
		/// value of another type is converted rather than cast. The value as passed in is returned.
		/// </summary>
		public override object __hx_setField(string field, int hash, object value, bool handleProperties = true) {
			switch (hash) {
				case 121: {
					this.y = ((int) (global::haxe.lang.Runtime.toInt(value)) );
					return value;
				}
				
				case 120: {
					this.x = ((int) (global::haxe.lang.Runtime.toInt(value)) );
					return value;
				}
				
				case 23515: {
					this.id = ((int) (global::haxe.lang.Runtime.toInt(value)) );
					return value;
				}
				
				case 2097555612: {
					this.health = ((int) (global::haxe.lang.Runtime.toInt(value)) );
					return value;
				}
				
				case 67859985: {
					this.state = global::haxe.lang.Runtime.toString(value);
					return value;
				}
				
				case 1919096196: {
					this.level = ((int) (global::haxe.lang.Runtime.toInt(value)) );
					return value;
				}
				
				case 4995525: {
					this.def = global::haxe.lang.Runtime.toString(value);
					return value;
				}
				
				default: {
					return base.__hx_setField(field, hash, value, handleProperties);
				}
				
			}
			
		}
		
		public override object __hx_getField(string field, int hash, bool throwErrors = false, bool isCheck = false, bool handleProperties = true) {
			switch (hash) {
				case 121: {
					return this.y;
				}
				
				case 120: {
					return this.x;
				}
				
				case 23515: {
					return this.id;
				}
				
				case 2097555612: {
					return this.health;
				}
				
				case 67859985: {
					return this.state;
				}
				
				case 1919096196: {
					return this.level;
				}
				
				case 4995525: {
					return this.def;
				}
				
				default: {
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			
		}
		
		/// <summary>
		/// The ints are widened to double; the two string fields have no numeric form and fall to
		/// the base.
		/// </summary>
		public override double __hx_getField_f(string field, int hash, bool throwErrors = false, bool handleProperties = true) {
			switch (hash) {
				case 121: {
					return ((double) (this.y) );
				}
				
				case 120: {
					return ((double) (this.x) );
				}
				
				case 23515: {
					return ((double) (this.id) );
				}
				
				case 2097555612: {
					return ((double) (this.health) );
				}
				
				case 1919096196: {
					return ((double) (this.level) );
				}
				
				default: {
					return base.__hx_getField_f(field, hash, throwErrors, handleProperties);
				}
				
			}
			
		}
		
		/// <summary>
		/// Names are listed in this order, ahead of any names the base adds.
		/// </summary>
		public override void __hx_getFields(global::haxe.root.Array baseArr) {
			baseArr.push("y");
			baseArr.push("x");
			baseArr.push("id");
			baseArr.push("health");
			baseArr.push("state");
			baseArr.push("level");
			baseArr.push("def");
			base.__hx_getFields(baseArr);
		}
		
	}
}

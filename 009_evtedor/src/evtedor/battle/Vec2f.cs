/*
 * A pair of double coordinates, x and y, with haxe by-name access: the getters and setters switch
 * on the field hash and pass other hashes to HxObject.
 */
using evtedor.battle;
using evtedor.battle;

namespace evtedor.battle {
	public class Vec2f : global::haxe.lang.HxObject {
		public double x = default;
		public double y = default;
		public Vec2f(global::haxe.lang.EmptyObject empty) {
		}
		public Vec2f(object _x, object _y) {
			global::evtedor.battle.Vec2f.__hx_ctor_evtedor_battle_Vec2f(this, _x, _y);
		}
		public static void __hx_ctor_evtedor_battle_Vec2f(global::evtedor.battle.Vec2f __hx_this, object _x, object _y) {
			__hx_this.x = global::haxe.lang.Runtime.toDouble(_x);
			__hx_this.y = global::haxe.lang.Runtime.toDouble(_y);
		}
		/// <summary>
		/// Values are stored as given, with no truncation, unlike the int-field state classes.
		/// </summary>
		public override double __hx_setField_f(string field, int hash, double value, bool handleProperties = true) {
			switch (hash) {
				case 121: {
					this.y = value;
					return value;
				}
				
				case 120: {
					this.x = value;
					return value;
				}
				
				default: {
					return base.__hx_setField_f(field, hash, value, handleProperties);
				}
				
			}
			
		}
		
		public override object __hx_setField(string field, int hash, object value, bool handleProperties = true) {
			switch (hash) {
				case 121: {
					this.y = global::haxe.lang.Runtime.toDouble(value);
					return value;
				}
				
				case 120: {
					this.x = global::haxe.lang.Runtime.toDouble(value);
					return value;
				}
				
				default: {
					return base.__hx_setField(field, hash, value, handleProperties);
				}
				
			}
			
		}
		
		/// <summary>
		/// The object path returns the doubles boxed; __hx_getField_f below returns them unboxed.
		/// </summary>
		public override object __hx_getField(string field, int hash, bool throwErrors = false, bool isCheck = false, bool handleProperties = true) {
			switch (hash) {
				case 121: {
					return this.y;
				}
				
				case 120: {
					return this.x;
				}
				
				default: {
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			
		}
		
		public override double __hx_getField_f(string field, int hash, bool throwErrors = false, bool handleProperties = true) {
			switch (hash) {
				case 121: {
					return this.y;
				}
				
				case 120: {
					return this.x;
				}
				
				default: {
					return base.__hx_getField_f(field, hash, throwErrors, handleProperties);
				}
				
			}
			
		}
		
		/// <summary>
		/// Pushes y before x, ahead of any names the base adds.
		/// </summary>
		public override void __hx_getFields(global::haxe.root.Array baseArr) {
			baseArr.push("y");
			baseArr.push("x");
			base.__hx_getFields(baseArr);
		}
		
	}
}

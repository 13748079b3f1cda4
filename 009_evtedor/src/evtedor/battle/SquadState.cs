/*
 * Holds a squad's id, a HeroState reference, def, unit count and level. It derives directly from
 * HxObject, not ObjectState, so unlike HeroState it has no position, health or state string. All
 * five fields are reachable by name through getters and setters that switch on the field hash and
 * pass unknown hashes to the base. The EmptyObject constructor skips the initializer.
 */
using evtedor.battle;
using evtedor.battle;

namespace evtedor.battle {
	public class SquadState : global::haxe.lang.HxObject {
		public int id = default;
		public global::evtedor.battle.HeroState hero = default;
		public string def = default;
		public int count = default;
		public int level = default;
		public SquadState(global::haxe.lang.EmptyObject empty) {
		}
		public SquadState() {
			global::evtedor.battle.SquadState.__hx_ctor_evtedor_battle_SquadState(this);
		}
		/// <summary>
		/// All int fields start at 0, including id, which ObjectState starts at -1. hero and def
		/// start null.
		/// </summary>
		public static void __hx_ctor_evtedor_battle_SquadState(global::evtedor.battle.SquadState __hx_this) {
			__hx_this.level = 0;
			__hx_this.count = 0;
			__hx_this.def = default;
			__hx_this.hero = default;
			__hx_this.id = 0;
		}
		/// <summary>
		/// Only level, count and id have a numeric path, each truncating toward zero; def and hero
		/// go to the base.
		/// </summary>
		public override double __hx_setField_f(string field, int hash, double value, bool handleProperties = true) {
			switch (hash) {
				case 1919096196: {
					this.level = ((int) (value) );
					return value;
				}
				
				case 1248019663: {
					this.count = ((int) (value) );
					return value;
				}
				
				case 23515: {
					this.id = ((int) (value) );
					return value;
				}
				
				default: {
					return base.__hx_setField_f(field, hash, value, handleProperties);
				}
				
			}
			
		}
		
		public override object __hx_setField(string field, int hash, object value, bool handleProperties = true) {
			switch (hash) {
				case 1919096196: {
					this.level = ((int) (global::haxe.lang.Runtime.toInt(value)) );
					return value;
				}
				
				case 1248019663: {
					this.count = ((int) (global::haxe.lang.Runtime.toInt(value)) );
					return value;
				}
				
				case 4995525: {
					this.def = global::haxe.lang.Runtime.toString(value);
					return value;
				}
				
				// A plain cast: null clears the hero, and an object of another type throws
				// InvalidCastException rather than being converted.
				case 1158363130: {
					this.hero = ((global::evtedor.battle.HeroState) (value) );
					return value;
				}
				
				case 23515: {
					this.id = ((int) (global::haxe.lang.Runtime.toInt(value)) );
					return value;
				}
				
				default: {
					return base.__hx_setField(field, hash, value, handleProperties);
				}
				
			}
			
		}
		
		public override object __hx_getField(string field, int hash, bool throwErrors = false, bool isCheck = false, bool handleProperties = true) {
			switch (hash) {
				case 1919096196: {
					return this.level;
				}
				
				case 1248019663: {
					return this.count;
				}
				
				case 4995525: {
					return this.def;
				}
				
				case 1158363130: {
					return this.hero;
				}
				
				case 23515: {
					return this.id;
				}
				
				default: {
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			
		}
		
		/// <summary>
		/// The three ints are widened to double for numeric reads.
		/// </summary>
		public override double __hx_getField_f(string field, int hash, bool throwErrors = false, bool handleProperties = true) {
			switch (hash) {
				case 1919096196: {
					return ((double) (this.level) );
				}
				
				case 1248019663: {
					return ((double) (this.count) );
				}
				
				case 23515: {
					return ((double) (this.id) );
				}
				
				default: {
					return base.__hx_getField_f(field, hash, throwErrors, handleProperties);
				}
				
			}
			
		}
		
		public override void __hx_getFields(global::haxe.root.Array baseArr) {
			baseArr.push("level");
			baseArr.push("count");
			baseArr.push("def");
			baseArr.push("hero");
			baseArr.push("id");
			base.__hx_getFields(baseArr);
		}
		
	}
}

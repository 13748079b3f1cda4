/*
 * Extends ObjectState with a hero id, damage, fusion and a nested HeroSkillState. Both
 * constructors call the base's EmptyObject constructor, whose body is empty, so all setup happens
 * in the static initializer: it sets this class's fields first and then runs ObjectState's
 * initializer for the inherited ones. Dynamic getters and setters match this class's field hashes
 * and pass everything else to ObjectState's handlers, so inherited fields such as x, y and health
 * stay reachable by name on a HeroState.
 */
using evtedor.battle;
using evtedor.battle;

namespace evtedor.battle {
	public class HeroState : global::evtedor.battle.ObjectState {
		public string heroId = default;
		public int damage = default;
		public int fusion = default;
		public global::evtedor.battle.HeroSkillState skill = default;
		public HeroState(global::haxe.lang.EmptyObject empty)  : base(global::haxe.lang.EmptyObject.EMPTY) {
		}
		public HeroState()  : base(global::haxe.lang.EmptyObject.EMPTY) {
			global::evtedor.battle.HeroState.__hx_ctor_evtedor_battle_HeroState(this);
		}
		/// <summary>
		/// damage and fusion start at -1, not 0, and skill starts null, so code reading skill must
		/// cope with it being absent until assigned.
		/// </summary>
		public static void __hx_ctor_evtedor_battle_HeroState(global::evtedor.battle.HeroState __hx_this) {
			__hx_this.skill = default;
			__hx_this.fusion = -1;
			__hx_this.damage = -1;
			__hx_this.heroId = default;
			global::evtedor.battle.ObjectState.__hx_ctor_evtedor_battle_ObjectState(__hx_this);
		}
		public override double __hx_setField_f(string field, int hash, double value, bool handleProperties = true) {
			switch (hash) {
				case 1922843652: {
					this.fusion = ((int) (value) );
					return value;
				}
				
				case 501518447: {
					this.damage = ((int) (value) );
					return value;
				}
				
				default: {
					return base.__hx_setField_f(field, hash, value, handleProperties);
				}
				
			}
			
		}
		
		public override object __hx_setField(string field, int hash, object value, bool handleProperties = true) {
			switch (hash) {
				case 2115933585: {
					// A plain cast, not a runtime conversion: null is stored as null, and an
					// object of another type throws InvalidCastException instead of being
					// converted as the int and string fields are.
					this.skill = ((global::evtedor.battle.HeroSkillState) (value) );
					return value;
				}
				
				case 1922843652: {
					this.fusion = ((int) (global::haxe.lang.Runtime.toInt(value)) );
					return value;
				}
				
				case 501518447: {
					this.damage = ((int) (global::haxe.lang.Runtime.toInt(value)) );
					return value;
				}
				
				case 138734197: {
					this.heroId = global::haxe.lang.Runtime.toString(value);
					return value;
				}
				
				default: {
					return base.__hx_setField(field, hash, value, handleProperties);
				}
				
			}
			
		}
		
		public override object __hx_getField(string field, int hash, bool throwErrors = false, bool isCheck = false, bool handleProperties = true) {
			switch (hash) {
				case 2115933585: {
					return this.skill;
				}
				
				case 1922843652: {
					return this.fusion;
				}
				
				case 501518447: {
					return this.damage;
				}
				
				case 138734197: {
					return this.heroId;
				}
				
				default: {
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			
		}
		
		/// <summary>
		/// Only the two int fields have numeric fast paths; skill and heroId fall through to
		/// ObjectState, which knows neither.
		/// </summary>
		public override double __hx_getField_f(string field, int hash, bool throwErrors = false, bool handleProperties = true) {
			switch (hash) {
				case 1922843652: {
					return ((double) (this.fusion) );
				}
				
				case 501518447: {
					return ((double) (this.damage) );
				}
				
				default: {
					return base.__hx_getField_f(field, hash, throwErrors, handleProperties);
				}
				
			}
			
		}
		
		public override void __hx_getFields(global::haxe.root.Array baseArr) {
			baseArr.push("skill");
			baseArr.push("fusion");
			baseArr.push("damage");
			baseArr.push("heroId");
			base.__hx_getFields(baseArr);
		}
		
	}
}

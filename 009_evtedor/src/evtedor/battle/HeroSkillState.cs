/*
 * Holds a hero skill's def string and integer power, and exposes both by name through the haxe
 * dynamic field protocol. Each getter and setter switches on the precomputed hash of the field
 * name and hands unknown hashes to the base HxObject. The EmptyObject constructor leaves both
 * fields at their C# defaults, while the parameterless one runs the static initializer.
 */
using evtedor.battle;
using evtedor.battle;

namespace evtedor.battle {
	public class HeroSkillState : global::haxe.lang.HxObject {
		public string def = default;
		public int power = default;
		public HeroSkillState(global::haxe.lang.EmptyObject empty) {
		}
		public HeroSkillState() {
			global::evtedor.battle.HeroSkillState.__hx_ctor_evtedor_battle_HeroSkillState(this);
		}
		/// <summary>
		/// Sets power to 0 and def to null, so a new skill has no def string until one is assigned.
		/// </summary>
		public static void __hx_ctor_evtedor_battle_HeroSkillState(global::evtedor.battle.HeroSkillState __hx_this) {
			__hx_this.power = 0;
			__hx_this.def = default;
		}
		/// <summary>
		/// Only power has a numeric fast path, so def set this way falls through to the base. The
		/// int cast truncates toward zero, so 2.9 stores 2, while the untruncated double is what
		/// gets returned.
		/// </summary>
		public override double __hx_setField_f(string field, int hash, double value, bool handleProperties = true) {
			switch (hash) {
				case 1184517125: {
					this.power = ((int) (value) );
					return value;
				}
				
				default: {
					return base.__hx_setField_f(field, hash, value, handleProperties);
				}
				
			}
			
		}
		
		public override object __hx_setField(string field, int hash, object value, bool handleProperties = true) {
			switch (hash) {
				case 1184517125: {
					this.power = ((int) (global::haxe.lang.Runtime.toInt(value)) );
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
				case 1184517125: {
					return this.power;
				}
				
				case 4995525: {
					return this.def;
				}
				
				default: {
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			
		}
		
		public override double __hx_getField_f(string field, int hash, bool throwErrors = false, bool handleProperties = true) {
			switch (hash) {
				case 1184517125: {
					return ((double) (this.power) );
				}
				
				default: {
					return base.__hx_getField_f(field, hash, throwErrors, handleProperties);
				}
				
			}
			
		}
		
		/// <summary>
		/// This class's names are pushed before the base is called, so they come ahead of any
		/// inherited names in the list.
		/// </summary>
		public override void __hx_getFields(global::haxe.root.Array baseArr) {
			baseArr.push("power");
			baseArr.push("def");
			base.__hx_getFields(baseArr);
		}
		
	}
}

/*
 * Six one-argument function objects that convert a single dynamic value. Each __hx_invoke1_o
 * chooses between its float and dynamic arguments, then passes the chosen value to Delegate. They
 * come in three kinds: build a MineUpgrades from a value, turn a key into a string, and build a
 * MapItem through ChildClassFactory by type name. The Dispatch and new families do the same work,
 * pair for pair.
 */
using System;
using elravan.clientapi;
using evtedor.lanvetor;
using haxe.root;

namespace evtedor.lanvetor.stateTypes {
	public class MapData_Dispatch_521__Fun_1 : global::haxe.lang.Function {
		
		public static global::evtedor.lanvetor.stateTypes.MapData_Dispatch_521__Fun_1 __hx_current;
		
		
		public MapData_Dispatch_521__Fun_1() : base(1, 0) {
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			#line 532 "MapData.hx"
			// Numbers arrive in __fn_float1 and other values in __fn_dyn1, with the runtime's
			// undefined marking the empty slot. For example, a call with 3.0 and undefined makes v
			// a boxed 3.0, while a call with an object and any float keeps the object.
			object v = (( __fn_dyn1 == ((object) (global::haxe.lang.Runtime.undefined) )) ? ((object) (__fn_float1) ) : __fn_dyn1);
			#line 531 "MapData.hx"
			return this.Delegate(((object) (v) ));
		}
		
		
		public global::evtedor.lanvetor.stateTypes.MapItem Delegate(object v) {
			#line 532 "MapData.hx"
			// The item is created by type name through the factory, not by a constructor. If the
			// factory returns something that is not a MapItem, the cast throws
			// InvalidCastException.
			return ((global::evtedor.lanvetor.stateTypes.MapItem) (global::lanvetor.ChildClassFactory.create< object >("evtedor.lanvetor.stateTypes.MapItem", v)) );
		}
		
	}
}
namespace evtedor.lanvetor.stateTypes {
	public class MapData_Dispatch_521__Fun_0 : global::haxe.lang.Function {
		
		public static global::evtedor.lanvetor.stateTypes.MapData_Dispatch_521__Fun_0 __hx_current;
		
		
		public MapData_Dispatch_521__Fun_0() : base(1, 0) {
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			#line 529 "MapData.hx"
			// Keys of either kind end up as text. A numeric key such as 5.0 comes in the float
			// slot and is converted with toString, and any other key is converted from the dynamic
			// slot.
			string k1 = ((string) (( ( __fn_dyn1 == ((object) (global::haxe.lang.Runtime.undefined) )) ? (global::haxe.lang.Runtime.toString(__fn_float1)) : (global::haxe.lang.Runtime.toString(__fn_dyn1)) )) );
			#line 528 "MapData.hx"
			return this.Delegate(k1);
		}
		
		
		public string Delegate(string k1) {
			#line 529 "MapData.hx"
			// All the conversion happens in __hx_invoke1_o, so this simply returns the key it is
			// given.
			return k1;
		}
		
	}
}
namespace evtedor.lanvetor.stateTypes {
	public class MapData_Dispatch_521__Fun : global::haxe.lang.Function {
		
		public static global::evtedor.lanvetor.stateTypes.MapData_Dispatch_521__Fun __hx_current;
		
		
		public MapData_Dispatch_521__Fun() : base(1, 0) {
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			#line 526 "MapData.hx"
			object v1 = (( __fn_dyn1 == ((object) (global::haxe.lang.Runtime.undefined) )) ? ((object) (__fn_float1) ) : __fn_dyn1);
			#line 525 "MapData.hx"
			return this.Delegate(((object) (v1) ));
		}
		
		
		public global::evtedor.lanvetor.stateTypes.MineUpgrades Delegate(object v1) {
			#line 526 "MapData.hx"
			// The value chosen in __hx_invoke1_o goes straight to the MineUpgrades constructor,
			// unchanged.
			return new global::evtedor.lanvetor.stateTypes.MineUpgrades(((object) (v1) ));
		}
		
	}
}
namespace evtedor.lanvetor.stateTypes {
	/// <summary>
	/// Behaves exactly like MapData_Dispatch_521__Fun_1, returning a MapItem built by the factory.
	/// </summary>
	public class MapData_new_521__Fun_1 : global::haxe.lang.Function {
		
		public static global::evtedor.lanvetor.stateTypes.MapData_new_521__Fun_1 __hx_current;
		
		
		public MapData_new_521__Fun_1() : base(1, 0) {
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			#line 527 "MapData.hx"
			object v = (( __fn_dyn1 == ((object) (global::haxe.lang.Runtime.undefined) )) ? ((object) (__fn_float1) ) : __fn_dyn1);
			#line 526 "MapData.hx"
			return this.Delegate(((object) (v) ));
		}
		
		
		public global::evtedor.lanvetor.stateTypes.MapItem Delegate(object v) {
			#line 527 "MapData.hx"
			return ((global::evtedor.lanvetor.stateTypes.MapItem) (global::lanvetor.ChildClassFactory.create< object >("evtedor.lanvetor.stateTypes.MapItem", v)) );
		}
		
	}
}
namespace evtedor.lanvetor.stateTypes {
	/// <summary>
	/// Behaves exactly like MapData_Dispatch_521__Fun_0, turning the key into its string form.
	/// </summary>
	public class MapData_new_521__Fun_0 : global::haxe.lang.Function {
		
		public static global::evtedor.lanvetor.stateTypes.MapData_new_521__Fun_0 __hx_current;
		
		
		public MapData_new_521__Fun_0() : base(1, 0) {
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			#line 524 "MapData.hx"
			string k1 = ((string) (( ( __fn_dyn1 == ((object) (global::haxe.lang.Runtime.undefined) )) ? (global::haxe.lang.Runtime.toString(__fn_float1)) : (global::haxe.lang.Runtime.toString(__fn_dyn1)) )) );
			#line 523 "MapData.hx"
			return this.Delegate(k1);
		}
		
		
		public string Delegate(string k1) {
			#line 524 "MapData.hx"
			return k1;
		}
		
	}
}
namespace evtedor.lanvetor.stateTypes {
	/// <summary>
	/// Behaves exactly like MapData_Dispatch_521__Fun, wrapping the value in a new MineUpgrades.
	/// </summary>
	public class MapData_new_521__Fun : global::haxe.lang.Function {
		
		public static global::evtedor.lanvetor.stateTypes.MapData_new_521__Fun __hx_current;
		
		
		public MapData_new_521__Fun() : base(1, 0) {
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			#line 521 "MapData.hx"
			object v1 = (( __fn_dyn1 == ((object) (global::haxe.lang.Runtime.undefined) )) ? ((object) (__fn_float1) ) : __fn_dyn1);
			#line 520 "MapData.hx"
			return this.Delegate(((object) (v1) ));
		}
		
		
		public global::evtedor.lanvetor.stateTypes.MineUpgrades Delegate(object v1) {
			#line 521 "MapData.hx"
			return new global::evtedor.lanvetor.stateTypes.MineUpgrades(((object) (v1) ));
		}
		
	}
}

/*
 * Two identical one-argument Haxe function objects that read a value's text form as an integer.
 * __hx_invoke1_f turns its argument into a string, and Delegate runs Std.parseInt on that string
 * and coerces the result with Runtime.toInt. The int comes back widened to a double, so a key such
 * as "12" yields 12.0.
 */
using System;
using haxe.lang;
using lanvetor.evtedor.gameData;
namespace lanvetor.evtedor.gameData{
	public class MapData_Dispatch_514__Fun_2 : haxe.lang.Function{
	public   MapData_Dispatch_514__Fun_2() : base(1, 1){
		unchecked {
		}
		#line default
	}
	
	
	public  override   double __hx_invoke1_f(double __fn_float1, object __fn_dyn1){
		unchecked {
			#line 514 "src/lanvetor/evtedor/gameData/MapData.hx"
			// When the dynamic slot holds the undefined marker, the value came in the float slot,
			// so that boxed float is stringified instead; either way Delegate only ever receives a
			// string.
			string k = (( __fn_dyn1 == haxe.lang.Runtime.undefined ) ? ( haxe.lang.Runtime.toString(((object) (__fn_float1) )) ) : (( global::haxe.lang.Runtime.toString(__fn_dyn1) )));
			#line 514 "src/lanvetor/evtedor/gameData/MapData.hx"
			return ((double) (this.Delegate(k)) );
		}
	}
	
	
	#line 514 "src/lanvetor/evtedor/gameData/MapData.hx"
	public  int Delegate(string k){
		unchecked {
			#line 514 "src/lanvetor/evtedor/gameData/MapData.hx"
			// Std.parseInt's result goes through Runtime.toInt to become a plain int; for "12"
			// this gives 12.
			int k1 = global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(k));
			#line 514 "src/lanvetor/evtedor/gameData/MapData.hx"
			return k1;
		}
	}
	
	public static MapData_Dispatch_514__Fun_2 __hx_current;
	
}
}

namespace lanvetor.evtedor.gameData{
	public class MapData_new_514__Fun_2 : haxe.lang.Function{
	public   MapData_new_514__Fun_2() : base(1, 1){
		unchecked {
		}
		#line default
	}
	
	
	public  override   double __hx_invoke1_f(double __fn_float1, object __fn_dyn1){
		unchecked {
			#line 514 "src/lanvetor/evtedor/gameData/MapData.hx"
			// This is the same slot choice as in the class above, so the float path and the
			// dynamic path both end as text before any parsing.
			string k = (( __fn_dyn1 == haxe.lang.Runtime.undefined ) ? ( haxe.lang.Runtime.toString(((object) (__fn_float1) )) ) : (( global::haxe.lang.Runtime.toString(__fn_dyn1) )));
			#line 514 "src/lanvetor/evtedor/gameData/MapData.hx"
			return ((double) (this.Delegate(k)) );
		}
	}
	
	
	#line 514 "src/lanvetor/evtedor/gameData/MapData.hx"
	public  int Delegate(string k){
		unchecked {
			#line 514 "src/lanvetor/evtedor/gameData/MapData.hx"
			int k1 = global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(k));
			#line 514 "src/lanvetor/evtedor/gameData/MapData.hx"
			return k1;
		}
	}
	
	public static MapData_new_514__Fun_2 __hx_current;
	
}
}

/*
 * Two identical one-argument Haxe function objects that turn a dynamic value into an int.
 * __hx_invoke1_f picks the real argument from its float and dynamic slots and passes it to
 * Delegate. Delegate converts it with Runtime.toInt, and the int widens back to a double on
 * return.
 */
using System;
using haxe.lang;
using lanvetor.evtedor.gameData;
namespace lanvetor.evtedor.gameData{
	public class InvitesData_Dispatch_514__Fun : haxe.lang.Function{
	public   InvitesData_Dispatch_514__Fun() : base(1, 1){
		unchecked {
		}
		#line default
	}
	
	
	public  override   double __hx_invoke1_f(double __fn_float1, object __fn_dyn1){
		unchecked {
			#line 514 "src/lanvetor/evtedor/gameData/InvitesData.hx"
			// A number can arrive in the float slot, with the dynamic slot holding the runtime's
			// undefined marker, or in the dynamic slot itself; this keeps whichever slot carries
			// the value.
			object v = (( __fn_dyn1 == haxe.lang.Runtime.undefined ) ? (( object )(__fn_float1)) : ( __fn_dyn1 ));
			#line 514 "src/lanvetor/evtedor/gameData/InvitesData.hx"
			return this.Delegate(v);
		}
	}
	
	
	#line 514 "src/lanvetor/evtedor/gameData/InvitesData.hx"
	public  int Delegate(object v){
		unchecked {
			int v1 = global::haxe.lang.Runtime.toInt(v);
			#line 514 "src/lanvetor/evtedor/gameData/InvitesData.hx"
			return v1;
		}
	}
	
	public static InvitesData_Dispatch_514__Fun __hx_current;
	
}
}

namespace lanvetor.evtedor.gameData{
	public class InvitesData_new_514__Fun : haxe.lang.Function{
	public   InvitesData_new_514__Fun() : base(1, 1){
		unchecked {
		}
		#line default
	}
	
	
	public  override   double __hx_invoke1_f(double __fn_float1, object __fn_dyn1){
		unchecked {
			#line 514 "src/lanvetor/evtedor/gameData/InvitesData.hx"
			object v = (( __fn_dyn1 == haxe.lang.Runtime.undefined ) ? (( object )(__fn_float1)) : ( __fn_dyn1 ));
			#line 514 "src/lanvetor/evtedor/gameData/InvitesData.hx"
			return this.Delegate(v);
		}
	}
	
	
	#line 514 "src/lanvetor/evtedor/gameData/InvitesData.hx"
	public  int Delegate(object v){
		unchecked {
			// This is the same conversion as in the class above; the two classes differ only in
			// their names and in the type of their static __hx_current field.
			int v1 = global::haxe.lang.Runtime.toInt(v);
			#line 514 "src/lanvetor/evtedor/gameData/InvitesData.hx"
			return v1;
		}
	}
	
	public static InvitesData_new_514__Fun __hx_current;
	
}
}

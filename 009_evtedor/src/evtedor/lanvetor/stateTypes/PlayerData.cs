/*
 * Defines small one-argument function objects on the haxe.lang.Function base that turn loosely
 * typed values into typed ones for PlayerData code. Each object's entry point is __hx_invoke1_o.
 * It takes its input from the dynamic slot, or boxes the numeric slot when the dynamic slot holds
 * Runtime.undefined, and hands the result to the class's Delegate method. Key converters turn the
 * input into a string with Runtime.toString and return it unchanged. Value converters pass it to a
 * constructor such as AchievementState, ResearchItem or Squad, and one converter maps a raw array
 * to a PrizeReward array. The Dispatch and new families pair up by number with matching behaviour,
 * no class keeps instance state, and each has its own static __hx_current slot.
 */
using System;


namespace evtedor.lanvetor.stateTypes {
	/// <summary>
	/// Key converter: whatever single argument it receives comes back as a string, so callers get
	/// text even when the argument arrived as a number.
	/// </summary>
	public class PlayerData_Dispatch_521__Fun_36: global::haxe.lang.Function {
		public    PlayerData_Dispatch_521__Fun_36() : base(((int)(1)), ((int)(0))) {
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			// The one argument arrives split over two slots. When __fn_dyn1 equals the
			// Runtime.undefined sentinel, the value is taken from __fn_float1 and boxed; otherwise
			// the dynamic value is used. Both branches end in Runtime.toString, so the result is a
			// string either way. Checking the sentinel first keeps a numeric argument from being
			// lost.
			global::System.String @__u = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? (global::haxe.lang.Runtime.toString(((object) (__fn_float1) ))) : (global::haxe.lang.Runtime.toString(__fn_dyn1)) );
			// Delegate receives the string that was already converted. Its result is boxed to
			// object because that is the return type of the base invoke method.
			return ((object) (this.Delegate(((global::System.String) (@__u) ))) );
		}
		
		
		/// <summary>
		/// Identity step: all conversion happens before this call, so Delegate returns k unchanged.
		/// It never receives a non-string value from __hx_invoke1_o.
		/// </summary>
		public global::System.String Delegate(global::System.String k) {
			return k;
		}
		
		/// <summary>
		/// Static slot typed to this class. As a static reference field it starts as null, and the
		/// methods here neither read nor write it.
		/// </summary>
		public static PlayerData_Dispatch_521__Fun_36 __hx_current;
	}
	
	
}

namespace evtedor.lanvetor.stateTypes {
	/// <summary>
	/// Value converter: builds one new AchievementState from a single raw argument each time it is
	/// invoked.
	/// </summary>
	public class PlayerData_Dispatch_521__Fun_35: global::haxe.lang.Function {
		public    PlayerData_Dispatch_521__Fun_35() : base(((int)(1)), ((int)(0))) {
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			// Unlike the key converters, the chosen value is not turned into text. A numeric
			// argument reaches the constructor as a boxed double, and any other argument arrives
			// as the original object.
			object @v = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? (((object) (__fn_float1) )) : (((object) (__fn_dyn1) )) );
			return ((object) (this.Delegate(@v)) );
		}
		
		
		public global::evtedor.lanvetor.stateTypes.AchievementState Delegate(object v) {
			// Each call allocates a fresh AchievementState. What the constructor accepts or
			// rejects, including null, is decided by AchievementState rather than here.
			return new global::evtedor.lanvetor.stateTypes.AchievementState(v);
		}
		
		public static PlayerData_Dispatch_521__Fun_35 __hx_current;
	}
	
	
}

namespace evtedor.lanvetor.stateTypes {
	/// <summary>
	/// Same key conversion as PlayerData_Dispatch_521__Fun_36: the argument comes back as its
	/// Runtime.toString text, with no further change in Delegate.
	/// </summary>
	public class PlayerData_Dispatch_521__Fun_34: global::haxe.lang.Function {
		public    PlayerData_Dispatch_521__Fun_34() : base(((int)(1)), ((int)(0))) {
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			global::System.String @__u = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? (global::haxe.lang.Runtime.toString(((object) (__fn_float1) ))) : (global::haxe.lang.Runtime.toString(__fn_dyn1)) );
			return ((object) (this.Delegate(((global::System.String) (@__u) ))) );
		}
		
		
		public global::System.String Delegate(global::System.String k1) {
			return k1;
		}
		
		public static PlayerData_Dispatch_521__Fun_34 __hx_current;
	}
	
	
}

namespace evtedor.lanvetor.stateTypes {
	/// <summary>
	/// Value converter for ResearchItem. This class, PlayerData_Dispatch_521__Fun_13 and
	/// PlayerData_Dispatch_521__Fun all build ResearchItem objects the same way, so a change to how
	/// those entries are built has to reach each of them.
	/// </summary>
	public class PlayerData_Dispatch_521__Fun_33: global::haxe.lang.Function {
		public    PlayerData_Dispatch_521__Fun_33() : base(((int)(1)), ((int)(0))) {
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			// The sentinel test picks the numeric slot only when the dynamic slot is
			// Runtime.undefined. Every other value, including null, goes to the ResearchItem
			// constructor as it is.
			object @v1 = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? (((object) (__fn_float1) )) : (((object) (__fn_dyn1) )) );
			return ((object) (this.Delegate(@v1)) );
		}
		
		
		public global::evtedor.lanvetor.stateTypes.ResearchItem Delegate(object v1) {
			return new global::evtedor.lanvetor.stateTypes.ResearchItem(v1);
		}
		
		public static PlayerData_Dispatch_521__Fun_33 __hx_current;
	}
	
	
}

namespace evtedor.lanvetor.stateTypes {
	/// <summary>
	/// Value converter that builds a BattleReport from one raw argument, with no checking of its
	/// own before the constructor runs.
	/// </summary>
	public class PlayerData_Dispatch_521__Fun_31: global::haxe.lang.Function {
		public    PlayerData_Dispatch_521__Fun_31() : base(((int)(1)), ((int)(0))) {
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			// A numeric argument is boxed here, so BattleReport's constructor sees either a boxed
			// double or the original dynamic object.
			object @v2 = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? (((object) (__fn_float1) )) : (((object) (__fn_dyn1) )) );
			return ((object) (this.Delegate(@v2)) );
		}
		
		
		public global::evtedor.lanvetor.stateTypes.BattleReport Delegate(object v2) {
			return new global::evtedor.lanvetor.stateTypes.BattleReport(v2);
		}
		
		public static PlayerData_Dispatch_521__Fun_31 __hx_current;
	}
	
	
}

namespace evtedor.lanvetor.stateTypes {
	/// <summary>
	/// Key converter. It returns the Runtime.toString form of its argument and is interchangeable
	/// with the other key converters in this family.
	/// </summary>
	public class PlayerData_Dispatch_521__Fun_30: global::haxe.lang.Function {
		public    PlayerData_Dispatch_521__Fun_30() : base(((int)(1)), ((int)(0))) {
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			global::System.String @__u = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? (global::haxe.lang.Runtime.toString(((object) (__fn_float1) ))) : (global::haxe.lang.Runtime.toString(__fn_dyn1)) );
			return ((object) (this.Delegate(((global::System.String) (@__u) ))) );
		}
		
		
		public global::System.String Delegate(global::System.String k3) {
			return k3;
		}
		
		public static PlayerData_Dispatch_521__Fun_30 __hx_current;
	}
	
	
}

namespace evtedor.lanvetor.stateTypes {
	/// <summary>
	/// Key converter with the same two-slot handling: the numeric slot is used only when the
	/// dynamic slot holds Runtime.undefined.
	/// </summary>
	public class PlayerData_Dispatch_521__Fun_28: global::haxe.lang.Function {
		public    PlayerData_Dispatch_521__Fun_28() : base(((int)(1)), ((int)(0))) {
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			global::System.String @__u = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? (global::haxe.lang.Runtime.toString(((object) (__fn_float1) ))) : (global::haxe.lang.Runtime.toString(__fn_dyn1)) );
			return ((object) (this.Delegate(((global::System.String) (@__u) ))) );
		}
		
		
		public global::System.String Delegate(global::System.String k4) {
			return k4;
		}
		
		public static PlayerData_Dispatch_521__Fun_28 __hx_current;
	}
	
	
}

namespace evtedor.lanvetor.stateTypes {
	/// <summary>
	/// Value converter that wraps one raw argument in a new ChestUrnData. Any validation belongs to
	/// the ChestUrnData constructor.
	/// </summary>
	public class PlayerData_Dispatch_521__Fun_27: global::haxe.lang.Function {
		public    PlayerData_Dispatch_521__Fun_27() : base(((int)(1)), ((int)(0))) {
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			// As in the other value converters, the value is passed on without text conversion.
			// This differs from the key converters, which always produce strings.
			object @v4 = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? (((object) (__fn_float1) )) : (((object) (__fn_dyn1) )) );
			return ((object) (this.Delegate(@v4)) );
		}
		
		
		public global::evtedor.lanvetor.stateTypes.ChestUrnData Delegate(object v4) {
			return new global::evtedor.lanvetor.stateTypes.ChestUrnData(v4);
		}
		
		public static PlayerData_Dispatch_521__Fun_27 __hx_current;
	}
	
	
}

namespace evtedor.lanvetor.stateTypes {
	/// <summary>
	/// Key converter: the returned string comes from Runtime.toString applied to whichever slot
	/// carried the argument.
	/// </summary>
	public class PlayerData_Dispatch_521__Fun_26: global::haxe.lang.Function {
		public    PlayerData_Dispatch_521__Fun_26() : base(((int)(1)), ((int)(0))) {
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			global::System.String @__u = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? (global::haxe.lang.Runtime.toString(((object) (__fn_float1) ))) : (global::haxe.lang.Runtime.toString(__fn_dyn1)) );
			return ((object) (this.Delegate(((global::System.String) (@__u) ))) );
		}
		
		
		public global::System.String Delegate(global::System.String k5) {
			return k5;
		}
		
		public static PlayerData_Dispatch_521__Fun_26 __hx_current;
	}
	
	
}

namespace evtedor.lanvetor.stateTypes {
	/// <summary>
	/// Key converter identical in behaviour to PlayerData_Dispatch_521__Fun_26; only the parameter
	/// name of Delegate differs.
	/// </summary>
	public class PlayerData_Dispatch_521__Fun_24: global::haxe.lang.Function {
		public    PlayerData_Dispatch_521__Fun_24() : base(((int)(1)), ((int)(0))) {
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			global::System.String @__u = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? (global::haxe.lang.Runtime.toString(((object) (__fn_float1) ))) : (global::haxe.lang.Runtime.toString(__fn_dyn1)) );
			return ((object) (this.Delegate(((global::System.String) (@__u) ))) );
		}
		
		
		public global::System.String Delegate(global::System.String k6) {
			return k6;
		}
		
		public static PlayerData_Dispatch_521__Fun_24 __hx_current;
	}
	
	
}

namespace evtedor.lanvetor.stateTypes {
	/// <summary>
	/// Value converter that creates a DailyQuestState from one raw argument on every call, so
	/// repeated calls with the same input give distinct objects.
	/// </summary>
	public class PlayerData_Dispatch_521__Fun_23: global::haxe.lang.Function {
		public    PlayerData_Dispatch_521__Fun_23() : base(((int)(1)), ((int)(0))) {
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			// A numeric argument is boxed before construction, so DailyQuestState receives an
			// object in both branches.
			object @v6 = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? (((object) (__fn_float1) )) : (((object) (__fn_dyn1) )) );
			return ((object) (this.Delegate(@v6)) );
		}
		
		
		public global::evtedor.lanvetor.stateTypes.DailyQuestState Delegate(object v6) {
			return new global::evtedor.lanvetor.stateTypes.DailyQuestState(v6);
		}
		
		public static PlayerData_Dispatch_521__Fun_23 __hx_current;
	}
	
	
}

namespace evtedor.lanvetor.stateTypes {
	/// <summary>
	/// Key converter: returns the argument's Runtime.toString text.
	/// </summary>
	public class PlayerData_Dispatch_521__Fun_22: global::haxe.lang.Function {
		public    PlayerData_Dispatch_521__Fun_22() : base(((int)(1)), ((int)(0))) {
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			global::System.String @__u = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? (global::haxe.lang.Runtime.toString(((object) (__fn_float1) ))) : (global::haxe.lang.Runtime.toString(__fn_dyn1)) );
			return ((object) (this.Delegate(((global::System.String) (@__u) ))) );
		}
		
		
		public global::System.String Delegate(global::System.String k7) {
			return k7;
		}
		
		public static PlayerData_Dispatch_521__Fun_22 __hx_current;
	}
	
	
}

namespace evtedor.lanvetor.stateTypes {
	/// <summary>
	/// Key converter; its Delegate step is the identity, because conversion is finished inside
	/// __hx_invoke1_o.
	/// </summary>
	public class PlayerData_Dispatch_521__Fun_20: global::haxe.lang.Function {
		public    PlayerData_Dispatch_521__Fun_20() : base(((int)(1)), ((int)(0))) {
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			global::System.String @__u = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? (global::haxe.lang.Runtime.toString(((object) (__fn_float1) ))) : (global::haxe.lang.Runtime.toString(__fn_dyn1)) );
			return ((object) (this.Delegate(((global::System.String) (@__u) ))) );
		}
		
		
		public global::System.String Delegate(global::System.String k8) {
			return k8;
		}
		
		public static PlayerData_Dispatch_521__Fun_20 __hx_current;
	}
	
	
}

namespace evtedor.lanvetor.stateTypes {
	/// <summary>
	/// Key converter with the same behaviour as the others. Changing how keys become text means
	/// changing the Runtime.toString branches in each key class.
	/// </summary>
	public class PlayerData_Dispatch_521__Fun_18: global::haxe.lang.Function {
		public    PlayerData_Dispatch_521__Fun_18() : base(((int)(1)), ((int)(0))) {
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			global::System.String @__u = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? (global::haxe.lang.Runtime.toString(((object) (__fn_float1) ))) : (global::haxe.lang.Runtime.toString(__fn_dyn1)) );
			return ((object) (this.Delegate(((global::System.String) (@__u) ))) );
		}
		
		
		public global::System.String Delegate(global::System.String k9) {
			return k9;
		}
		
		public static PlayerData_Dispatch_521__Fun_18 __hx_current;
	}
	
	
}

namespace evtedor.lanvetor.stateTypes {
	/// <summary>
	/// Value converter that builds a Hero from one raw argument. It has no matching class in the
	/// new family.
	/// </summary>
	public class PlayerData_Dispatch_521__Fun_17: global::haxe.lang.Function {
		public    PlayerData_Dispatch_521__Fun_17() : base(((int)(1)), ((int)(0))) {
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			// The value goes to Hero unchanged apart from boxing a numeric argument, so Hero's
			// constructor decides how each input shape is read.
			object @v9 = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? (((object) (__fn_float1) )) : (((object) (__fn_dyn1) )) );
			return ((object) (this.Delegate(@v9)) );
		}
		
		
		public global::evtedor.lanvetor.stateTypes.Hero Delegate(object v9) {
			return new global::evtedor.lanvetor.stateTypes.Hero(v9);
		}
		
		public static PlayerData_Dispatch_521__Fun_17 __hx_current;
	}
	
	
}

namespace evtedor.lanvetor.stateTypes {
	/// <summary>
	/// Key converter: the argument is returned as text from Runtime.toString.
	/// </summary>
	public class PlayerData_Dispatch_521__Fun_16: global::haxe.lang.Function {
		public    PlayerData_Dispatch_521__Fun_16() : base(((int)(1)), ((int)(0))) {
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			global::System.String @__u = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? (global::haxe.lang.Runtime.toString(((object) (__fn_float1) ))) : (global::haxe.lang.Runtime.toString(__fn_dyn1)) );
			return ((object) (this.Delegate(((global::System.String) (@__u) ))) );
		}
		
		
		public global::System.String Delegate(global::System.String k10) {
			return k10;
		}
		
		public static PlayerData_Dispatch_521__Fun_16 __hx_current;
	}
	
	
}

namespace evtedor.lanvetor.stateTypes {
	/// <summary>
	/// Value converter that builds an InboxMessage from one raw argument. Every invocation
	/// allocates a new message object.
	/// </summary>
	public class PlayerData_Dispatch_521__Fun_15: global::haxe.lang.Function {
		public    PlayerData_Dispatch_521__Fun_15() : base(((int)(1)), ((int)(0))) {
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			// Numeric input is boxed from __fn_float1 only when __fn_dyn1 is Runtime.undefined;
			// otherwise the dynamic object itself is used.
			object @v10 = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? (((object) (__fn_float1) )) : (((object) (__fn_dyn1) )) );
			return ((object) (this.Delegate(@v10)) );
		}
		
		
		public global::evtedor.lanvetor.stateTypes.InboxMessage Delegate(object v10) {
			return new global::evtedor.lanvetor.stateTypes.InboxMessage(v10);
		}
		
		public static PlayerData_Dispatch_521__Fun_15 __hx_current;
	}
	
	
}

namespace evtedor.lanvetor.stateTypes {
	/// <summary>
	/// Key converter that returns the argument's Runtime.toString text.
	/// </summary>
	public class PlayerData_Dispatch_521__Fun_14: global::haxe.lang.Function {
		public    PlayerData_Dispatch_521__Fun_14() : base(((int)(1)), ((int)(0))) {
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			global::System.String @__u = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? (global::haxe.lang.Runtime.toString(((object) (__fn_float1) ))) : (global::haxe.lang.Runtime.toString(__fn_dyn1)) );
			return ((object) (this.Delegate(((global::System.String) (@__u) ))) );
		}
		
		
		public global::System.String Delegate(global::System.String k11) {
			return k11;
		}
		
		public static PlayerData_Dispatch_521__Fun_14 __hx_current;
	}
	
	
}

namespace evtedor.lanvetor.stateTypes {
	/// <summary>
	/// Second ResearchItem converter in this family, with the same behaviour as
	/// PlayerData_Dispatch_521__Fun_33.
	/// </summary>
	public class PlayerData_Dispatch_521__Fun_13: global::haxe.lang.Function {
		public    PlayerData_Dispatch_521__Fun_13() : base(((int)(1)), ((int)(0))) {
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object @v11 = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? (((object) (__fn_float1) )) : (((object) (__fn_dyn1) )) );
			return ((object) (this.Delegate(@v11)) );
		}
		
		
		public global::evtedor.lanvetor.stateTypes.ResearchItem Delegate(object v11) {
			return new global::evtedor.lanvetor.stateTypes.ResearchItem(v11);
		}
		
		public static PlayerData_Dispatch_521__Fun_13 __hx_current;
	}
	
	
}

namespace evtedor.lanvetor.stateTypes {
	/// <summary>
	/// Key converter; returns its argument as a string.
	/// </summary>
	public class PlayerData_Dispatch_521__Fun_12: global::haxe.lang.Function {
		public    PlayerData_Dispatch_521__Fun_12() : base(((int)(1)), ((int)(0))) {
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			global::System.String @__u = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? (global::haxe.lang.Runtime.toString(((object) (__fn_float1) ))) : (global::haxe.lang.Runtime.toString(__fn_dyn1)) );
			return ((object) (this.Delegate(((global::System.String) (@__u) ))) );
		}
		
		
		public global::System.String Delegate(global::System.String k12) {
			return k12;
		}
		
		public static PlayerData_Dispatch_521__Fun_12 __hx_current;
	}
	
	
}

namespace evtedor.lanvetor.stateTypes {
	/// <summary>
	/// Converts a raw array into a PrizeReward array element by element, keeping positions: entry i
	/// of the input becomes entry i of the output.
	/// </summary>
	public class PlayerData_Dispatch_521__Fun_11: global::haxe.lang.Function {
		public    PlayerData_Dispatch_521__Fun_11() : base(((int)(1)), ((int)(0))) {
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			// A numeric argument is boxed here and then fails the Array<object> cast in Delegate
			// with InvalidCastException, so only an array argument produces a result.
			object @v12 = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? (((object) (__fn_float1) )) : (((object) (__fn_dyn1) )) );
			return ((object) (this.Delegate(@v12)) );
		}
		
		
		public global::evtedor.lanvetor.commonTypes.PrizeReward[] Delegate(object v12) {
			// The input must be a haxe Array<object>. Any other non-null object throws
			// InvalidCastException at this cast. A null input passes the cast but throws
			// NullReferenceException when length is read on the next line.
			global::haxe.root.Array<object> __temp_array = ((global::haxe.root.Array<object>) (v12) );
			// The length fixes the result's size up front. An empty input therefore gives an empty
			// PrizeReward array without any constructor call.
			int __temp_i147 = __temp_array.length;
			global::evtedor.lanvetor.commonTypes.PrizeReward[] __temp_arrayreturn138 = new global::evtedor.lanvetor.commonTypes.PrizeReward[__temp_i147];
			{
				// The counter is compared before it is decremented, so the body sees indexes from
				// length minus one down to zero. For a three-element input the test sees 3, 2 and
				// 1, and the body fills slots 2, 1 and 0. The fourth test sees 0, fails, and
				// leaves the counter at -1.
				while (((bool) (((__temp_i147-- > 0)) )) ){
					// Each element is read with __get at the same index and passed to its own
					// PrizeReward constructor. The last element is built first, so if a
					// constructor throws partway, the partly filled array is never returned.
					__temp_arrayreturn138[__temp_i147] = new global::evtedor.lanvetor.commonTypes.PrizeReward(__temp_array.__get(__temp_i147));
				}
				
			}
			
			// The returned C# array is allocated in this method, so its size stays as computed
			// even if the input Array later grows or shrinks.
			return __temp_arrayreturn138;
		}
		
		public static PlayerData_Dispatch_521__Fun_11 __hx_current;
	}
	
	
}

namespace evtedor.lanvetor.stateTypes {
	/// <summary>
	/// Key converter: returns the Runtime.toString text of its argument.
	/// </summary>
	public class PlayerData_Dispatch_521__Fun_10: global::haxe.lang.Function {
		public    PlayerData_Dispatch_521__Fun_10() : base(((int)(1)), ((int)(0))) {
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			global::System.String @__u = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? (global::haxe.lang.Runtime.toString(((object) (__fn_float1) ))) : (global::haxe.lang.Runtime.toString(__fn_dyn1)) );
			return ((object) (this.Delegate(((global::System.String) (@__u) ))) );
		}
		
		
		public global::System.String Delegate(global::System.String k13) {
			return k13;
		}
		
		public static PlayerData_Dispatch_521__Fun_10 __hx_current;
	}
	
	
}

namespace evtedor.lanvetor.stateTypes {
	/// <summary>
	/// Key converter with the usual two-slot handling and an identity Delegate.
	/// </summary>
	public class PlayerData_Dispatch_521__Fun_8: global::haxe.lang.Function {
		public    PlayerData_Dispatch_521__Fun_8() : base(((int)(1)), ((int)(0))) {
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			global::System.String @__u = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? (global::haxe.lang.Runtime.toString(((object) (__fn_float1) ))) : (global::haxe.lang.Runtime.toString(__fn_dyn1)) );
			return ((object) (this.Delegate(((global::System.String) (@__u) ))) );
		}
		
		
		public global::System.String Delegate(global::System.String k14) {
			return k14;
		}
		
		public static PlayerData_Dispatch_521__Fun_8 __hx_current;
	}
	
	
}

namespace evtedor.lanvetor.stateTypes {
	/// <summary>
	/// Key converter; the result is always a string produced before Delegate runs.
	/// </summary>
	public class PlayerData_Dispatch_521__Fun_6: global::haxe.lang.Function {
		public    PlayerData_Dispatch_521__Fun_6() : base(((int)(1)), ((int)(0))) {
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			global::System.String @__u = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? (global::haxe.lang.Runtime.toString(((object) (__fn_float1) ))) : (global::haxe.lang.Runtime.toString(__fn_dyn1)) );
			return ((object) (this.Delegate(((global::System.String) (@__u) ))) );
		}
		
		
		public global::System.String Delegate(global::System.String k15) {
			return k15;
		}
		
		public static PlayerData_Dispatch_521__Fun_6 __hx_current;
	}
	
	
}

namespace evtedor.lanvetor.stateTypes {
	/// <summary>
	/// Value converter that wraps one raw argument in a new ServiceData.
	/// </summary>
	public class PlayerData_Dispatch_521__Fun_5: global::haxe.lang.Function {
		public    PlayerData_Dispatch_521__Fun_5() : base(((int)(1)), ((int)(0))) {
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			// Boxing the numeric slot means ServiceData's constructor always receives an object
			// reference, never a raw double.
			object @v15 = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? (((object) (__fn_float1) )) : (((object) (__fn_dyn1) )) );
			return ((object) (this.Delegate(@v15)) );
		}
		
		
		public global::evtedor.lanvetor.stateTypes.ServiceData Delegate(object v15) {
			return new global::evtedor.lanvetor.stateTypes.ServiceData(v15);
		}
		
		public static PlayerData_Dispatch_521__Fun_5 __hx_current;
	}
	
	
}

namespace evtedor.lanvetor.stateTypes {
	/// <summary>
	/// Value converter that builds a Squad from one raw argument, allocating a new Squad per call.
	/// </summary>
	public class PlayerData_Dispatch_521__Fun_3: global::haxe.lang.Function {
		public    PlayerData_Dispatch_521__Fun_3() : base(((int)(1)), ((int)(0))) {
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			// The argument reaches Squad unchanged apart from boxing a numeric value, so Squad's
			// constructor handles every input shape itself.
			object @v16 = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? (((object) (__fn_float1) )) : (((object) (__fn_dyn1) )) );
			return ((object) (this.Delegate(@v16)) );
		}
		
		
		public global::evtedor.lanvetor.stateTypes.Squad Delegate(object v16) {
			return new global::evtedor.lanvetor.stateTypes.Squad(v16);
		}
		
		public static PlayerData_Dispatch_521__Fun_3 __hx_current;
	}
	
	
}

namespace evtedor.lanvetor.stateTypes {
	/// <summary>
	/// Key converter: returns the argument's Runtime.toString text.
	/// </summary>
	public class PlayerData_Dispatch_521__Fun_2: global::haxe.lang.Function {
		public    PlayerData_Dispatch_521__Fun_2() : base(((int)(1)), ((int)(0))) {
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			global::System.String @__u = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? (global::haxe.lang.Runtime.toString(((object) (__fn_float1) ))) : (global::haxe.lang.Runtime.toString(__fn_dyn1)) );
			return ((object) (this.Delegate(((global::System.String) (@__u) ))) );
		}
		
		
		public global::System.String Delegate(global::System.String k17) {
			return k17;
		}
		
		public static PlayerData_Dispatch_521__Fun_2 __hx_current;
	}
	
	
}

namespace evtedor.lanvetor.stateTypes {
	/// <summary>
	/// Key converter with the same behaviour as the rest of its family.
	/// </summary>
	public class PlayerData_Dispatch_521__Fun_0: global::haxe.lang.Function {
		public    PlayerData_Dispatch_521__Fun_0() : base(((int)(1)), ((int)(0))) {
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			global::System.String @__u = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? (global::haxe.lang.Runtime.toString(((object) (__fn_float1) ))) : (global::haxe.lang.Runtime.toString(__fn_dyn1)) );
			return ((object) (this.Delegate(((global::System.String) (@__u) ))) );
		}
		
		
		public global::System.String Delegate(global::System.String k18) {
			return k18;
		}
		
		public static PlayerData_Dispatch_521__Fun_0 __hx_current;
	}
	
	
}

namespace evtedor.lanvetor.stateTypes {
	/// <summary>
	/// Third ResearchItem converter in this family, matching PlayerData_Dispatch_521__Fun_33 and
	/// PlayerData_Dispatch_521__Fun_13 call for call.
	/// </summary>
	public class PlayerData_Dispatch_521__Fun: global::haxe.lang.Function {
		public    PlayerData_Dispatch_521__Fun() : base(((int)(1)), ((int)(0))) {
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			// As in the other ResearchItem converters, only the Runtime.undefined sentinel sends
			// the call to the numeric slot.
			object @v18 = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? (((object) (__fn_float1) )) : (((object) (__fn_dyn1) )) );
			return ((object) (this.Delegate(@v18)) );
		}
		
		
		public global::evtedor.lanvetor.stateTypes.ResearchItem Delegate(object v18) {
			return new global::evtedor.lanvetor.stateTypes.ResearchItem(v18);
		}
		
		public static PlayerData_Dispatch_521__Fun __hx_current;
	}
	
	
}

namespace evtedor.lanvetor.stateTypes {
	/// <summary>
	/// Behaves like PlayerData_Dispatch_521__Fun_36: the argument is returned as its
	/// Runtime.toString text, and only the local variable names differ.
	/// </summary>
	public class PlayerData_new_521__Fun_36: global::haxe.lang.Function {
		public    PlayerData_new_521__Fun_36() : base(((int)(1)), ((int)(0))) {
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			// Same sentinel test as the Dispatch key converters. A numeric argument is boxed and
			// then turned into text, and any other argument is turned into text directly.
			global::System.String __temp_k3264 = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? (global::haxe.lang.Runtime.toString(((object) (__fn_float1) ))) : (global::haxe.lang.Runtime.toString(__fn_dyn1)) );
			return ((object) (this.Delegate(((global::System.String) (__temp_k3264) ))) );
		}
		
		
		public global::System.String Delegate(global::System.String k) {
			return k;
		}
		
		public static PlayerData_new_521__Fun_36 __hx_current;
	}
	
	
}

namespace evtedor.lanvetor.stateTypes {
	/// <summary>
	/// Matches PlayerData_Dispatch_521__Fun_35: builds a new AchievementState from one raw
	/// argument.
	/// </summary>
	public class PlayerData_new_521__Fun_35: global::haxe.lang.Function {
		public    PlayerData_new_521__Fun_35() : base(((int)(1)), ((int)(0))) {
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object __temp_v3262 = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? (((object) (__fn_float1) )) : (((object) (__fn_dyn1) )) );
			// The extra cast to object leaves the value unchanged, since it is already typed
			// object.
			return ((object) (this.Delegate(((object) (__temp_v3262) ))) );
		}
		
		
		public global::evtedor.lanvetor.stateTypes.AchievementState Delegate(object v) {
			return new global::evtedor.lanvetor.stateTypes.AchievementState(v);
		}
		
		public static PlayerData_new_521__Fun_35 __hx_current;
	}
	
	
}

namespace evtedor.lanvetor.stateTypes {
	/// <summary>
	/// Matches PlayerData_Dispatch_521__Fun_34: a key converter returning its argument as a string.
	/// </summary>
	public class PlayerData_new_521__Fun_34: global::haxe.lang.Function {
		public    PlayerData_new_521__Fun_34() : base(((int)(1)), ((int)(0))) {
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			global::System.String __temp_k13265 = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? (global::haxe.lang.Runtime.toString(((object) (__fn_float1) ))) : (global::haxe.lang.Runtime.toString(__fn_dyn1)) );
			return ((object) (this.Delegate(((global::System.String) (__temp_k13265) ))) );
		}
		
		
		public global::System.String Delegate(global::System.String k1) {
			return k1;
		}
		
		public static PlayerData_new_521__Fun_34 __hx_current;
	}
	
	
}

namespace evtedor.lanvetor.stateTypes {
	/// <summary>
	/// Matches PlayerData_Dispatch_521__Fun_33: builds a new ResearchItem from one raw argument.
	/// </summary>
	public class PlayerData_new_521__Fun_33: global::haxe.lang.Function {
		public    PlayerData_new_521__Fun_33() : base(((int)(1)), ((int)(0))) {
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object __temp_v13266 = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? (((object) (__fn_float1) )) : (((object) (__fn_dyn1) )) );
			return ((object) (this.Delegate(((object) (__temp_v13266) ))) );
		}
		
		
		public global::evtedor.lanvetor.stateTypes.ResearchItem Delegate(object v1) {
			return new global::evtedor.lanvetor.stateTypes.ResearchItem(v1);
		}
		
		public static PlayerData_new_521__Fun_33 __hx_current;
	}
	
	
}

namespace evtedor.lanvetor.stateTypes {
	/// <summary>
	/// Matches PlayerData_Dispatch_521__Fun_31: builds a new BattleReport from one raw argument.
	/// </summary>
	public class PlayerData_new_521__Fun_31: global::haxe.lang.Function {
		public    PlayerData_new_521__Fun_31() : base(((int)(1)), ((int)(0))) {
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object __temp_v23267 = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? (((object) (__fn_float1) )) : (((object) (__fn_dyn1) )) );
			return ((object) (this.Delegate(((object) (__temp_v23267) ))) );
		}
		
		
		public global::evtedor.lanvetor.stateTypes.BattleReport Delegate(object v2) {
			return new global::evtedor.lanvetor.stateTypes.BattleReport(v2);
		}
		
		public static PlayerData_new_521__Fun_31 __hx_current;
	}
	
	
}

namespace evtedor.lanvetor.stateTypes {
	/// <summary>
	/// Matches PlayerData_Dispatch_521__Fun_30: a key converter returning Runtime.toString text.
	/// </summary>
	public class PlayerData_new_521__Fun_30: global::haxe.lang.Function {
		public    PlayerData_new_521__Fun_30() : base(((int)(1)), ((int)(0))) {
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			global::System.String __temp_k33268 = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? (global::haxe.lang.Runtime.toString(((object) (__fn_float1) ))) : (global::haxe.lang.Runtime.toString(__fn_dyn1)) );
			return ((object) (this.Delegate(((global::System.String) (__temp_k33268) ))) );
		}
		
		
		public global::System.String Delegate(global::System.String k3) {
			return k3;
		}
		
		public static PlayerData_new_521__Fun_30 __hx_current;
	}
	
	
}

namespace evtedor.lanvetor.stateTypes {
	/// <summary>
	/// Matches PlayerData_Dispatch_521__Fun_28: a key converter with an identity Delegate.
	/// </summary>
	public class PlayerData_new_521__Fun_28: global::haxe.lang.Function {
		public    PlayerData_new_521__Fun_28() : base(((int)(1)), ((int)(0))) {
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			global::System.String __temp_k43269 = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? (global::haxe.lang.Runtime.toString(((object) (__fn_float1) ))) : (global::haxe.lang.Runtime.toString(__fn_dyn1)) );
			return ((object) (this.Delegate(((global::System.String) (__temp_k43269) ))) );
		}
		
		
		public global::System.String Delegate(global::System.String k4) {
			return k4;
		}
		
		public static PlayerData_new_521__Fun_28 __hx_current;
	}
	
	
}

namespace evtedor.lanvetor.stateTypes {
	/// <summary>
	/// Matches PlayerData_Dispatch_521__Fun_27: wraps one raw argument in a new ChestUrnData.
	/// </summary>
	public class PlayerData_new_521__Fun_27: global::haxe.lang.Function {
		public    PlayerData_new_521__Fun_27() : base(((int)(1)), ((int)(0))) {
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object __temp_v43270 = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? (((object) (__fn_float1) )) : (((object) (__fn_dyn1) )) );
			return ((object) (this.Delegate(((object) (__temp_v43270) ))) );
		}
		
		
		public global::evtedor.lanvetor.stateTypes.ChestUrnData Delegate(object v4) {
			return new global::evtedor.lanvetor.stateTypes.ChestUrnData(v4);
		}
		
		public static PlayerData_new_521__Fun_27 __hx_current;
	}
	
	
}

namespace evtedor.lanvetor.stateTypes {
	/// <summary>
	/// Matches PlayerData_Dispatch_521__Fun_26: a key converter returning its argument as a string.
	/// </summary>
	public class PlayerData_new_521__Fun_26: global::haxe.lang.Function {
		public    PlayerData_new_521__Fun_26() : base(((int)(1)), ((int)(0))) {
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			global::System.String __temp_k53271 = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? (global::haxe.lang.Runtime.toString(((object) (__fn_float1) ))) : (global::haxe.lang.Runtime.toString(__fn_dyn1)) );
			return ((object) (this.Delegate(((global::System.String) (__temp_k53271) ))) );
		}
		
		
		public global::System.String Delegate(global::System.String k5) {
			return k5;
		}
		
		public static PlayerData_new_521__Fun_26 __hx_current;
	}
	
	
}

namespace evtedor.lanvetor.stateTypes {
	/// <summary>
	/// Matches PlayerData_Dispatch_521__Fun_24: a key converter returning Runtime.toString text.
	/// </summary>
	public class PlayerData_new_521__Fun_24: global::haxe.lang.Function {
		public    PlayerData_new_521__Fun_24() : base(((int)(1)), ((int)(0))) {
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			global::System.String __temp_k63272 = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? (global::haxe.lang.Runtime.toString(((object) (__fn_float1) ))) : (global::haxe.lang.Runtime.toString(__fn_dyn1)) );
			return ((object) (this.Delegate(((global::System.String) (__temp_k63272) ))) );
		}
		
		
		public global::System.String Delegate(global::System.String k6) {
			return k6;
		}
		
		public static PlayerData_new_521__Fun_24 __hx_current;
	}
	
	
}

namespace evtedor.lanvetor.stateTypes {
	/// <summary>
	/// Matches PlayerData_Dispatch_521__Fun_23: builds a new DailyQuestState from one raw argument,
	/// boxing a numeric one first.
	/// </summary>
	public class PlayerData_new_521__Fun_23: global::haxe.lang.Function {
		public    PlayerData_new_521__Fun_23() : base(((int)(1)), ((int)(0))) {
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object __temp_v63273 = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? (((object) (__fn_float1) )) : (((object) (__fn_dyn1) )) );
			return ((object) (this.Delegate(((object) (__temp_v63273) ))) );
		}
		
		
		public global::evtedor.lanvetor.stateTypes.DailyQuestState Delegate(object v6) {
			return new global::evtedor.lanvetor.stateTypes.DailyQuestState(v6);
		}
		
		public static PlayerData_new_521__Fun_23 __hx_current;
	}
	
	
}

namespace evtedor.lanvetor.stateTypes {
	/// <summary>
	/// Matches PlayerData_Dispatch_521__Fun_22: a key converter whose Delegate returns the already
	/// converted string unchanged.
	/// </summary>
	public class PlayerData_new_521__Fun_22: global::haxe.lang.Function {
		public    PlayerData_new_521__Fun_22() : base(((int)(1)), ((int)(0))) {
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			global::System.String __temp_k73274 = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? (global::haxe.lang.Runtime.toString(((object) (__fn_float1) ))) : (global::haxe.lang.Runtime.toString(__fn_dyn1)) );
			return ((object) (this.Delegate(((global::System.String) (__temp_k73274) ))) );
		}
		
		
		public global::System.String Delegate(global::System.String k7) {
			return k7;
		}
		
		public static PlayerData_new_521__Fun_22 __hx_current;
	}
	
	
}

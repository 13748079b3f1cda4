/*
 * Wraps one-argument conversions as haxe.lang.Function objects, so they can be passed wherever the
 * Haxe runtime expects a callable value. Each class takes its argument through __hx_invoke1_f,
 * which receives both a raw double slot and a boxed object slot, picks whichever slot holds the
 * real value, and passes it to its own Delegate. Delegate does the work: converting to int,
 * converting to double, or parsing a string as an integer. Every result goes back out as a double,
 * so integer results are widened on return.
 */
using System;
using haxe.lang;

namespace lanvetor.evtedor.gameData {
/// <summary>
/// Callable that turns its single argument into an int using the runtime's integer conversion.
/// </summary>
public class PlayerData_Dispatch_514__Fun_5 : haxe.lang.Function {
        
        public PlayerData_Dispatch_514__Fun_5() : base(1, 1) {
            }
        
        /// <summary>
        /// Runtime entry point for a one-argument call: a numeric argument may arrive unboxed in
        /// __fn_float1, with __fn_dyn1 set to the undefined marker, or boxed in __fn_dyn1.
        /// </summary>
        public override   double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
            // The undefined marker, not null, tells the caller used the double slot, so a real
            // null in __fn_dyn1 still passes through as null rather than being replaced by the
            // float.
            object v25 = ( ( __fn_dyn1 == ((object) (global::haxe.lang.Runtime.undefined) )) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ) );
            // Delegate returns int, which C# widens to double here; for example a boxed 5 gives 5
            // and comes back as 5.0.
            return Delegate(v25);
        }
        
        /// <summary>
        /// Holds the conversion itself, separate from the slot-choosing wrapper, so the typed
        /// result is available before it is widened.
        /// </summary>
        public   int Delegate(object v25) {
            return global::haxe.lang.Runtime.toInt(v25);
        }
         /// <summary>
         /// Static field of this class's own type; as a static reference field it starts out null.
         /// </summary>
         public static PlayerData_Dispatch_514__Fun_5
                    __hx_current;
    }
    
    
/// <summary>
/// Same slot selection as the int version, but converts to double, so no widening happens on
/// return.
/// </summary>
public class PlayerData_Dispatch_514__Fun_1 : haxe.lang.Function {
        
        public PlayerData_Dispatch_514__Fun_1() : base(1, 1) {
            }
        
        /// <summary>
        /// Dispatches the same way as the other classes, and the double from Delegate is returned
        /// unchanged.
        /// </summary>
        public override   double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
            object v27 = ( ( __fn_dyn1 == ((object) (global::haxe.lang.Runtime.undefined) )) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ) );
            return Delegate(v27);
        }
        
        /// <summary>
        /// Uses the runtime's double conversion, so an int argument such as 7 comes back as 7.0.
        /// </summary>
        public   double Delegate(object v27) {
            return global::haxe.lang.Runtime.toDouble(v27);
        }
         public static PlayerData_Dispatch_514__Fun_1
                    __hx_current;
    }
    
    
/// <summary>
/// Callable with the same body as the int converter above: picks the filled slot, then applies
/// Runtime.toInt.
/// </summary>
public class PlayerData_Dispatch_514__Fun : haxe.lang.Function {
        
        public PlayerData_Dispatch_514__Fun() : base(1, 1) {
            }
        
        public override   double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
            object v28 = ( ( __fn_dyn1 == ((object) (global::haxe.lang.Runtime.undefined) )) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ) );
            return Delegate(v28);
        }
        
        public   int Delegate(object v28) {
            return global::haxe.lang.Runtime.toInt(v28);
        }
         /// <summary>
         /// Static field of this class's own type, starting out null.
         /// </summary>
         public static PlayerData_Dispatch_514__Fun
                    __hx_current;
    }
    
    
/// <summary>
/// Callable that treats its argument as text and parses an integer from it.
/// </summary>
public class PlayerData_new_514__Fun_52 : haxe.lang.Function {
        
        public PlayerData_new_514__Fun_52() : base(1, 1) {
            }
        
        public override   double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
            // The chosen slot is turned into a string before parsing, so even a value that arrived
            // in the double slot is parsed as text.
            string k2 = ( ( __fn_dyn1 == ((object) (global::haxe.lang.Runtime.undefined) )) ? (global::haxe.lang.Runtime.toString(((object) (__fn_float1) ))) : (global::haxe.lang.Runtime.toString(((object) (__fn_dyn1) ))) );
            return Delegate(k2);
        }
        
        public   int Delegate(string k2) {
            // Std.parseInt may yield a nullable result, so Runtime.toInt converts it to a plain
            // int; for example "42" parses to 42 and is returned to the caller as 42.0.
            return global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(( k2 )));
        }
         public static PlayerData_new_514__Fun_52
                    __hx_current;
    }
    
    
/// <summary>
/// Double converter with the same shape as the first double callable above.
/// </summary>
public class PlayerData_new_514__Fun_49 : haxe.lang.Function {
        
        public PlayerData_new_514__Fun_49() : base(1, 1) {
            }
        
        public override   double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
            object v3 = ( ( __fn_dyn1 == ((object) (global::haxe.lang.Runtime.undefined) )) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ) );
            return Delegate(v3);
        }
        
        /// <summary>
        /// The result leaves Delegate as a double and is returned without widening.
        /// </summary>
        public   double Delegate(object v3) {
            return global::haxe.lang.Runtime.toDouble(v3);
        }
         public static PlayerData_new_514__Fun_49
                    __hx_current;
    }
    
    
/// <summary>
/// Int converter: picks the undefined-checked slot, then applies Runtime.toInt.
/// </summary>
public class PlayerData_new_514__Fun_45 : haxe.lang.Function {
        
        public PlayerData_new_514__Fun_45() : base(1, 1) {
            }
        
        public override   double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
            object v5 = ( ( __fn_dyn1 == ((object) (global::haxe.lang.Runtime.undefined) )) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ) );
            return Delegate(v5);
        }
        
        public   int Delegate(object v5) {
            return global::haxe.lang.Runtime.toInt(v5);
        }
         public static PlayerData_new_514__Fun_45
                    __hx_current;
    }
    
    
/// <summary>
/// Int converter with the same slot rule: __fn_float1 is used only when __fn_dyn1 is the undefined
/// marker.
/// </summary>
public class PlayerData_new_514__Fun_43 : haxe.lang.Function {
        
        public PlayerData_new_514__Fun_43() : base(1, 1) {
            }
        
        public override   double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
            object v6 = ( ( __fn_dyn1 == ((object) (global::haxe.lang.Runtime.undefined) )) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ) );
            return Delegate(v6);
        }
        
        public   int Delegate(object v6) {
            return global::haxe.lang.Runtime.toInt(v6);
        }
         public static PlayerData_new_514__Fun_43
                    __hx_current;
    }
    
    
public class PlayerData_new_514__Fun_41 : haxe.lang.Function {
        
        public PlayerData_new_514__Fun_41() : base(1, 1) {
            }
        
        public override   double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
            object v7 = ( ( __fn_dyn1 == ((object) (global::haxe.lang.Runtime.undefined) )) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ) );
            return Delegate(v7);
        }
        
        public   double Delegate(object v7) {
            return global::haxe.lang.Runtime.toDouble(v7);
        }
         public static PlayerData_new_514__Fun_41
                    __hx_current;
    }
    
    
/// <summary>
/// Int converter matching the others; its int result is widened to double in __hx_invoke1_f.
/// </summary>
public class PlayerData_new_514__Fun_38 : haxe.lang.Function {
        
        public PlayerData_new_514__Fun_38() : base(1, 1) {
            }
        
        public override   double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
            object v9 = ( ( __fn_dyn1 == ((object) (global::haxe.lang.Runtime.undefined) )) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ) );
            return Delegate(v9);
        }
        
        public   int Delegate(object v9) {
            return global::haxe.lang.Runtime.toInt(v9);
        }
         public static PlayerData_new_514__Fun_38
                    __hx_current;
    }
    
    
/// <summary>
/// Int converter; argument selection and conversion match the earlier int callables.
/// </summary>
public class PlayerData_new_514__Fun_35 : haxe.lang.Function {
        
        public PlayerData_new_514__Fun_35() : base(1, 1) {
            }
        
        public override   double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
            object v10 = ( ( __fn_dyn1 == ((object) (global::haxe.lang.Runtime.undefined) )) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ) );
            return Delegate(v10);
        }
        
        public   int Delegate(object v10) {
            return global::haxe.lang.Runtime.toInt(v10);
        }
         public static PlayerData_new_514__Fun_35
                    __hx_current;
    }
    
    
/// <summary>
/// String-parsing callable, the same as the earlier one: stringify the chosen slot, then parse an
/// integer.
/// </summary>
public class PlayerData_new_514__Fun_34 : haxe.lang.Function {
        
        public PlayerData_new_514__Fun_34() : base(1, 1) {
            }
        
        public override   double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
            // As in the other parsing callables, a value sent through the double slot is first
            // turned into text by Runtime.toString.
            string k11 = ( ( __fn_dyn1 == ((object) (global::haxe.lang.Runtime.undefined) )) ? (global::haxe.lang.Runtime.toString(((object) (__fn_float1) ))) : (global::haxe.lang.Runtime.toString(((object) (__fn_dyn1) ))) );
            return Delegate(k11);
        }
        
        public   int Delegate(string k11) {
            // Parses with Std.parseInt and converts the result with Runtime.toInt before it is
            // widened on return.
            return global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(( k11 )));
        }
         public static PlayerData_new_514__Fun_34
                    __hx_current;
    }
    
    
/// <summary>
/// Another string-to-integer parser with the same steps and return path as the other parsing
/// callables.
/// </summary>
public class PlayerData_new_514__Fun_33 : haxe.lang.Function {
        
        public PlayerData_new_514__Fun_33() : base(1, 1) {
            }
        
        public override   double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
            string k12 = ( ( __fn_dyn1 == ((object) (global::haxe.lang.Runtime.undefined) )) ? (global::haxe.lang.Runtime.toString(((object) (__fn_float1) ))) : (global::haxe.lang.Runtime.toString(((object) (__fn_dyn1) ))) );
            return Delegate(k12);
        }
        
        public   int Delegate(string k12) {
            // For example "12" parses to 12, and __hx_invoke1_f returns it as 12.0.
            return global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(( k12 )));
        }
         public static PlayerData_new_514__Fun_33
                    __hx_current;
    }
    
    
/// <summary>
/// Int converter; the undefined marker decides which slot supplies the value.
/// </summary>
public class PlayerData_new_514__Fun_27 : haxe.lang.Function {
        
        public PlayerData_new_514__Fun_27() : base(1, 1) {
            }
        
        public override   double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
            object v14 = ( ( __fn_dyn1 == ((object) (global::haxe.lang.Runtime.undefined) )) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ) );
            return Delegate(v14);
        }
        
        public   int Delegate(object v14) {
            return global::haxe.lang.Runtime.toInt(v14);
        }
         public static PlayerData_new_514__Fun_27
                    __hx_current;
    }
    
    
/// <summary>
/// Int converter with the same dispatch and conversion as the other int callables.
/// </summary>
public class PlayerData_new_514__Fun_25 : haxe.lang.Function {
        
        public PlayerData_new_514__Fun_25() : base(1, 1) {
            }
        
        public override   double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
            object v15 = ( ( __fn_dyn1 == ((object) (global::haxe.lang.Runtime.undefined) )) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ) );
            return Delegate(v15);
        }
        
        public   int Delegate(object v15) {
            return global::haxe.lang.Runtime.toInt(v15);
        }
         public static PlayerData_new_514__Fun_25
                    __hx_current;
    }
    
    
/// <summary>
/// Int converter for a single argument, widened to double by __hx_invoke1_f.
/// </summary>
public class PlayerData_new_514__Fun_17 : haxe.lang.Function {
        
        public PlayerData_new_514__Fun_17() : base(1, 1) {
            }
        
        public override   double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
            object v19 = ( ( __fn_dyn1 == ((object) (global::haxe.lang.Runtime.undefined) )) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ) );
            return Delegate(v19);
        }
        
        /// <summary>
        /// Takes the already-chosen value from __hx_invoke1_f, so a null here came in through the
        /// object slot.
        /// </summary>
        public   int Delegate(object v19) {
            return global::haxe.lang.Runtime.toInt(v19);
        }
         public static PlayerData_new_514__Fun_17
                    __hx_current;
    }
    
    
} // end namespace lanvetor.evtedor.gameData

/*
 * Defines fifteen one-argument function objects, each a haxe.lang.Function subclass, that turn one
 * incoming value into a number for the Haxe runtime. A caller invokes __hx_invoke1_f, which
 * receives the argument split across a double slot and an object slot and picks the real value. It
 * then hands that value to Delegate, which does the conversion. Four classes parse a string key as
 * an integer, two convert the value to a double, and nine convert it straight to an int. Every
 * result is widened back to double to fit the __hx_invoke1_f return type.
 */
namespace lanvetor.evtedor.gameData {
    /// <summary>
    /// Converts a key, taken as a string, to an int through Std.parseInt.
    /// </summary>
    public class PlayerData_Dispatch_514__Fun_52 : haxe.lang.Function {
        public static PlayerData_Dispatch_514__Fun_52 __hx_current;
        public PlayerData_Dispatch_514__Fun_52() : base(1, 1) {
        }
        /// <summary>
        /// The argument arrives in two slots: when __fn_dyn1 is Runtime.undefined the real value
        /// was passed unboxed in __fn_float1, otherwise __fn_dyn1 holds it.
        /// </summary>
        public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
            {
                // Either slot is normalised to a string so that Delegate only ever parses text; a
                // number passed in the float slot is boxed and stringified first.
                string k2 = (__fn_dyn1 == haxe.lang.Runtime.undefined ? haxe.lang.Runtime.toString(((object) (__fn_float1))) : haxe.lang.Runtime.toString(__fn_dyn1));
                // The int from Delegate is widened to double because __hx_invoke1_f must return
                // double, so 42 comes back as 42.0.
                return ((double) (Delegate(k2)) );
            }
        }
        /// <summary>
        /// Callable directly with a string, skipping the slot selection that __hx_invoke1_f does.
        /// </summary>
        public int Delegate(string k2) {
            unchecked {
                // Std.parseInt yields a nullable Haxe Int, and Runtime.toInt turns that boxed
                // result into a plain C# int; for "42" the result is 42.
                return haxe.lang.Runtime.toInt(haxe.root.Std.parseInt(k2));
            }
        }
    }
    /// <summary>
    /// Converts any value to a double without first going through a string.
    /// </summary>
    public class PlayerData_Dispatch_514__Fun_49 : haxe.lang.Function {
        public static PlayerData_Dispatch_514__Fun_49 __hx_current;
        public PlayerData_Dispatch_514__Fun_49() : base(1, 1) {
        }
        public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
            {
                // With __fn_dyn1 undefined and __fn_float1 = 2.5, v3 becomes the boxed 2.5;
                // otherwise the object slot is used unchanged.
                object v3 = ((object) (((__fn_dyn1 == haxe.lang.Runtime.undefined) ? __fn_float1 : __fn_dyn1)) );
                return ((double) (Delegate(v3)) );
            }
        }
        public double Delegate(object v3) {
            unchecked {
                return ((double) (haxe.lang.Runtime.toDouble(v3)) );
            }
        }
    }
    /// <summary>
    /// Converts any value to an int with Runtime.toInt, with no string parsing step.
    /// </summary>
    public class PlayerData_Dispatch_514__Fun_45 : haxe.lang.Function {
        public static PlayerData_Dispatch_514__Fun_45 __hx_current;
        public PlayerData_Dispatch_514__Fun_45() : base(1, 1) {
        }
        public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
            {
                // Picks the object slot unless it holds the undefined sentinel, in which case the
                // double slot is boxed and used.
                object v5 = ((object) (((__fn_dyn1 == haxe.lang.Runtime.undefined) ? __fn_float1 : __fn_dyn1)) );
                return ((double) (Delegate(v5)) );
            }
        }
        /// <summary>
        /// The int result is widened to double only by the caller in __hx_invoke1_f.
        /// </summary>
        public int Delegate(object v5) {
            unchecked {
                return haxe.lang.Runtime.toInt(v5);
            }
        }
    }
    /// <summary>
    /// Same int conversion as Fun_45, kept as its own function object.
    /// </summary>
    public class PlayerData_Dispatch_514__Fun_43 : haxe.lang.Function {
        public static PlayerData_Dispatch_514__Fun_43 __hx_current;
        public PlayerData_Dispatch_514__Fun_43() : base(1, 1) {
        }
        public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
            {
                // Same slot rule: the undefined sentinel in __fn_dyn1 means the value travelled in
                // __fn_float1.
                object v6 = ((object) (((__fn_dyn1 == haxe.lang.Runtime.undefined) ? __fn_float1 : __fn_dyn1)) );
                return ((double) (Delegate(v6)) );
            }
        }
        public int Delegate(object v6) {
            unchecked {
                // Runtime.toInt performs the conversion on the boxed value.
                return haxe.lang.Runtime.toInt(v6);
            }
        }
    }
    /// <summary>
    /// Same double conversion as Fun_49.
    /// </summary>
    public class PlayerData_Dispatch_514__Fun_41 : haxe.lang.Function {
        public static PlayerData_Dispatch_514__Fun_41 __hx_current;
        public PlayerData_Dispatch_514__Fun_41() : base(1, 1) {
        }
        public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
            {
                // Slot selection mirrors the other classes, so a caller may pass the number either
                // boxed or unboxed.
                object v7 = ((object) (((__fn_dyn1 == haxe.lang.Runtime.undefined) ? __fn_float1 : __fn_dyn1)) );
                return ((double) (Delegate(v7)) );
            }
        }
        public double Delegate(object v7) {
            unchecked {
                return ((double) (haxe.lang.Runtime.toDouble(v7)) );
            }
        }
    }
    /// <summary>
    /// Converts any value to an int with Runtime.toInt.
    /// </summary>
    public class PlayerData_Dispatch_514__Fun_38 : haxe.lang.Function {
        public static PlayerData_Dispatch_514__Fun_38 __hx_current;
        public PlayerData_Dispatch_514__Fun_38() : base(1, 1) {
        }
        public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
            {
                // Chooses between the unboxed double and the boxed object by testing for the
                // undefined sentinel.
                object v9 = ((object) (((__fn_dyn1 == haxe.lang.Runtime.undefined) ? __fn_float1 : __fn_dyn1)) );
                return ((double) (Delegate(v9)) );
            }
        }
        public int Delegate(object v9) {
            unchecked {
                // The result becomes a double when __hx_invoke1_f returns it.
                return haxe.lang.Runtime.toInt(v9);
            }
        }
    }
    /// <summary>
    /// Another direct int conversion, like Fun_45.
    /// </summary>
    public class PlayerData_Dispatch_514__Fun_35 : haxe.lang.Function {
        public static PlayerData_Dispatch_514__Fun_35 __hx_current;
        public PlayerData_Dispatch_514__Fun_35() : base(1, 1) {
        }
        public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
            {
                // The undefined check must run before Delegate, because Delegate takes only one
                // object.
                object v10 = ((object) (((__fn_dyn1 == haxe.lang.Runtime.undefined) ? __fn_float1 : __fn_dyn1)) );
                return ((double) (Delegate(v10)) );
            }
        }
        public int Delegate(object v10) {
            unchecked {
                return haxe.lang.Runtime.toInt(v10);
            }
        }
    }
    /// <summary>
    /// Parses a string key to an int, like Fun_52.
    /// </summary>
    public class PlayerData_Dispatch_514__Fun_34 : haxe.lang.Function {
        public static PlayerData_Dispatch_514__Fun_34 __hx_current;
        public PlayerData_Dispatch_514__Fun_34() : base(1, 1) {
        }
        public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
            {
                // Stringifying first means a boxed number and a string key take the same parsing
                // path.
                string k11 = (__fn_dyn1 == haxe.lang.Runtime.undefined ? haxe.lang.Runtime.toString(((object) (__fn_float1))) : haxe.lang.Runtime.toString(__fn_dyn1));
                return ((double) (Delegate(k11)) );
            }
        }
        public int Delegate(string k11) {
            unchecked {
                // The parsed value is unboxed to a plain int by Runtime.toInt.
                return haxe.lang.Runtime.toInt(haxe.root.Std.parseInt(k11));
            }
        }
    }
    /// <summary>
    /// Parses a string key to an int, like Fun_52.
    /// </summary>
    public class PlayerData_Dispatch_514__Fun_33 : haxe.lang.Function {
        public static PlayerData_Dispatch_514__Fun_33 __hx_current;
        public PlayerData_Dispatch_514__Fun_33() : base(1, 1) {
        }
        public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
            {
                // Uses the double slot, stringified, only when the object slot is undefined.
                string k12 = (__fn_dyn1 == haxe.lang.Runtime.undefined ? haxe.lang.Runtime.toString(((object) (__fn_float1))) : haxe.lang.Runtime.toString(__fn_dyn1));
                return ((double) (Delegate(k12)) );
            }
        }
        public int Delegate(string k12) {
            unchecked {
                // Std.parseInt does the text parsing, and Runtime.toInt turns its boxed result
                // into an int.
                return haxe.lang.Runtime.toInt(haxe.root.Std.parseInt(k12));
            }
        }
    }
    /// <summary>
    /// Direct int conversion of the chosen argument.
    /// </summary>
    public class PlayerData_Dispatch_514__Fun_27 : haxe.lang.Function {
        public static PlayerData_Dispatch_514__Fun_27 __hx_current;
        public PlayerData_Dispatch_514__Fun_27() : base(1, 1) {
        }
        public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
            {
                // The ternary boxes the double slot, so Delegate always receives an object.
                object v14 = ((object) (((__fn_dyn1 == haxe.lang.Runtime.undefined) ? __fn_float1 : __fn_dyn1)) );
                return ((double) (Delegate(v14)) );
            }
        }
        public int Delegate(object v14) {
            unchecked {
                return haxe.lang.Runtime.toInt(v14);
            }
        }
    }
    /// <summary>
    /// Direct int conversion, same shape as Fun_147's neighbour Fun_27.
    /// </summary>
    public class PlayerData_Dispatch_514__Fun_25 : haxe.lang.Function {
        public static PlayerData_Dispatch_514__Fun_25 __hx_current;
        public PlayerData_Dispatch_514__Fun_25() : base(1, 1) {
        }
        public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
            {
                // Falls back to __fn_float1 whenever __fn_dyn1 is the undefined sentinel.
                object v15 = ((object) (((__fn_dyn1 == haxe.lang.Runtime.undefined) ? __fn_float1 : __fn_dyn1)) );
                return ((double) (Delegate(v15)) );
            }
        }
        public int Delegate(object v15) {
            unchecked {
                return haxe.lang.Runtime.toInt(v15);
            }
        }
    }
    /// <summary>
    /// Direct int conversion of the chosen argument.
    /// </summary>
    public class PlayerData_Dispatch_514__Fun_17 : haxe.lang.Function {
        public static PlayerData_Dispatch_514__Fun_17 __hx_current;
        public PlayerData_Dispatch_514__Fun_17() : base(1, 1) {
        }
        public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
            {
                // The undefined sentinel marks an unboxed call, so the double slot is used.
                object v19 = ((object) (((__fn_dyn1 == haxe.lang.Runtime.undefined) ? __fn_float1 : __fn_dyn1)) );
                return ((double) (Delegate(v19)) );
            }
        }
        public int Delegate(object v19) {
            unchecked {
                return haxe.lang.Runtime.toInt(v19);
            }
        }
    }
    /// <summary>
    /// Direct int conversion of the chosen argument.
    /// </summary>
    public class PlayerData_Dispatch_514__Fun_13 : haxe.lang.Function {
        public static PlayerData_Dispatch_514__Fun_13 __hx_current;
        public PlayerData_Dispatch_514__Fun_13() : base(1, 1) {
        }
        public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
            {
                // Selects the live slot before conversion.
                object v21 = ((object) (((__fn_dyn1 == haxe.lang.Runtime.undefined) ? __fn_float1 : __fn_dyn1)) );
                return ((double) (Delegate(v21)) );
            }
        }
        public int Delegate(object v21) {
            unchecked {
                return haxe.lang.Runtime.toInt(v21);
            }
        }
    }
    /// <summary>
    /// Direct int conversion of the chosen argument.
    /// </summary>
    public class PlayerData_Dispatch_514__Fun_11 : haxe.lang.Function {
        public static PlayerData_Dispatch_514__Fun_11 __hx_current;
        public PlayerData_Dispatch_514__Fun_11() : base(1, 1) {
        }
        public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
            {
                // Slot rule as above: undefined in the object slot means read the double slot.
                object v22 = ((object) (((__fn_dyn1 == haxe.lang.Runtime.undefined) ? __fn_float1 : __fn_dyn1)) );
                return ((double) (Delegate(v22)) );
            }
        }
        public int Delegate(object v22) {
            unchecked {
                return haxe.lang.Runtime.toInt(v22);
            }
        }
    }
    /// <summary>
    /// Parses a string key to an int, like Fun_52.
    /// </summary>
    public class PlayerData_Dispatch_514__Fun_8 : haxe.lang.Function {
        public static PlayerData_Dispatch_514__Fun_8 __hx_current;
        public PlayerData_Dispatch_514__Fun_8() : base(1, 1) {
        }
        public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
            {
                // Converts whichever slot is live into the string that Delegate parses.
                string k24 = (__fn_dyn1 == haxe.lang.Runtime.undefined ? haxe.lang.Runtime.toString(((object) (__fn_float1))) : haxe.lang.Runtime.toString(__fn_dyn1));
                return ((double) (Delegate(k24)) );
            }
        }
        public int Delegate(string k24) {
            unchecked {
                // The returned int is widened to double by __hx_invoke1_f, so "7" yields 7.0.
                return haxe.lang.Runtime.toInt(haxe.root.Std.parseInt(k24));
            }
        }
    }
}

namespace evtedor.modules {
	/// <summary>
	/// Small shorthands the hand-written modules share for storage paths and plain state objects.
	/// </summary>
	public static class ModuleTools {
		public static global::haxe.root.Array path(params object[] parts) {
			return new global::haxe.root.Array(parts);
		}
		
		
		/// <summary>
		/// A plain state object from name/value pairs: obj("a", 1, "b", "x"). A null value leaves
		/// its field out, as the state holds no nulls.
		/// </summary>
		public static object obj(params object[] namesAndValues) {
			object o = new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{});
			for (int i = 0; i + 1 < namesAndValues.Length; i += 2) {
				if (namesAndValues[i + 1] == null) {
					continue;
				}
				
				global::haxe.root.Reflect.setField(o, (string) namesAndValues[i], namesAndValues[i + 1]);
			}
			return o;
		}
		
		
		public static object field(object o, string name) {
			return o == null ? null : global::haxe.root.Reflect.field(o, name);
		}
		
		
		public static int toInt(object value, int absent = 0) {
			return value == null ? absent : global::haxe.lang.Runtime.toInt(value);
		}
		
		
		public static double toDouble(object value, double absent = 0.0) {
			return value == null ? absent : global::haxe.lang.Runtime.toDouble(value);
		}
		
		
		public static string fieldName(object o) {
			return global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(o).__get(0));
		}
		
		
		public static global::System.Exception error(string message) {
			return global::haxe.lang.HaxeException.wrap(message);
		}
	}
}

namespace haxe.root._DynamicObject {
	/// <summary>
	/// Helpers of the game's DynamicObject abstract: anonymous objects used as string-keyed maps.
	/// </summary>
	public class DynamicObject_Impl_ {
		/// <summary>
		/// The field names of o, sorted ordinally, so that walking them does not depend on the order
		/// the fields were set in.
		/// </summary>
		public static global::haxe.root.Array<string> orderedKeys(object o) {
			global::haxe.root.Array<string> keys = global::haxe.root.Reflect.fields(o);
			global::System.Array.Sort(keys.__a, 0, keys.length, global::System.StringComparer.Ordinal);
			return keys;
		}
		
		/// <summary>
		/// A new object with the single field key set to value, e.g. make("gold", 10) is { gold : 10 }.
		/// </summary>
		public static object make(string key, object value) {
			object o = new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{});
			global::haxe.root.Reflect.setField(o, key, value);
			return o;
		}
	}
}

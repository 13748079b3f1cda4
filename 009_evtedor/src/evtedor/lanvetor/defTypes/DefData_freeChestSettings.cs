/*
 * Builds two integer-keyed lookup tables of free-chest definitions from a dynamic settings object.
 * Each field of its "regular" member becomes a FreeChestsDef and each field of its "unique" member
 * becomes a UniqueFreeChestsDef, keyed by the field name parsed as an integer. Neither member is
 * checked for presence. Both tables are filled once in the constructor and are then only exposed
 * through read-only properties.
 */
using haxe.lang;
namespace evtedor.lanvetor.defTypes{
	public class DefData_freeChestSettings {
		
		public DefData_freeChestSettings(object value){
			unchecked {
				{
					  System.Collections.Generic.Dictionary<int,global::evtedor.lanvetor.defTypes.FreeChestsDef> f = null;
					  object o = Runtime.getField(value, "regular", 42488412, true);
					  {
						  System.Collections.Generic.Dictionary<int,global::evtedor.lanvetor.defTypes.FreeChestsDef> temp_hash10 = new System.Collections.Generic.Dictionary<int,global::evtedor.lanvetor.defTypes.FreeChestsDef>();
						   int _g_counter_58 = 0;
						   // Field names are the keys: a field "3" is parsed to 3 and its value is
						   // wrapped in a FreeChestsDef. An empty object gives an empty table.
						   haxe.root.Array fields = haxe.root.Reflect.fields(o);
						  while (( _g_counter_58 < fields.length )) {
							   int temp_expr17 = _g_counter_58++;
							   string field =  (( string )(((object) (fields[temp_expr17]) )) );
							  // Dictionary.Add throws on a repeated key, so two field names that
							  // parse to the same number, such as "3" and "03", make the
							  // constructor fail.
							  temp_hash10.Add(Runtime.toInt(haxe.root.Std.parseInt(field)), new global::evtedor.lanvetor.defTypes.FreeChestsDef(haxe.root.Reflect.field(o, field)));
						  }
						  f = temp_hash10;
					  }
					  _regular = f;
				  }
			}
			unchecked {
				{
					  System.Collections.Generic.Dictionary<int,global::evtedor.lanvetor.defTypes.UniqueFreeChestsDef> f = null;
					  object o = Runtime.getField(value, "unique", 1670550289, true);
					  {
						  System.Collections.Generic.Dictionary<int,global::evtedor.lanvetor.defTypes.UniqueFreeChestsDef> temp_hash12 = new System.Collections.Generic.Dictionary<int,global::evtedor.lanvetor.defTypes.UniqueFreeChestsDef>();
						   int _g_counter_59 = 0;
						   // Same conversion as the regular table, but each value becomes a
						   // UniqueFreeChestsDef.
						   haxe.root.Array fields = haxe.root.Reflect.fields(o);
						  while (( _g_counter_59 < fields.length )) {
							   int temp_expr18 = _g_counter_59++;
							   string field =  (( string )(((object) (fields[temp_expr18]) )) );
							  temp_hash12.Add(Runtime.toInt(haxe.root.Std.parseInt(field)), new global::evtedor.lanvetor.defTypes.UniqueFreeChestsDef(haxe.root.Reflect.field(o, field)));
						  }
						  f = temp_hash12;
					  }
					  _unique = f;
				  }
			}
		}
		
		
		protected System.Collections.Generic.Dictionary<int,global::evtedor.lanvetor.defTypes.FreeChestsDef> _regular;
		
		public System.Collections.Generic.Dictionary<int,global::evtedor.lanvetor.defTypes.UniqueFreeChestsDef> unique {
			get {
				return this._get_unique();
			}
		}
		
		
		protected System.Collections.Generic.Dictionary<int,global::evtedor.lanvetor.defTypes.UniqueFreeChestsDef> _unique;
		
		/// <summary>
		/// The getters return the stored dictionary itself, so a change made by one caller is seen
		/// by every other reader of this instance.
		/// </summary>
		public System.Collections.Generic.Dictionary<int,global::evtedor.lanvetor.defTypes.FreeChestsDef> regular {
			get {
				return this._get_regular();
			}
		}
		
		
		protected System.Collections.Generic.Dictionary<int,global::evtedor.lanvetor.defTypes.FreeChestsDef> _get_regular(){
			unchecked {
				return this._regular;
			}
		}
		
		
		protected System.Collections.Generic.Dictionary<int,global::evtedor.lanvetor.defTypes.UniqueFreeChestsDef> _get_unique(){
			unchecked {
				return this._unique;
			}
		}
	}
}

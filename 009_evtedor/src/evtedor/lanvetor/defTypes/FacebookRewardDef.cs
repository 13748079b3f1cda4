/*
 * Reads an optional resources object from dynamic data into a string-to-integer dictionary, using
 * each field name as a key and converting its value with Runtime.toInt.
 */
using haxe.lang;
namespace evtedor.lanvetor.defTypes{
	public class FacebookRewardDef {
		
		public FacebookRewardDef(object value){
			unchecked {
				{
					// Without a resources field, _resources stays null, so the resources property
					// returns null instead of an empty dictionary.
					if (haxe.root.Reflect.hasField(value, "resources")) {
						  System.Collections.Generic.Dictionary<string,int> f = null;
						  object o = Runtime.getField(value, "resources", 967890917, true);
						  {
							  System.Collections.Generic.Dictionary<string,int> temp_hash9 = new System.Collections.Generic.Dictionary<string,int>();
							   int _g_counter_57 = 0;
							   haxe.root.Array fields = haxe.root.Reflect.fields(o);
							  while (( _g_counter_57 < fields.length )) {
								   int temp_expr16 = _g_counter_57++;
								   string field =  (( string )(((object) (fields[temp_expr16]) )) );
								  // For { gold: 5 } this adds gold → 5; an empty object yields an
								  // empty dictionary.
								  temp_hash9.Add(field, Runtime.toInt(haxe.root.Reflect.field(o, field)));
							  }
							  f = temp_hash9;
						  }
						  this._resources = f;
					}
				}
			}
		}
		
		
		protected System.Collections.Generic.Dictionary<string,int> _resources;
		
		public System.Collections.Generic.Dictionary<string,int> resources {
			get {
				return this._get_resources();
			}
		}
		
		
		protected System.Collections.Generic.Dictionary<string,int> _get_resources(){
			unchecked {
				return this._resources;
			}
		}
	}
}

/*
 * Reads a deploy-type definition from a dynamic object. Three strings, defaultType, icon and name,
 * are read without a presence check and converted with Runtime.toString. The optional "units"
 * object is copied into a string-to-string dictionary. All values live in protected fields and are
 * exposed through read-only properties that call protected _get_ methods.
 */
using haxe.lang;
namespace evtedor.lanvetor.defTypes{
	public class DeployTypeDef {
		
		public DeployTypeDef(object value){
			unchecked {
				{
					this._defaultType = Runtime.toString(Runtime.getField(value, "defaultType", 516418587, true));
				}
			}
			unchecked {
				{
					this._icon = Runtime.toString(Runtime.getField(value, "icon", 1169352569, true));
				}
			}
			unchecked {
				{
					this._name = Runtime.toString(Runtime.getField(value, "name", 1224700491, true));
				}
			}
			unchecked {
				{
					// units is optional: when the object lacks it, _units stays null rather than
					// becoming an empty dictionary, so callers must check units for null.
					if (haxe.root.Reflect.hasField(value, "units")) {
						  System.Collections.Generic.Dictionary<string,string> f = null;
						  object o = Runtime.getField(value, "units", 652700015, true);
						  {
							  System.Collections.Generic.Dictionary<string,string> temp_hash8 = new System.Collections.Generic.Dictionary<string,string>();
							   int _g_counter_56 = 0;
							   haxe.root.Array fields = haxe.root.Reflect.fields(o);
							  while (( _g_counter_56 < fields.length )) {
								   int temp_expr15 = _g_counter_56++;
								   string field =  (( string )(((object) (fields[temp_expr15]) )) );
								  // Each field of the units object becomes one entry with its
								  // value converted to a string; for { a: "x" } the result holds a
								  // → "x".
								  temp_hash8.Add(field, Runtime.toString(haxe.root.Reflect.field(o, field)));
							  }
							  f = temp_hash8;
						  }
						  this._units = f;
					}
				}
			}
		}
		
		
		protected string _defaultType;
		
		public System.Collections.Generic.Dictionary<string,string> units {
			get {
				return this._get_units();
			}
		}
		
		
		protected string _name;
		
		public string name {
			get {
				return this._get_name();
			}
		}
		
		
		protected string _icon;
		
		public string icon {
			get {
				return this._get_icon();
			}
		}
		
		
		protected System.Collections.Generic.Dictionary<string,string> _units;
		
		public string defaultType {
			get {
				return this._get_defaultType();
			}
		}
		
		
		protected string _get_defaultType(){
			unchecked {
				return this._defaultType;
			}
		}
		
		
		protected string _get_icon(){
			unchecked {
				return this._icon;
			}
		}
		
		
		protected string _get_name(){
			unchecked {
				return this._name;
			}
		}
		
		
		protected System.Collections.Generic.Dictionary<string,string> _get_units(){
			unchecked {
				return this._units;
			}
		}
	}
}

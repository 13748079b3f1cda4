/*
 * Builds a buff definition from a dynamic object. The buyCost sub-object is copied into a
 * string-to-int Dictionary, and desc, duration, icon, name and type are read as scalars. No key is
 * checked for presence before it is read. Every value is exposed read-only through a protected
 * getter that returns the field as stored.
 */
namespace lanvetor.evtedor.defData {
	using haxe.lang;
	public class BuffDef : object {
		public    BuffDef(object value){
			unchecked {
								// buyCost becomes a Dictionary by walking the field names from
								// Reflect.fields and converting each value with toInt. An empty
								// sub-object yields an empty Dictionary. Example: {a: 100, b: 5}
								// gives a→100 and b→5.
								object _this = haxe.lang.Runtime.getField(value, ((string)("buyCost")), 185780403, true);
				global::System.Collections.Generic.Dictionary<string, int> outMap = new global::System.Collections.Generic.Dictionary<string, int>();
				{
					int _g = 0;
					global::haxe.root.Array @in = global::haxe.root.Reflect.fields(_this);
					while (_g < @in.length){
						string key = global::haxe.lang.Runtime.toString(@in.__get(_g));
						++_g;
						string key1 = ((string) (key) );
						int value1 = ((int) (global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(_this, key))) );
						// Dictionary.Add throws on a repeated key, so this loop relies on each
						// field name of the sub-object appearing only once in the list.
						outMap.Add(key1, value1);
					}
				}
				
				this._buyCost = outMap;
				this._desc = global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, ((string)("desc")), 1114005073, true));
				// duration is read as a double and cast to int, which truncates toward zero: 2.9
				// becomes 2.
				this._duration = ((int) (haxe.lang.Runtime.getField_f(value, ((string)("duration")), 344854356, true)) );
				this._icon = global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, ((string)("icon")), 1169352569, true));
				this._name = global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, ((string)("name")), 1224700491, true));
				this._type = global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, ((string)("type")), 1292432058, true));
			}
		}
		
		
		public   string type{
			get {
				return this._get_type();
			}
		}
		
		
		public   string name{
			get {
				return this._get_name();
			}
		}
		
		
		public   string icon{
			get {
				return this._get_icon();
			}
		}
		
		
		public   int duration{
			get {
				return this._get_duration();
			}
		}
		
		
		public   string desc{
			get {
				return this._get_desc();
			}
		}
		
		
		public   global::System.Collections.Generic.Dictionary<string, int> buyCost{
			get {
				return this._get_buyCost();
			}
		}
		
		
		/// <summary>
		/// The Dictionary handed out is the stored field itself, so a caller that edits it changes
		/// what every later read of buyCost sees.
		/// </summary>
		protected    global::System.Collections.Generic.Dictionary<string, int> _get_buyCost(){
			unchecked {
				return this._buyCost;
			}
		}
		
		
		protected    string _get_desc(){
			unchecked {
				return this._desc;
			}
		}
		
		
		protected    int _get_duration(){
			unchecked {
				return this._duration;
			}
		}
		
		
		protected    string _get_icon(){
			unchecked {
				return this._icon;
			}
		}
		
		
		protected    string _get_name(){
			unchecked {
				return this._name;
			}
		}
		
		
		protected    string _get_type(){
			unchecked {
				return this._type;
			}
		}
		
		
		protected   global::System.Collections.Generic.Dictionary<string, int> _buyCost;
		
		protected   string _desc;
		
		protected   int _duration;
		
		protected   string _icon;
		
		protected   string _name;
		
		protected   string _type;
	}
}

/*
 * Reads a flag definition from a dynamic object: an optional cost table of integer amounts keyed
 * by field name, an optional guiOrder, and the icon and name strings, which are read without a
 * presence check. Each value is kept in a protected field and exposed by a read-only property
 * through a protected getter.
 */
using haxe.lang;
namespace evtedor.lanvetor.defTypes{
	public class FlagDef {
		
		public FlagDef(object value){
			unchecked {
				{
					// If cost is absent, _cost stays null; a present but empty object gives an
					// empty dictionary.
					if (haxe.root.Reflect.hasField(value, "cost")) {
						  System.Collections.Generic.Dictionary<string,int> f = null;
						  object o = Runtime.getField(value, "cost", 1103412813, true);
						  {
							  System.Collections.Generic.Dictionary<string,int> temp_hash11 = new System.Collections.Generic.Dictionary<string,int>();
							   int _g_counter_60 = 0;
							   haxe.root.Array fields = haxe.root.Reflect.fields(o);
							  while (( _g_counter_60 < fields.length )) {
								   int temp_expr19 = _g_counter_60++;
								   string field =  (( string )(((object) (fields[temp_expr19]) )) );
								  temp_hash11.Add(field, Runtime.toInt(haxe.root.Reflect.field(o, field)));
							  }
							  f = temp_hash11;
						  }
						  this._cost = f;
					}
				}
			}
			unchecked {
				{
					// guiOrder is a nullable int, so an absent field can be told apart from a
					// stored 0.
					if (haxe.root.Reflect.hasField(value, "guiOrder")) {
						this._guiOrder = Runtime.toInt(Runtime.getField(value, "guiOrder", 1214411795, true));
					}
				}
			}
			unchecked {
				{
					// icon and name have no hasField guard, unlike cost and guiOrder.
					this._icon = Runtime.toString(Runtime.getField(value, "icon", 1169352569, true));
				}
			}
			unchecked {
				{
					this._name = Runtime.toString(Runtime.getField(value, "name", 1224700491, true));
				}
			}
		}
		
		
		protected System.Collections.Generic.Dictionary<string,int> _cost;
		
		public string name {
			get {
				return this._get_name();
			}
		}
		
		
		protected int? _guiOrder;
		
		public string icon {
			get {
				return this._get_icon();
			}
		}
		
		
		protected string _icon;
		
		public int? guiOrder {
			get {
				return this._get_guiOrder();
			}
		}
		
		
		protected string _name;
		
		public System.Collections.Generic.Dictionary<string,int> cost {
			get {
				return this._get_cost();
			}
		}
		
		
		protected System.Collections.Generic.Dictionary<string,int> _get_cost(){
			unchecked {
				return this._cost;
			}
		}
		
		
		protected int? _get_guiOrder(){
			unchecked {
				// Returns null only when guiOrder was never read; a stored 0 comes back as 0.
				return  ( ( ( this._guiOrder == null || default(int?).Equals(this._guiOrder) )) ? (( global::System.Nullable<int> )default(global::System.Nullable<int>) ) : (( global::System.Nullable<int> )(this._guiOrder) )) ;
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
	}
}

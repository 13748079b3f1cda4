/*
 * Reads a cell restriction in which id is required and read directly, while state is optional.
 */
namespace lanvetor.evtedor.defData {
	public class CellRestriction : object {
		public    CellRestriction(object value){
			unchecked {
				this._id = global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, ((string)("id")), 23515, true));
				// state is assigned only when the key exists. Otherwise it stays null, so a null
				// state means the key was absent, not that it was empty.
				if (global::haxe.root.Reflect.hasField(value, ((string)("state")))){
					this._state = global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, ((string)("state")), 67859985, true));
				}
				
			}
		}
		
		
		public   string state{
			get {
				return this._get_state();
			}
		}
		
		
		public   string id{
			get {
				return this._get_id();
			}
		}
		
		
		protected    string _get_id(){
			unchecked {
				return this._id;
			}
		}
		
		
		protected    string _get_state(){
			unchecked {
				return this._state;
			}
		}
		
		
		protected   string _id;
		
		protected   string _state;
	}
}

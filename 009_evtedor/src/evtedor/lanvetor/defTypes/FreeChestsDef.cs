/*
 * Reads one free-chest entry from a dynamic object: the chest string, an optional next integer,
 * and a required timeoutType object that is wrapped in a FreeChestsDef_timeoutType and parsed by
 * that class's constructor.
 */
using haxe.lang;
namespace evtedor.lanvetor.defTypes{
	public class FreeChestsDef {
		
		public FreeChestsDef(object value){
			unchecked {
				{
					this._chest = Runtime.toString(Runtime.getField(value, "chest", 1169598145, true));
				}
			}
			unchecked {
				{
					// When next is missing, _next stays null and the next property returns null.
					if (haxe.root.Reflect.hasField(value, "next")) {
						this._next = Runtime.toInt(Runtime.getField(value, "next", 1224901875, true));
					}
				}
			}
			unchecked {
				{
					// timeoutType is read without a presence check and passed whole to the nested
					// type, which reads its own optional daily and timeout fields.
					this._timeoutType = new global::evtedor.lanvetor.defTypes.FreeChestsDef_timeoutType(Runtime.getField(value, "timeoutType", 1995546107, true));
				}
			}
		}
		
		
		protected FreeChestsDef_timeoutType _timeoutType;
		
		public FreeChestsDef_timeoutType timeoutType {
			get {
				return this._get_timeoutType();
			}
		}
		
		
		protected int? _next;
		
		public int? next {
			get {
				return this._get_next();
			}
		}
		
		
		protected string _chest;
		
		public string chest {
			get {
				return this._get_chest();
			}
		}
		
		
		protected string _get_chest(){
			unchecked {
				return this._chest;
			}
		}
		
		
		protected int? _get_next(){
			unchecked {
				return  ( ( ( this._next == null || default(int?).Equals(this._next) )) ? (( global::System.Nullable<int> )default(global::System.Nullable<int>) ) : (( global::System.Nullable<int> )(this._next) )) ;
			}
		}
		
		
		protected FreeChestsDef_timeoutType _get_timeoutType(){
			unchecked {
				return this._timeoutType;
			}
		}
	}
}

/*
 * Tracks a state with a required id and an optional endTime, filled from a dynamic object and
 * changed through Dispatch. Dispatch pops a field name from the path, stores the converted value
 * and raises that field's Changed event. An unknown name is pushed back with a false return, and a
 * name followed by more path entries throws.
 */
namespace lanvetor.evtedor.gameData {
	public class KeyMapItemState : elravan.clientapi.IDispatcher {
		public KeyMapItemState(object value) {
			unchecked {
				// endTime stays null when the source object has no such key.
				if(haxe.root.Reflect.hasField(value, "endTime")) {
					this._endTime = haxe.lang.Runtime.toDouble(haxe.lang.Runtime.getField(value, "endTime", 790726024, true));
				}
				this._id = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "id", 23515, true));
			}
			
		}
		
		#region id
		/// <summary>
		/// id
		/// </summary>
		public event System.Action<string> idChanged;
		protected string _id;
		public string id => _get_id();
		protected string _get_id( ) {
			return this._id;
		}
		
		
		#endregion
		
		#region endTime
		/// <summary>
		/// endTime
		/// </summary>
		public event System.Action<System.Nullable<double>> endTimeChanged;
		protected System.Nullable<double> _endTime;
		public System.Nullable<double> endTime => _get_endTime();
		protected System.Nullable<double> _get_endTime( ) {
			return this._endTime;
		}
		
		
		#endregion
		
		public virtual bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value) {
			string key = path.Pop();
			bool nested = ( path.Count > 0 );
			switch (((string) (key) )) {
				case "endTime":
				{
					if (!nested) {
						// Null sets endTime back to no value after construction, and the event
						// then receives null.
						this._endTime = ( (( value == null )) ? (default(System.Nullable<double>)) : (new System.Nullable<double>(haxe.lang.Runtime.toDouble(value))) );
						if ((this.endTimeChanged != null)) {
							this.endTimeChanged(this._endTime);
						}
						
					}
					else {
						throw new global::System.Exception(("Invalid change dispatch: " + "endTime"));
					}
					
					break;
				}
				
				
				case "id":
				{
					if (!nested) {
						this._id = haxe.lang.Runtime.toString(value);
						if ((this.idChanged != null)) {
							this.idChanged(this._id);
						}
						
					}
					else {
						throw new global::System.Exception(("Invalid change dispatch: " + "id"));
					}
					
					break;
				}
				
				
				default:
				{
					// Putting the key back leaves the path as the caller passed it.
					path.Push(key);
					return false;
				}
				
			}
			return true;
		}
		
		
		private static global::System.Collections.Generic.Dictionary<string, int> fieldIds = null;
		
	}
}

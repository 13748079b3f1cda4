/*
 * Extends the map item state with a heroId field, read from the source object in the constructor.
 * Dispatch offers each change to the base class first. It handles the path itself only when the
 * base returns false, relying on the base to leave the path as it was in that case.
 */
namespace evtedor.lanvetor.stateTypes {
	public class HeroPlace : evtedor.lanvetor.stateTypes.MapItem, elravan.clientapi.IDispatcher {
		public HeroPlace(object value) : base(value) {
			unchecked {
				this._heroId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "heroId", 138734197, true));
			}
			
		}
		
		#region heroId
		/// <summary>
		/// heroId
		/// </summary>
		public event System.Action<string> heroIdChanged;
		protected string _heroId;
		public string heroId => _get_heroId();
		protected string _get_heroId( ) {
			return this._heroId;
		}
		
		
		#endregion
		
		public override bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value) {
			if (base.Dispatch(path, value)) {
				return true;
			}
			
			// Popping again is valid only because a false result from base.Dispatch leaves the key
			// on top; heroId is the one name added here.
			string key = path.Pop();
			bool nested = ( path.Count > 0 );
			switch (((string) (key) )) {
				case "heroId":
				{
					if (!nested) {
						this._heroId = haxe.lang.Runtime.toString(value);
						if ((this.heroIdChanged != null)) {
							this.heroIdChanged(this._heroId);
						}
						
					}
					else {
						throw new global::System.Exception(("Invalid change dispatch: " + "heroId"));
					}
					
					break;
				}
				
				
				default:
				{
					path.Push(key);
					return false;
				}
				
			}
			return true;
		}
		
		
		private static global::System.Collections.Generic.Dictionary<string, int> fieldIds = null;
		
	}
}

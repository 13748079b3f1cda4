/*
 * Adds a rarity string to the map item state, read from the source object in the constructor.
 * Changes go to the base class's Dispatch first, and only a path the base declined is checked
 * against rarity here.
 */
namespace evtedor.lanvetor.stateTypes {
	public class HeroTomb : evtedor.lanvetor.stateTypes.MapItem, elravan.clientapi.IDispatcher {
		public HeroTomb(object value) : base(value) {
			unchecked {
				this._rarity = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "rarity", 976735275, true));
			}
			
		}
		
		#region rarity
		/// <summary>
		/// rarity
		/// </summary>
		public event System.Action<string> rarityChanged;
		protected string _rarity;
		public string rarity => _get_rarity();
		protected string _get_rarity( ) {
			return this._rarity;
		}
		
		
		#endregion
		
		public override bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value) {
			if (base.Dispatch(path, value)) {
				return true;
			}
			
			// The base left the path unchanged when it returned false, so this pop sees the same
			// top name the base saw; any name other than rarity is pushed back again.
			string key = path.Pop();
			bool nested = ( path.Count > 0 );
			switch (((string) (key) )) {
				case "rarity":
				{
					if (!nested) {
						this._rarity = haxe.lang.Runtime.toString(value);
						if ((this.rarityChanged != null)) {
							this.rarityChanged(this._rarity);
						}
						
					}
					else {
						throw new global::System.Exception(("Invalid change dispatch: " + "rarity"));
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

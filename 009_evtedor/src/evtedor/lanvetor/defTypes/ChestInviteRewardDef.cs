/*
 * Holds one invite reward identified only by its id string, which is read from value without a
 * presence check and exposed read-only.
 */
namespace lanvetor.evtedor.defData {
	public class ChestInviteRewardDef : object {
		public    ChestInviteRewardDef(object value){
			unchecked {
				this._id = global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, ((string)("id")), 23515, true));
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
		
		
		protected   string _id;
	}
}

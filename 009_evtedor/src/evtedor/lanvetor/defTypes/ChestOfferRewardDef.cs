/*
 * Adds a count and an id to the offer reward data read by the base CommonOfferRewardDef, whose
 * constructor runs first on the same value. count is read as a double and truncated to int, so 3.7
 * becomes 3.
 */
namespace lanvetor.evtedor.defData {
	using haxe.lang;
	public class ChestOfferRewardDef : global::lanvetor.evtedor.defData.CommonOfferRewardDef {
		public    ChestOfferRewardDef(object value) : base(((object) (value) )){
			unchecked {
				this._count = ((int) (haxe.lang.Runtime.getField_f(value, ((string)("count")), 1248019663, true)) );
				this._id = global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, ((string)("id")), 23515, true));
			}
		}
		
		
		public   string id{
			get {
				return this._get_id();
			}
		}
		
		
		public   int count{
			get {
				return this._get_count();
			}
		}
		
		
		protected    int _get_count(){
			unchecked {
				return this._count;
			}
		}
		
		
		protected    string _get_id(){
			unchecked {
				return this._id;
			}
		}
		
		
		protected   int _count;
		
		protected   string _id;
	}
}

/*
 * Reads a chest reward as a required integer count and a required string id.
 */
using haxe.lang;

namespace lanvetor.evtedor.defData {
	public class RewardPackGroupDef_reward_chest {
		public RewardPackGroupDef_reward_chest(object value) {
			// count is truncated toward zero by the int cast, so 2.9 becomes 2.
			this._count = ( ((int) (global::haxe.lang.Runtime.getField_f(((object) (value) ), "count", 1248019663, true)) ) );
			// The id is stored as given by Runtime.toString.
			this._id = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(((object) (value) ), "id", 23515, true));
		}
		
		protected int _count;
		
		protected string _id;
		
		public string id {
			get {
				return this._get_id();
			}
		}
		
		public int count {
			get {
				return this._get_count();
			}
		}
		
		protected string _get_id() {
			return this._id;
		}
		
		
		protected int _get_count() {
			return this._count;
		}
		
		
	}
}

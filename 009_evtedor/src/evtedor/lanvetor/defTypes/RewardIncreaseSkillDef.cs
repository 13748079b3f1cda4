/*
 * Adds an optional resource id to MultiplierSkillDef. When the key is absent, resourceId stays
 * null after the base constructor has read its own fields.
 */
using haxe.lang;

namespace lanvetor.evtedor.defData {
	public class RewardIncreaseSkillDef : global::lanvetor.evtedor.defData.MultiplierSkillDef {
		public RewardIncreaseSkillDef(object value) : base(value) {
			if (( global::haxe.root.Reflect.hasField(value, "resourceId") )) {
				this._resourceId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(((object) (value) ), "resourceId", 1091300425, true));
			}
		}
		
		protected string _resourceId;
		
		public string resourceId {
			get {
				return this._get_resourceId();
			}
		}
		
		protected string _get_resourceId() {
			return this._resourceId;
		}
		
		
	}
}

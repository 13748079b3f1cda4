/*
 * Holds up to two optional reward parts, a chest and a hero part, each parsed by its own Def
 * constructor when its key is present.
 */
using haxe.lang;

namespace lanvetor.evtedor.defData {
	public class RewardPackGroupDef_reward {
		public RewardPackGroupDef_reward(object value) {
			// The two checks are independent: an input may carry both parts, one part or neither.
			// With neither, both properties stay null.
			if (( global::haxe.root.Reflect.hasField(value, "chest") )) {
				this._chest = new global::lanvetor.evtedor.defData.RewardPackGroupDef_reward_chest(( (global::haxe.lang.Runtime.getField(((object) (value) ), "chest", 1169598145, true)) ));
			}
			if (( global::haxe.root.Reflect.hasField(value, "heroPart") )) {
				// The nested value is handed unchanged to HeroPartRewardDef for parsing.
				this._heroPart = new global::lanvetor.evtedor.defData.HeroPartRewardDef(( (global::haxe.lang.Runtime.getField(((object) (value) ), "heroPart", 1472908557, true)) ));
			}
		}
		
		protected global::lanvetor.evtedor.defData.RewardPackGroupDef_reward_chest _chest;
		
		protected global::lanvetor.evtedor.defData.HeroPartRewardDef _heroPart;
		
		public global::lanvetor.evtedor.defData.HeroPartRewardDef heroPart {
			get {
				return this._get_heroPart();
			}
		}
		
		public global::lanvetor.evtedor.defData.RewardPackGroupDef_reward_chest chest {
			get {
				return this._get_chest();
			}
		}
		
		protected global::lanvetor.evtedor.defData.HeroPartRewardDef _get_heroPart() {
			return this._heroPart;
		}
		
		
		protected global::lanvetor.evtedor.defData.RewardPackGroupDef_reward_chest _get_chest() {
			return this._chest;
		}
		
		
	}
}

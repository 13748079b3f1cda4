/*
 * Reads a chest reward that may carry any mix of three optional parts: a hero entry, a hero boost
 * consumable string and a hero part reward. Each part is checked with Reflect.hasField on its own,
 * so any combination, including none, is accepted, and absent parts stay null.
 */
namespace lanvetor.evtedor.defData {
	using haxe.lang;
	public class ChestRewardCategory_reward : object {
		public    ChestRewardCategory_reward(object value){
			unchecked {
								// When present, hero is parsed by ChestRewardCategory_reward_hero,
								// which has an optional boost of its own.
								if (global::haxe.root.Reflect.hasField(value, ((string)("hero")))){
					global::lanvetor.evtedor.defData.ChestRewardCategory_reward_hero o = new global::lanvetor.evtedor.defData.ChestRewardCategory_reward_hero(haxe.lang.Runtime.getField(value, ((string)("hero")), 1158363130, true));
					this._hero = o;
				}
				
				// heroBoostConsumable is kept as a plain string and not parsed further.
				if (global::haxe.root.Reflect.hasField(value, ((string)("heroBoostConsumable")))){
					this._heroBoostConsumable = global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, ((string)("heroBoostConsumable")), 1380487884, true));
				}
				
				// heroPart is handed to HeroPartRewardDef. Nothing here checks that only one of
				// the three parts is set, so code that reads a reward should test each property
				// for null.
				if (global::haxe.root.Reflect.hasField(value, ((string)("heroPart")))){
					global::lanvetor.evtedor.defData.HeroPartRewardDef o1 = new global::lanvetor.evtedor.defData.HeroPartRewardDef(haxe.lang.Runtime.getField(value, ((string)("heroPart")), 1472908557, true));
					this._heroPart = o1;
				}
				
			}
		}
		
		
		public   global::lanvetor.evtedor.defData.HeroPartRewardDef heroPart{
			get {
				return this._get_heroPart();
			}
		}
		
		
		public   string heroBoostConsumable{
			get {
				return this._get_heroBoostConsumable();
			}
		}
		
		
		public   global::lanvetor.evtedor.defData.ChestRewardCategory_reward_hero hero{
			get {
				return this._get_hero();
			}
		}
		
		
		protected    global::lanvetor.evtedor.defData.ChestRewardCategory_reward_hero _get_hero(){
			unchecked {
				return this._hero;
			}
		}
		
		
		protected    string _get_heroBoostConsumable(){
			unchecked {
				return this._heroBoostConsumable;
			}
		}
		
		
		protected    global::lanvetor.evtedor.defData.HeroPartRewardDef _get_heroPart(){
			unchecked {
				return this._heroPart;
			}
		}
		
		
		protected   global::lanvetor.evtedor.defData.ChestRewardCategory_reward_hero _hero;
		
		protected   string _heroBoostConsumable;
		
		protected   global::lanvetor.evtedor.defData.HeroPartRewardDef _heroPart;
	}
}

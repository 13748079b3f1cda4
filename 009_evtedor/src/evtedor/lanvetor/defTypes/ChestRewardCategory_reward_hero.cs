/*
 * Reads a hero reward made of a required heroId string and an optional boost parsed by
 * HeroBoostData.
 */
namespace lanvetor.evtedor.defData {
	using haxe.lang;
	public class ChestRewardCategory_reward_hero : object {
		public    ChestRewardCategory_reward_hero(object value){
			unchecked {
								// boost is read first, and only when present; otherwise it stays
								// null. heroId is always read afterwards, without a check.
								if (global::haxe.root.Reflect.hasField(value, ((string)("boost")))){
					global::lanvetor.evtedor.defData.HeroBoostData o = new global::lanvetor.evtedor.defData.HeroBoostData(haxe.lang.Runtime.getField(value, ((string)("boost")), 922232611, true));
					this._boost = o;
				}
				
				this._heroId = global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, ((string)("heroId")), 138734197, true));
			}
		}
		
		
		public   string heroId{
			get {
				return this._get_heroId();
			}
		}
		
		
		public   global::lanvetor.evtedor.defData.HeroBoostData boost{
			get {
				return this._get_boost();
			}
		}
		
		
		protected    global::lanvetor.evtedor.defData.HeroBoostData _get_boost(){
			unchecked {
				return this._boost;
			}
		}
		
		
		protected    string _get_heroId(){
			unchecked {
				return this._heroId;
			}
		}
		
		
		protected   global::lanvetor.evtedor.defData.HeroBoostData _boost;
		
		protected   string _heroId;
	}
}

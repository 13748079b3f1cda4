namespace evtedor.lanvetor.defTypes {
	using haxe.lang;
	/// <summary>
	/// Hero reward with a required hero id and an optional boost.
	/// </summary>
	public class ChestRewardCategory_reward_hero : object {
		public    ChestRewardCategory_reward_hero(object value){
			unchecked {
								// boost stays null when the key is absent.
								if (global::haxe.root.Reflect.hasField(value, ((string)("boost")))){
					global::evtedor.lanvetor.defTypes.HeroBoostData o = new global::evtedor.lanvetor.defTypes.HeroBoostData(haxe.lang.Runtime.getField(value, ((string)("boost")), 922232611, true));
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
		
		
		public   global::evtedor.lanvetor.defTypes.HeroBoostData boost{
			get {
				return this._get_boost();
			}
		}
		
		
		protected    global::evtedor.lanvetor.defTypes.HeroBoostData _get_boost(){
			unchecked {
				return this._boost;
			}
		}
		
		
		protected    string _get_heroId(){
			unchecked {
				return this._heroId;
			}
		}
		
		
		protected   global::evtedor.lanvetor.defTypes.HeroBoostData _boost;
		
		protected   string _heroId;
	}
}

/*
 * Reads one weighted reward category made of a required reward parsed by
 * ChestRewardCategory_reward, an optional uiOrder and a required weight.
 */
namespace lanvetor.evtedor.defData {
	using haxe.lang;
	public class ChestRewardCategory : object {
		public    ChestRewardCategory(object value){
			unchecked {
								// reward is read without a presence check, and its object is fully
								// parsed before the remaining keys are read.
								global::lanvetor.evtedor.defData.ChestRewardCategory_reward o = new global::lanvetor.evtedor.defData.ChestRewardCategory_reward(haxe.lang.Runtime.getField(value, ((string)("reward")), 186260335, true));
				this._reward = o;
				// uiOrder stays null when the key is absent, so an explicit 0 and a missing order
				// can be told apart.
				if (global::haxe.root.Reflect.hasField(value, ((string)("uiOrder")))){
					this._uiOrder = ((global::System.Nullable<int>) (global::haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, ((string)("uiOrder")), 1159104922, true))) );
				}
				
				// weight is read as a double and truncated to int, so 2.5 becomes 2.
				this._weight = ((int) (haxe.lang.Runtime.getField_f(value, ((string)("weight")), 27685240, true)) );
			}
		}
		
		
		public   int weight{
			get {
				return this._get_weight();
			}
		}
		
		
		public   global::System.Nullable<int> uiOrder{
			get {
				return this._get_uiOrder();
			}
		}
		
		
		public   global::lanvetor.evtedor.defData.ChestRewardCategory_reward reward{
			get {
				return this._get_reward();
			}
		}
		
		
		protected    global::lanvetor.evtedor.defData.ChestRewardCategory_reward _get_reward(){
			unchecked {
				return this._reward;
			}
		}
		
		
		protected    global::System.Nullable<int> _get_uiOrder(){
			unchecked {
				return this._uiOrder;
			}
		}
		
		
		protected    int _get_weight(){
			unchecked {
				return this._weight;
			}
		}
		
		
		protected   global::lanvetor.evtedor.defData.ChestRewardCategory_reward _reward;
		
		protected   global::System.Nullable<int> _uiOrder;
		
		protected   int _weight;
	}
}

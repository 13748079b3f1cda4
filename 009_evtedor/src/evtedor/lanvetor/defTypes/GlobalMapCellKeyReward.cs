/*
 * Reads a key cell's repair reward from a dynamic object as three optional strings, ability,
 * deployType and special. Each is converted with Runtime.toString only when present.
 */
using haxe.lang;
namespace evtedor.lanvetor.defTypes{
	public class GlobalMapCellKeyReward {
		
		public GlobalMapCellKeyReward(object value){
			unchecked {
				{
					// Any of the three may be absent and then stays null, so a reward can carry
					// one, several or none of them.
					if (haxe.root.Reflect.hasField(value, "ability")) {
						this._ability = Runtime.toString(Runtime.getField(value, "ability", 761356714, true));
					}
				}
			}
			unchecked {
				{
					if (haxe.root.Reflect.hasField(value, "deployType")) {
						// deployType is kept as a plain string; nothing here looks it up.
						this._deployType = Runtime.toString(Runtime.getField(value, "deployType", 745579649, true));
					}
				}
			}
			unchecked {
				{
					if (haxe.root.Reflect.hasField(value, "special")) {
						this._special = Runtime.toString(Runtime.getField(value, "special", 1599437369, true));
					}
				}
			}
		}
		
		
		protected string _special;
		
		public string special {
			get {
				return this._get_special();
			}
		}
		
		
		protected string _deployType;
		
		public string deployType {
			get {
				return this._get_deployType();
			}
		}
		
		
		protected string _ability;
		
		public string ability {
			get {
				return this._get_ability();
			}
		}
		
		
		protected string _get_ability(){
			unchecked {
				return this._ability;
			}
		}
		
		
		protected string _get_deployType(){
			unchecked {
				return this._deployType;
			}
		}
		
		
		protected string _get_special(){
			unchecked {
				return this._special;
			}
		}
	}
}

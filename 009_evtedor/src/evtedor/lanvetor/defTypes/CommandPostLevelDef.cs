/*
 * Adds an energy value to a map item level. The base MapItemLevelDef reads value first, then
 * energy is read as a number and truncated to int.
 */
namespace evtedor.lanvetor.defTypes {
	using haxe.lang;
	public class CommandPostLevelDef : global::evtedor.lanvetor.defTypes.MapItemLevelDef {
		public    CommandPostLevelDef(object value) : base(((object) (value) )){
			unchecked {
				this._energy = ((int) (haxe.lang.Runtime.getField_f(value, ((string)("energy")), 2067310792, true)) );
			}
		}
		
		
		public   int energy{
			get {
				return this._get_energy();
			}
		}
		
		
		protected    int _get_energy(){
			unchecked {
				return this._energy;
			}
		}
		
		
		protected   int _energy;
	}
}

/*
 * Adds a builder cap to a map item level. After the base MapItemLevelDef has read value,
 * maxBuilders is read as a number and truncated to int, so 4.7 becomes 4.
 */
namespace lanvetor.evtedor.defData {
	using haxe.lang;
	public class BuildersBaseLevelDef : global::lanvetor.evtedor.defData.MapItemLevelDef {
		public    BuildersBaseLevelDef(object value) : base(((object) (value) )){
			unchecked {
				this._maxBuilders = ((int) (haxe.lang.Runtime.getField_f(value, ((string)("maxBuilders")), 1233840060, true)) );
			}
		}
		
		
		public   int maxBuilders{
			get {
				return this._get_maxBuilders();
			}
		}
		
		
		protected    int _get_maxBuilders(){
			unchecked {
				return this._maxBuilders;
			}
		}
		
		
		protected   int _maxBuilders;
	}
}

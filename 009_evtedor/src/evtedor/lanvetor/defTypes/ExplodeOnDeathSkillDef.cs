/*
 * Reads an optional integer range from a dynamic object; when the field is absent, the nullable
 * range property returns null.
 */
using haxe.lang;
namespace evtedor.lanvetor.defTypes{
	public class ExplodeOnDeathSkillDef {
		
		public ExplodeOnDeathSkillDef(object value){
			unchecked {
				{
					if (haxe.root.Reflect.hasField(value, "range")) {
						this._range = Runtime.toInt(Runtime.getField(value, "range", 1679795645, true));
					}
				}
			}
		}
		
		
		protected int? _range;
		
		public int? range {
			get {
				return this._get_range();
			}
		}
		
		
		protected int? _get_range(){
			unchecked {
				// Both tests only detect null, so a stored 0 is returned as 0 and not treated as
				// missing.
				return  ( ( ( this._range == null || default(int?).Equals(this._range) )) ? (( global::System.Nullable<int> )default(global::System.Nullable<int>) ) : (( global::System.Nullable<int> )(this._range) )) ;
			}
		}
	}
}

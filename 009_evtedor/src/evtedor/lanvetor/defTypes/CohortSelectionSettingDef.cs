/*
 * Reads one weighted cohort setting. cohortChange and weight are both read as numbers and
 * truncated toward zero to int, so a weight of 3.6 becomes 3 and a cohortChange of -1.5 becomes
 * -1.
 */
namespace evtedor.lanvetor.defTypes {
	using haxe.lang;
	public class CohortSelectionSettingDef : object {
		public    CohortSelectionSettingDef(object value){
			unchecked {
				this._cohortChange = ((int) (haxe.lang.Runtime.getField_f(value, ((string)("cohortChange")), 513590917, true)) );
				this._weight = ((int) (haxe.lang.Runtime.getField_f(value, ((string)("weight")), 27685240, true)) );
			}
		}
		
		
		public   int weight{
			get {
				return this._get_weight();
			}
		}
		
		
		public   int cohortChange{
			get {
				return this._get_cohortChange();
			}
		}
		
		
		protected    int _get_cohortChange(){
			unchecked {
				return this._cohortChange;
			}
		}
		
		
		protected    int _get_weight(){
			unchecked {
				return this._weight;
			}
		}
		
		
		protected   int _cohortChange;
		
		protected   int _weight;
	}
}

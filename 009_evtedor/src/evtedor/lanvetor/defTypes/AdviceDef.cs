/*
 * Builds one piece of advice from a dynamic object. It holds a nested condition parsed by
 * AdviceConditionDef plus a short and a long description string, each exposed read-only through a
 * protected getter.
 */
namespace lanvetor.evtedor.defData {
	public class AdviceDef : object {
		public    AdviceDef(object value){
			unchecked {
								// The condition, desc and longDesc keys are read without a
								// presence check. The condition object goes straight to
								// AdviceConditionDef, where any of its own keys that are absent
								// become null.
								this._condition = new global::lanvetor.evtedor.defData.AdviceConditionDef(global::haxe.lang.Runtime.getField(value, ((string)("condition")), 2083776923, true));
				this._desc = global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, ((string)("desc")), 1114005073, true));
				this._longDesc = global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, ((string)("longDesc")), 534617581, true));
			}
		}
		
		
		public   string longDesc{
			get {
				return this._get_longDesc();
			}
		}
		
		
		public   string desc{
			get {
				return this._get_desc();
			}
		}
		
		
		public   global::lanvetor.evtedor.defData.AdviceConditionDef condition{
			get {
				return this._get_condition();
			}
		}
		
		
		protected    global::lanvetor.evtedor.defData.AdviceConditionDef _get_condition(){
			unchecked {
				return this._condition;
			}
		}
		
		
		protected    string _get_desc(){
			unchecked {
				return this._desc;
			}
		}
		
		
		protected    string _get_longDesc(){
			unchecked {
				return this._longDesc;
			}
		}
		
		
		protected   global::lanvetor.evtedor.defData.AdviceConditionDef _condition;
		
		protected   string _desc;
		
		protected   string _longDesc;
	}
}

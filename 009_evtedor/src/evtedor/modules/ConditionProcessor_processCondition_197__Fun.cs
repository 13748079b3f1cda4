/*
 * Maps a single event to a condition result. An event with index 7 whose first parameter, read as
 * a string, appears in the captured array yields a delta of 1. Any other event, or a value not in
 * the array, yields None.
 */
using global::haxe.root;

namespace evtedor.modules {
	public class ConditionProcessor_processCondition_197__Fun : global::haxe.lang.Function {
		
		public ConditionProcessor_processCondition_197__Fun(global::haxe.root.Array value6) : base(1, 0) {
			this.value6 = value6;
		}
		
		public global::haxe.root.Array value6;
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			Event _g1 = ( (( __fn_dyn1 == global::haxe.lang.Runtime.undefined )) ? (((Event) (((object) (__fn_float1) )) )) : (((Event) (__fn_dyn1) )) );
			string added = default(string);
			switch (_g1.index) {
				case 7:
				{
					added = global::haxe.lang.Runtime.toString(_g1.@params[0]);
					// indexOf returns -1 when the value is absent, and only a match counts toward
					// the condition.
					if (this.value6.indexOf(added, default(object)) != -1) {
						return global::evtedor.modules.ConditionResult.@Delta(1);
					}
					else {
						return global::evtedor.modules.ConditionResult.@None;
					}
					
				}
				
				default:
				{
					return global::evtedor.modules.ConditionResult.@None;
				}
				
			}
			
		}
		
	}
	
	
}

/*
 * An enum value for the kind of recruitment. New and Refill are shared values without parameters,
 * while each Change call builds a new value carrying a refund object.
 */
using global::System.Collections.Generic;
#pragma warning disable CS0109

namespace evtedor.modules._UnitsModule {
	
	public class RecruitType : global::haxe.lang.ParamEnum {
		
		/// <summary>
		/// Tag names in index order. getTag looks names up by index, so New, Refill and Change must
		/// stay at positions 0, 1 and 2.
		/// </summary>
		public static readonly string[] __hx_constructs = new string[]{"New", "Refill", "Change"};
		
		
		public RecruitType(int index, object[] @params) : base(index, @params) {
		}
		
		
		public static readonly global::evtedor.modules._UnitsModule.RecruitType New = new global::evtedor.modules._UnitsModule.RecruitType(0, null);
		
		public static readonly global::evtedor.modules._UnitsModule.RecruitType Refill = new global::evtedor.modules._UnitsModule.RecruitType(1, null);
		
		public static global::evtedor.modules._UnitsModule.RecruitType Change(object refund) {
			return new global::evtedor.modules._UnitsModule.RecruitType(2, new object[]{refund});
		}
		
		
		public override string getTag() {
			return global::evtedor.modules._UnitsModule.RecruitType.__hx_constructs[this.index];
		}
		
	}
}

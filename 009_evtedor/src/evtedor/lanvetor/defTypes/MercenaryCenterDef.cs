/*
 * Reuses MapItemDef construction unchanged and only overrides _init_levels, so that each raw level
 * becomes a MercenaryCenterLevelDef built directly with new rather than through ChildClassFactory.
 */
namespace lanvetor.evtedor.defData {
	using global::System;
	using global::System.Collections.Generic;
	using global::evtedor.lanvetor.commonTypes;
	using lanvetor.evtedor.defData;
	
	public class MercenaryCenterDef : global::lanvetor.evtedor.defData.MapItemDef {
		public MercenaryCenterDef(object value):base(value) {
		}
		
		protected override global::lanvetor.evtedor.defData.MapItemLevelDef[] _init_levels(object value) {
			unchecked {
				global::lanvetor.evtedor.defData.MercenaryCenterLevelDef[] tmp;
				haxe.root.Array tmp1 = ((global::haxe.root.Array) (value) );
				int tmp2 = tmp1.length;
				global::lanvetor.evtedor.defData.MercenaryCenterLevelDef[] tmp3 = new global::lanvetor.evtedor.defData.MercenaryCenterLevelDef[tmp2];
				while (tmp2-- > 0) {
					// This runs inside the base constructor, so it relies only on its argument.
					tmp3[tmp2] = new global::lanvetor.evtedor.defData.MercenaryCenterLevelDef(tmp1.__get(tmp2));
				}
				
				tmp = ((global::lanvetor.evtedor.defData.MercenaryCenterLevelDef[]) (tmp3) );
				// The run-time array type stays MercenaryCenterLevelDef[], so storing any other
				// level type into it throws ArrayTypeMismatchException.
				return ((global::lanvetor.evtedor.defData.MapItemLevelDef[]) (tmp) );
			}
		}
		
	}
}

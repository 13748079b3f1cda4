/*
 * Keeps every MapItemDef field and only overrides _init_levels, so that each raw level becomes an
 * ObstacleLevelDef created with new while the base constructor is still running.
 */
namespace lanvetor.evtedor.defData {
	using global::System;
	using global::System.Collections.Generic;
	using global::evtedor.lanvetor.commonTypes;
	using lanvetor.evtedor.defData;
	
	public class ObstacleDef : global::lanvetor.evtedor.defData.MapItemDef {
		public ObstacleDef(object value):base(value) {
		}
		
		protected override global::lanvetor.evtedor.defData.MapItemLevelDef[] _init_levels(object value) {
			unchecked {
				global::lanvetor.evtedor.defData.ObstacleLevelDef[] tmp;
				haxe.root.Array tmp1 = ((global::haxe.root.Array) (value) );
				int tmp2 = tmp1.length;
				global::lanvetor.evtedor.defData.ObstacleLevelDef[] tmp3 = new global::lanvetor.evtedor.defData.ObstacleLevelDef[tmp2];
				while (tmp2-- > 0) {
					tmp3[tmp2] = new global::lanvetor.evtedor.defData.ObstacleLevelDef(tmp1.__get(tmp2));
				}
				
				tmp = ((global::lanvetor.evtedor.defData.ObstacleLevelDef[]) (tmp3) );
				// The result is an ObstacleLevelDef[] at run time, so only ObstacleLevelDef values
				// can later be stored in it.
				return ((global::lanvetor.evtedor.defData.MapItemLevelDef[]) (tmp) );
			}
		}
		
	}
}

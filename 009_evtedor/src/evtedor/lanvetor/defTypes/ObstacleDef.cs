namespace evtedor.lanvetor.defTypes {
	using global::System;
	using global::System.Collections.Generic;
	using evtedor.lanvetor.commonTypes;
	using evtedor.lanvetor.defTypes;
	
	/// <summary>
	/// A map item whose levels are ObstacleLevelDef objects. It adds no fields.
	/// </summary>
	public class ObstacleDef : global::evtedor.lanvetor.defTypes.MapItemDef {
		public ObstacleDef(object value):base(value) {
		}
		
		/// <summary>
		/// Levels are built directly and then returned as the base array type.
		/// </summary>
		protected override global::evtedor.lanvetor.defTypes.MapItemLevelDef[] _init_levels(object value) {
			unchecked {
				global::evtedor.lanvetor.defTypes.ObstacleLevelDef[] tmp;
				haxe.root.Array tmp1 = ((global::haxe.root.Array) (value) );
				int tmp2 = tmp1.length;
				global::evtedor.lanvetor.defTypes.ObstacleLevelDef[] tmp3 = new global::evtedor.lanvetor.defTypes.ObstacleLevelDef[tmp2];
				while (tmp2-- > 0) {
					tmp3[tmp2] = new global::evtedor.lanvetor.defTypes.ObstacleLevelDef(tmp1.__get(tmp2));
				}
				
				tmp = ((global::evtedor.lanvetor.defTypes.ObstacleLevelDef[]) (tmp3) );
				return ((global::evtedor.lanvetor.defTypes.MapItemLevelDef[]) (tmp) );
			}
		}
		
	}
}

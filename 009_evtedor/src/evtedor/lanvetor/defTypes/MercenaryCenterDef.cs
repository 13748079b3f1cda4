namespace evtedor.lanvetor.defTypes {
	using global::System;
	using global::System.Collections.Generic;
	using evtedor.lanvetor.commonTypes;
	using evtedor.lanvetor.defTypes;
	
	/// <summary>
	/// A map item whose levels are MercenaryCenterLevelDef objects. It adds no fields of its own.
	/// </summary>
	public class MercenaryCenterDef : global::evtedor.lanvetor.defTypes.MapItemDef {
		public MercenaryCenterDef(object value):base(value) {
		}
		
		/// <summary>
		/// Levels are constructed directly rather than through the factory. The returned array is
		/// typed as the base array.
		/// </summary>
		protected override global::evtedor.lanvetor.defTypes.MapItemLevelDef[] _init_levels(object value) {
			unchecked {
				global::evtedor.lanvetor.defTypes.MercenaryCenterLevelDef[] tmp;
				haxe.root.Array tmp1 = ((global::haxe.root.Array) (value) );
				int tmp2 = tmp1.length;
				global::evtedor.lanvetor.defTypes.MercenaryCenterLevelDef[] tmp3 = new global::evtedor.lanvetor.defTypes.MercenaryCenterLevelDef[tmp2];
				while (tmp2-- > 0) {
					tmp3[tmp2] = new global::evtedor.lanvetor.defTypes.MercenaryCenterLevelDef(tmp1.__get(tmp2));
				}
				
				tmp = ((global::evtedor.lanvetor.defTypes.MercenaryCenterLevelDef[]) (tmp3) );
				return ((global::evtedor.lanvetor.defTypes.MapItemLevelDef[]) (tmp) );
			}
		}
		
	}
}

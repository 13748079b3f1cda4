/*
 * Specializes MapItemDef for command posts. The constructor adds nothing to the base; the only
 * change is that levels are built as CommandPostLevelDef objects.
 */
namespace evtedor.lanvetor.defTypes {
	public class CommandPostDef : global::evtedor.lanvetor.defTypes.MapItemDef {
		public    CommandPostDef(object value) : base(((object) (value) )){
			unchecked {
			}
		}
		
		
		/// <summary>
		/// Each array element becomes a CommandPostLevelDef at the same index, and the typed array
		/// is returned as MapItemLevelDef[] through array covariance.
		/// </summary>
		protected override global::evtedor.lanvetor.defTypes.MapItemLevelDef[] _init_levels(object value) {
			unchecked {
				global::evtedor.lanvetor.defTypes.CommandPostLevelDef[] _g = new global::evtedor.lanvetor.defTypes.CommandPostLevelDef[((global::haxe.root.Array) (value) ).length];
				int _g1 = 0;
				int _g2 = ((global::haxe.root.Array) (value) ).length;
				while (_g1 < _g2){
					int i = _g1++;
					global::evtedor.lanvetor.defTypes.CommandPostLevelDef o = new global::evtedor.lanvetor.defTypes.CommandPostLevelDef(((global::haxe.root.Array) (value) ).__get(i));
					_g[i] = o;
				}
				
				return _g;
			}
		}
	}
}

/*
 * Extends TowerDef with an integer burst reload and builds each level as a RocketLauncherLevelDef.
 */
using haxe.lang;
using System;

namespace lanvetor.evtedor.defData {
	public class RocketLauncherDef : global::lanvetor.evtedor.defData.TowerDef {
		public RocketLauncherDef(object value) : base(value) {
			// Read after base(value) completes and truncated toward zero by the int cast.
			this._burstReload = ( ((int) (global::haxe.lang.Runtime.getField_f(((object) (value) ), "burstReload", 1753576729, true)) ) );
		}
		
		protected int _burstReload;
		
		public int burstReload {
			get {
				return this._get_burstReload();
			}
		}
		
		protected int _get_burstReload() {
			return this._burstReload;
		}
		
		
		/// <summary>
		/// Casts the value to a Haxe Array and fills the levels in reverse at matching indices. The
		/// array is returned typed as the base level array.
		/// </summary>
		protected override global::lanvetor.evtedor.defData.MapItemLevelDef[] _init_levels(object value) {
			global::haxe.root.Array levelValues = ((global::haxe.root.Array) (value) );
			int levelCount = ( levelValues.length );
			global::lanvetor.evtedor.defData.RocketLauncherLevelDef[] levels = new global::lanvetor.evtedor.defData.RocketLauncherLevelDef[levelCount];
			while (( ( levelCount-- ) > 0 )) {
				levels[levelCount] = new global::lanvetor.evtedor.defData.RocketLauncherLevelDef(levelValues.__get(levelCount));
			}
			return levels;
		}
		
		
	}
}

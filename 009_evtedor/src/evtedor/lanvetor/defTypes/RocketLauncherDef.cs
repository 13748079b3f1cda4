using haxe.lang;
using System;

namespace evtedor.lanvetor.defTypes {
	/// <summary>
	/// Tower with a burst reload value, whose levels are built as RocketLauncherLevelDef.
	/// </summary>
	public class RocketLauncherDef : global::evtedor.lanvetor.defTypes.TowerDef {
		public RocketLauncherDef(object value) : base(value) {
			// Read after the base constructor has run, so _burstReload is still 0 while the base
			// constructor calls _init_levels.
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
		/// Requires an Array, and the result keeps the source order.
		/// </summary>
		protected override global::evtedor.lanvetor.defTypes.MapItemLevelDef[] _init_levels(object value) {
			global::haxe.root.Array levelValues = ((global::haxe.root.Array) (value) );
			int levelCount = ( levelValues.length );
			global::evtedor.lanvetor.defTypes.RocketLauncherLevelDef[] levels = new global::evtedor.lanvetor.defTypes.RocketLauncherLevelDef[levelCount];
			while (( ( levelCount-- ) > 0 )) {
				levels[levelCount] = new global::evtedor.lanvetor.defTypes.RocketLauncherLevelDef(levelValues.__get(levelCount));
			}
			return levels;
		}
		
		
	}
}

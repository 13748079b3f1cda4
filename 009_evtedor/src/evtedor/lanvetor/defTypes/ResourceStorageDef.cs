using haxe.lang;
using System;

namespace evtedor.lanvetor.defTypes {
	/// <summary>
	/// Storage building. Its levels are created through ChildClassFactory rather than by direct
	/// construction.
	/// </summary>
	public class ResourceStorageDef : global::evtedor.lanvetor.defTypes.MapItemDef {
		public ResourceStorageDef(object value) : base(value) {
		}
		
		
		protected override global::evtedor.lanvetor.defTypes.MapItemLevelDef[] _init_levels(object value) {
			global::haxe.root.Array levelValues = ((global::haxe.root.Array) (value) );
			int levelCount = ( levelValues.length );
			global::evtedor.lanvetor.defTypes.ResourceStorageLevelDef[] levels = new global::evtedor.lanvetor.defTypes.ResourceStorageLevelDef[levelCount];
			while (( ( levelCount-- ) > 0 )) {
				// The factory is keyed by type name, so the resulting level may be a subclass. The
				// cast throws if the type is not a ResourceStorageLevelDef.
				levels[levelCount] = ((global::evtedor.lanvetor.defTypes.ResourceStorageLevelDef) (global::evtedor.lanvetor.defTypes.ChildClassFactory.create<object>("evtedor.lanvetor.defTypes.ResourceStorageLevelDef", levelValues.__get(levelCount))) );
			}
			return levels;
		}
		
		
	}
}

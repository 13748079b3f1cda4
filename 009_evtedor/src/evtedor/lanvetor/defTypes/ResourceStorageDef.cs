/*
 * Specializes ResourceStorageBaseDef so its levels are built as ResourceStorageLevelDef objects.
 */
using haxe.lang;
using System;

namespace lanvetor.evtedor.defData {
	public class ResourceStorageDef : global::lanvetor.evtedor.defData.ResourceStorageBaseDef {
		public ResourceStorageDef(object value) : base(value) {
		}
		
		
		protected override global::lanvetor.evtedor.defData.MapItemLevelDef[] _init_levels(object value) {
			global::haxe.root.Array levelValues = ((global::haxe.root.Array) (value) );
			int levelCount = ( levelValues.length );
			global::lanvetor.evtedor.defData.ResourceStorageLevelDef[] levels = new global::lanvetor.evtedor.defData.ResourceStorageLevelDef[levelCount];
			while (( ( levelCount-- ) > 0 )) {
				// Each level is created by class name through ChildClassFactory and then cast; an
				// object of another type makes the cast throw InvalidCastException. SafeBoxDef
				// overrides this method again and constructs its levels with new.
				levels[levelCount] = ((global::lanvetor.evtedor.defData.ResourceStorageLevelDef) (global::lanvetor.ChildClassFactory.create<object>("lanvetor.evtedor.defData.ResourceStorageLevelDef", levelValues.__get(levelCount))) );
			}
			return levels;
		}
		
		
	}
}

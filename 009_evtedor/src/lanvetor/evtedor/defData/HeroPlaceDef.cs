/*
 * Defines a hero place whose levels carry no extra data beyond MapItemLevelDef. It only supplies
 * how the level array is built.
 */
using System;
using haxe.lang;
using haxe.root;

namespace lanvetor.evtedor.defData
{
    public class HeroPlaceDef : global::lanvetor.evtedor.defData.MapItemDef
    {
        public HeroPlaceDef(object value) : base(((object) (value) )) {
        }
        
        
        /// <summary>
        /// Asks ChildClassFactory.create for each element under the MapItemLevelDef type name and
        /// casts each result. A result that is not a MapItemLevelDef makes the cast throw
        /// InvalidCastException. The array is filled from the last index down, and an empty array
        /// gives an empty result.
        /// </summary>
        protected override global::lanvetor.evtedor.defData.MapItemLevelDef[] _init_levels(object value) {
            unchecked {
                global::haxe.root.Array _this = ((global::haxe.root.Array) (value) );
                int l = _this.length;
                global::lanvetor.evtedor.defData.MapItemLevelDef[] r = new global::lanvetor.evtedor.defData.MapItemLevelDef[l];
                while ((( l--) > 0)) {
                    r[l] = ((global::lanvetor.evtedor.defData.MapItemLevelDef) (ChildClassFactory.create<object>("lanvetor.evtedor.defData.MapItemLevelDef", _this.__get(l))) );
                }
                
                return ((global::lanvetor.evtedor.defData.MapItemLevelDef[]) (r) );
            }
        }
        
        
    }
}

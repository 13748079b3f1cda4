/*
 * Defines a map item whose levels are plain MapItemLevelDef objects. Its constructor only forwards
 * to MapItemDef, and its one change is how the raw level array is turned into typed levels.
 */
using haxe.lang;
using System;

namespace lanvetor.evtedor.defData
{
    public class SupplyMapItemDef : global::lanvetor.evtedor.defData.MapItemDef {
        public     SupplyMapItemDef(object value) : base(value) {
        }
        /// <summary>
        /// The value is cast straight to a haxe Array. Each element is created by ChildClassFactory
        /// from the MapItemLevelDef type name and then cast, so a result of another type throws
        /// InvalidCastException. Filling from the last index down keeps source order.
        /// </summary>
        protected override global::lanvetor.evtedor.defData.MapItemLevelDef[] _init_levels (  object value ) {
            global::lanvetor.evtedor.defData.MapItemLevelDef[] _levels = default(global::lanvetor.evtedor.defData.MapItemLevelDef[]);
            global::haxe.root.Array _g = ((global::haxe.root.Array) (value) );
            int _g1 = _g.length;
            global::lanvetor.evtedor.defData.MapItemLevelDef[] _g2 = new global::lanvetor.evtedor.defData.MapItemLevelDef[_g1];
            while (_g1 > 0) {
                _g2[((int) (_g1 - 1) )] = ((global::lanvetor.evtedor.defData.MapItemLevelDef) (global::lanvetor.ChildClassFactory.create<object> ( "lanvetor.evtedor.defData.MapItemLevelDef", _g.__get(((int) (_g1 - 1) )) )) );
                _g1--;
            }
            _levels = _g2;
            return _levels;
        }
        
        
    }

}

using haxe.lang;
using System;

namespace evtedor.lanvetor.defTypes
{
    /// <summary>
    /// Supply building. It keeps only the base MapItemDef fields and supplies its own level
    /// parsing.
    /// </summary>
    public class SupplyMapItemDef : global::evtedor.lanvetor.defTypes.MapItemDef {
        public     SupplyMapItemDef(object value) : base(value) {
        }
        /// <summary>
        /// Called from the base constructor. Each level is built through ChildClassFactory using
        /// the MapItemLevelDef type name, not with new.
        /// </summary>
        protected override global::evtedor.lanvetor.defTypes.MapItemLevelDef[] _init_levels (  object value ) {
            global::evtedor.lanvetor.defTypes.MapItemLevelDef[] _levels = default(global::evtedor.lanvetor.defTypes.MapItemLevelDef[]);
            global::haxe.root.Array _g = ((global::haxe.root.Array) (value) );
            int _g1 = _g.length;
            global::evtedor.lanvetor.defTypes.MapItemLevelDef[] _g2 = new global::evtedor.lanvetor.defTypes.MapItemLevelDef[_g1];
            while (_g1 > 0) {
                _g2[((int) (_g1 - 1) )] = ((global::evtedor.lanvetor.defTypes.MapItemLevelDef) (evtedor.lanvetor.defTypes.ChildClassFactory.create<object> ( "evtedor.lanvetor.defTypes.MapItemLevelDef", _g.__get(((int) (_g1 - 1) )) )) );
                _g1--;
            }
            _levels = _g2;
            return _levels;
        }
        
        
    }

}

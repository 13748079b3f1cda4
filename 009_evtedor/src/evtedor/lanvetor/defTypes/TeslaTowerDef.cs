using haxe.lang;
using System;

namespace evtedor.lanvetor.defTypes
{
    /// <summary>
    /// A tower whose levels carry a duration. Its levels are parsed as TimeTowerLevelDef instead of
    /// the base tower levels.
    /// </summary>
    public class TeslaTowerDef : global::evtedor.lanvetor.defTypes.TowerDef {
        public     TeslaTowerDef(object value) : base(value) {
        }
        /// <summary>
        /// This overrides TowerDef's factory-based parsing. The array is still returned as the base
        /// element type.
        /// </summary>
        protected override global::evtedor.lanvetor.defTypes.MapItemLevelDef[] _init_levels (  object value ) {
            global::evtedor.lanvetor.defTypes.TimeTowerLevelDef[] _levels = default(global::evtedor.lanvetor.defTypes.TimeTowerLevelDef[]);
            global::haxe.root.Array _g = ((global::haxe.root.Array) (value) );
            int _g1 = _g.length;
            global::evtedor.lanvetor.defTypes.TimeTowerLevelDef[] _g2 = new global::evtedor.lanvetor.defTypes.TimeTowerLevelDef[_g1];
            while (_g1 > 0) {
                _g2[((int) (_g1 - 1) )] = new global::evtedor.lanvetor.defTypes.TimeTowerLevelDef(_g.__get(((int) (_g1 - 1) )));
                _g1--;
            }
            _levels = _g2;
            return ((global::evtedor.lanvetor.defTypes.MapItemLevelDef[]) (_levels) );
        }
        
        
    }

}

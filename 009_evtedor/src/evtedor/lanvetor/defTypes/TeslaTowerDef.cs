/*
 * A tower definition that reuses all of TowerDef's field reading through the base constructor and
 * changes only the level type. Its levels are TimeTowerLevelDef entries, which add an integer
 * duration.
 */
using haxe.lang;
using System;

namespace lanvetor.evtedor.defData
{
    public class TeslaTowerDef : global::lanvetor.evtedor.defData.TowerDef {
        public     TeslaTowerDef(object value) : base(value) {
        }
        /// <summary>
        /// Levels are built directly with new here, not through ChildClassFactory as in TowerDef.
        /// The TimeTowerLevelDef[] is returned as MapItemLevelDef[] through array covariance, so
        /// storing any other level type into the returned array later throws
        /// ArrayTypeMismatchException.
        /// </summary>
        protected override global::lanvetor.evtedor.defData.MapItemLevelDef[] _init_levels (  object value ) {
            global::lanvetor.evtedor.defData.TimeTowerLevelDef[] _levels = default(global::lanvetor.evtedor.defData.TimeTowerLevelDef[]);
            global::haxe.root.Array _g = ((global::haxe.root.Array) (value) );
            int _g1 = _g.length;
            global::lanvetor.evtedor.defData.TimeTowerLevelDef[] _g2 = new global::lanvetor.evtedor.defData.TimeTowerLevelDef[_g1];
            while (_g1 > 0) {
                _g2[((int) (_g1 - 1) )] = new global::lanvetor.evtedor.defData.TimeTowerLevelDef(_g.__get(((int) (_g1 - 1) )));
                _g1--;
            }
            _levels = _g2;
            return ((global::lanvetor.evtedor.defData.MapItemLevelDef[]) (_levels) );
        }
        
        
    }

}

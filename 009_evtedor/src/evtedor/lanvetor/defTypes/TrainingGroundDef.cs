/*
 * A map item whose levels are TrainingGroundLevelDef objects, each adding a capacity. The
 * constructor only forwards to MapItemDef.
 */
using haxe.lang;
using System;

namespace lanvetor.evtedor.defData
{
    public class TrainingGroundDef : global::lanvetor.evtedor.defData.MapItemDef {
        public     TrainingGroundDef(object value) : base(value) {
        }
        /// <summary>
        /// Builds each level with new rather than through ChildClassFactory, and keeps source order
        /// by filling from the last index. The typed array is returned as MapItemLevelDef[] through
        /// covariance, so storing another level type into it later throws
        /// ArrayTypeMismatchException.
        /// </summary>
        protected override global::lanvetor.evtedor.defData.MapItemLevelDef[] _init_levels (  object value ) {
            global::lanvetor.evtedor.defData.TrainingGroundLevelDef[] _levels = default(global::lanvetor.evtedor.defData.TrainingGroundLevelDef[]);
            global::haxe.root.Array _g = ((global::haxe.root.Array) (value) );
            int _g1 = _g.length;
            global::lanvetor.evtedor.defData.TrainingGroundLevelDef[] _g2 = new global::lanvetor.evtedor.defData.TrainingGroundLevelDef[_g1];
            while (_g1 > 0) {
                _g2[((int) (_g1 - 1) )] = new global::lanvetor.evtedor.defData.TrainingGroundLevelDef(_g.__get(((int) (_g1 - 1) )));
                _g1--;
            }
            _levels = _g2;
            return ((global::lanvetor.evtedor.defData.MapItemLevelDef[]) (_levels) );
        }
        
        
    }

}

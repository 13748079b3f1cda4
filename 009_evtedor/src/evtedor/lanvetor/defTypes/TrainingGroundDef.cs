using haxe.lang;
using System;

namespace evtedor.lanvetor.defTypes
{
    /// <summary>
    /// Training ground building. Its levels are parsed as TrainingGroundLevelDef.
    /// </summary>
    public class TrainingGroundDef : global::evtedor.lanvetor.defTypes.MapItemDef {
        public     TrainingGroundDef(object value) : base(value) {
        }
        /// <summary>
        /// Called from the base constructor. The levels are built with new directly, not through
        /// ChildClassFactory.
        /// </summary>
        protected override global::evtedor.lanvetor.defTypes.MapItemLevelDef[] _init_levels (  object value ) {
            global::evtedor.lanvetor.defTypes.TrainingGroundLevelDef[] _levels = default(global::evtedor.lanvetor.defTypes.TrainingGroundLevelDef[]);
            global::haxe.root.Array _g = ((global::haxe.root.Array) (value) );
            int _g1 = _g.length;
            global::evtedor.lanvetor.defTypes.TrainingGroundLevelDef[] _g2 = new global::evtedor.lanvetor.defTypes.TrainingGroundLevelDef[_g1];
            while (_g1 > 0) {
                _g2[((int) (_g1 - 1) )] = new global::evtedor.lanvetor.defTypes.TrainingGroundLevelDef(_g.__get(((int) (_g1 - 1) )));
                _g1--;
            }
            _levels = _g2;
            return ((global::evtedor.lanvetor.defTypes.MapItemLevelDef[]) (_levels) );
        }
        
        
    }

}

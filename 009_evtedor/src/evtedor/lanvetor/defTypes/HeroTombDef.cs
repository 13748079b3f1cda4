/*
 * Map item definition with no fields of its own. Its levels override builds a MapItemLevelDef
 * array the same length as the source haxe Array, one entry per element in order.
 */
using haxe.root;

namespace evtedor.lanvetor.defTypes{
    public class HeroTombDef : evtedor.lanvetor.defTypes.MapItemDef{
        public HeroTombDef(object value) : base(value){
        }
        
        protected override global::evtedor.lanvetor.defTypes.MapItemLevelDef[] _init_levels(object value){
            global::evtedor.lanvetor.defTypes.MapItemLevelDef[] result = default(global::evtedor.lanvetor.defTypes.MapItemLevelDef[] );
            global::haxe.root.Array tmp = ((global::haxe.root.Array)(value));
            result = new global::evtedor.lanvetor.defTypes.MapItemLevelDef[((int)(tmp.length))];
            int _g1 = 0;
            int _g = tmp.length;
            while (( _g1 < _g )) {
                int i = _g1++;
                // ChildClassFactory creates each entry from the MapItemLevelDef type name. A null
                // result is stored as null, and a result of an unrelated type makes the cast throw
                // InvalidCastException.
                result[i] = ((global::evtedor.lanvetor.defTypes.MapItemLevelDef)(ChildClassFactory.create<object>("evtedor.lanvetor.defTypes.MapItemLevelDef", tmp.__get(i))));
            }
            
            return result;
        }
        
    }
}

/*
 * Map item definition that adds no fields of its own. Its override turns each element of a haxe
 * Array into a MapItemLevelDef through ChildClassFactory, keeping source order and length.
 */
using haxe.root;

namespace evtedor.lanvetor.defTypes{
    public class HeroPlaceDef : evtedor.lanvetor.defTypes.MapItemDef{
        public HeroPlaceDef(object value) : base(value){
        }
        
        protected override global::evtedor.lanvetor.defTypes.MapItemLevelDef[] _init_levels(object value){
            global::evtedor.lanvetor.defTypes.MapItemLevelDef[] result = default(global::evtedor.lanvetor.defTypes.MapItemLevelDef[] );
            global::haxe.root.Array tmp = ((global::haxe.root.Array)(value));
            result = new global::evtedor.lanvetor.defTypes.MapItemLevelDef[((int)(tmp.length))];
            int _g1 = 0;
            int _g = tmp.length;
            while (( _g1 < _g )) {
                int i = _g1++;
                // Each element is passed to ChildClassFactory.create with the MapItemLevelDef type
                // name. The result is cast, so an object of an unrelated type throws
                // InvalidCastException.
                result[i] = ((global::evtedor.lanvetor.defTypes.MapItemLevelDef)(ChildClassFactory.create<object>("evtedor.lanvetor.defTypes.MapItemLevelDef", tmp.__get(i))));
            }
            
            return result;
        }
        
    }
}

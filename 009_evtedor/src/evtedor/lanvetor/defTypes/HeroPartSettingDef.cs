/*
 * Reads hero-part settings from a dynamic object: a consumable id, two integers, an array of
 * min/max ranges and an array of plain integers. The ranges are built as
 * HeroPartSettingDef_duplicateHeroParts_element objects. Both arrays are copied element by element
 * into new C# arrays of the same length and order, so they are separate from the source arrays.
 * Every setting is required, and none is guarded by Reflect.hasField.
 */
using haxe.root;

namespace evtedor.lanvetor.defTypes{
    public class HeroPartSettingDef{
        public HeroPartSettingDef(object value){
            this._consumableId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "consumableId", 103682910, true));
            evtedor.lanvetor.defTypes.HeroPartSettingDef_duplicateHeroParts_element[] result = default(evtedor.lanvetor.defTypes.HeroPartSettingDef_duplicateHeroParts_element[] );
            // duplicateHeroParts must be a haxe Array, and each element is handed to the element
            // class, which reads its own max and min. Two source objects give an array of length 2
            // in source order; an empty array gives length 0.
            global::haxe.root.Array tmp = ((global::haxe.root.Array)(global::haxe.lang.Runtime.getField(value, "duplicateHeroParts", 560419771, true)));
            result = new evtedor.lanvetor.defTypes.HeroPartSettingDef_duplicateHeroParts_element[((int)(tmp.length))];
            int _g1 = 0;
            int _g = tmp.length;
            while (( _g1 < _g )) {
                int i = _g1++;
                result[i] = new evtedor.lanvetor.defTypes.HeroPartSettingDef_duplicateHeroParts_element(((object)(tmp.__get(i))));
            }
            
            this._duplicateHeroParts = result;
            // Each key is read independently from value, so reading these between the two array
            // copies has no effect on either copy.
            this._numPartsForConsumable = global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "numPartsForConsumable", 531106738, true));
            this._partSacrificeExp = global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "partSacrificeExp", 483365375, true));
            int[] result1 = default(int[] );
            // requiredParts is converted entry by entry with Runtime.toInt: a source array [10,
            // 20, 40] becomes int[] {10, 20, 40}, with index i of the result taken from entry i of
            // the source.
            global::haxe.root.Array tmp1 = ((global::haxe.root.Array)(global::haxe.lang.Runtime.getField(value, "requiredParts", 1981421377, true)));
            result1 = new int[((int)(tmp1.length))];
            // Separate counters (_g11, _g2, i1) keep this loop independent of the first one above.
            int _g11 = 0;
            int _g2 = tmp1.length;
            while (( _g11 < _g2 )) {
                int i1 = _g11++;
                result1[i1] = global::haxe.lang.Runtime.toInt(((object)(tmp1.__get(i1))));
            }
            
            this._requiredParts = result1;
        }
        
        protected string _consumableId;
        
        protected evtedor.lanvetor.defTypes.HeroPartSettingDef_duplicateHeroParts_element[] _duplicateHeroParts;
        
        protected int _numPartsForConsumable;
        
        protected int _partSacrificeExp;
        
        protected int[] _requiredParts;
        
        public string consumableId{
            get{
                return this._get_consumableId();
            }
            
        }
        
        
        public evtedor.lanvetor.defTypes.HeroPartSettingDef_duplicateHeroParts_element[] duplicateHeroParts{
            get{
                return this._get_duplicateHeroParts();
            }
            
        }
        
        
        public int numPartsForConsumable{
            get{
                return this._get_numPartsForConsumable();
            }
            
        }
        
        
        public int partSacrificeExp{
            get{
                return this._get_partSacrificeExp();
            }
            
        }
        
        
        /// <summary>
        /// Returns the stored int array itself, so writing into it changes the setting for every
        /// reader.
        /// </summary>
        public int[] requiredParts{
            get{
                return this._get_requiredParts();
            }
            
        }
        
        
        protected string _get_consumableId(){
            return this._consumableId;
        }
        
        
        protected evtedor.lanvetor.defTypes.HeroPartSettingDef_duplicateHeroParts_element[] _get_duplicateHeroParts(){
            return this._duplicateHeroParts;
        }
        
        
        protected int _get_numPartsForConsumable(){
            return this._numPartsForConsumable;
        }
        
        
        protected int _get_partSacrificeExp(){
            return this._partSacrificeExp;
        }
        
        
        protected int[] _get_requiredParts(){
            return this._requiredParts;
        }
        
    }
}


namespace evtedor.lanvetor.defTypes{
    /// <summary>
    /// One range of the duplicateHeroParts array: max and min integers, read without presence
    /// checks and with no check that min &lt;= max.
    /// </summary>
    public class HeroPartSettingDef_duplicateHeroParts_element{
        public HeroPartSettingDef_duplicateHeroParts_element(object value){
            this._max = global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "max", 5442212, true));
            this._min = global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "min", 5443986, true));
        }
        
        protected int _max;
        
        protected int _min;
        
        public int max{
            get{
                return this._get_max();
            }
            
        }
        
        
        public int min{
            get{
                return this._get_min();
            }
            
        }
        
        
        protected int _get_max(){
            return this._max;
        }
        
        
        protected int _get_min(){
            return this._min;
        }
        
    }
}

/*
 * Reads the hero boost table: a required array of per-level entries and a required maxFusionCount
 * integer. Each array element becomes a HeroBoostDef_levels_element holding a gold cost and a
 * required experience. Source order is kept, so index i of levels corresponds to element i of the
 * source array.
 */
using haxe.lang;

using haxe.root;

namespace evtedor.lanvetor.defTypes{
    public class HeroBoostDef{
        public HeroBoostDef(object value){
            evtedor.lanvetor.defTypes.HeroBoostDef_levels_element[] result = default(evtedor.lanvetor.defTypes.HeroBoostDef_levels_element[] );
            // The levels value must be a haxe Array, and the cast throws InvalidCastException for
            // any other type. A source array of four objects gives levels.Length 4 with entries
            // built in order; an empty array gives an empty levels array.
            global::haxe.root.Array tmp = ((global::haxe.root.Array)(global::haxe.lang.Runtime.getField(value, "levels", 609205871, true)));
            result = new evtedor.lanvetor.defTypes.HeroBoostDef_levels_element[((int)(tmp.length))];
            int _g1 = 0;
            int _g = tmp.length;
            while (( _g1 < _g )) {
                int i = _g1++;
                result[i] = new evtedor.lanvetor.defTypes.HeroBoostDef_levels_element(((object)(tmp.__get(i))));
            }
            
            this._levels = result;
            this._maxFusionCount = global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "maxFusionCount", 1528130023, true));
        }
        
        protected evtedor.lanvetor.defTypes.HeroBoostDef_levels_element[] _levels;
        
        protected int _maxFusionCount;
        
        /// <summary>
        /// Returns the stored array itself, so assigning into it changes the table for all readers.
        /// </summary>
        public evtedor.lanvetor.defTypes.HeroBoostDef_levels_element[] levels{
            get{
                return this._get_levels();
            }
            
        }
        
        
        public int maxFusionCount{
            get{
                return this._get_maxFusionCount();
            }
            
        }
        
        
        protected evtedor.lanvetor.defTypes.HeroBoostDef_levels_element[] _get_levels(){
            return this._levels;
        }
        
        
        protected int _get_maxFusionCount(){
            return this._maxFusionCount;
        }
        
    }
}


namespace evtedor.lanvetor.defTypes{
    /// <summary>
    /// One entry of the levels array: two integers read without presence checks.
    /// </summary>
    public class HeroBoostDef_levels_element{
        public HeroBoostDef_levels_element(object value){
            this._boostGoldCost = global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "boostGoldCost", 1627360080, true));
            this._requiredExp = global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "requiredExp", 231610494, true));
        }
        
        protected int _boostGoldCost;
        
        protected int _requiredExp;
        
        public int boostGoldCost{
            get{
                return this._get_boostGoldCost();
            }
            
        }
        
        
        public int requiredExp{
            get{
                return this._get_requiredExp();
            }
            
        }
        
        
        protected int _get_boostGoldCost(){
            return this._boostGoldCost;
        }
        
        
        protected int _get_requiredExp(){
            return this._requiredExp;
        }
        
    }
}

/*
 * One entry of a hero boost's level table, holding a gold cost and a required experience value.
 * Both come from required numeric fields and are truncated to int when read.
 */
using haxe.lang;
using haxe.root;

namespace lanvetor.evtedor.defData
{
    public class HeroBoostDef_levels_element
    {
        public HeroBoostDef_levels_element(object value) {
            unchecked {
                // Nothing checks that costs or experience values rise from one entry to the next,
                // so their order and growth depend on the data alone.
                this._boostGoldCost = ((int) (global::haxe.lang.Runtime.getField_f(value, "boostGoldCost", ((int) (1627360080) ), true) )) ;
                this._requiredExp = ((int) (global::haxe.lang.Runtime.getField_f(value, "requiredExp", ((int) (231610494) ), true) )) ;
            }
        }
        
        
        protected int _boostGoldCost = default(int);
        
        public int boostGoldCost {
            get {
                unchecked {
                    return this._get_boostGoldCost();
                }
            }
            
        }
        
        
        protected int _requiredExp = default(int);
        
        public int requiredExp {
            get {
                unchecked {
                    return this._get_requiredExp();
                }
            }
            
        }
        
        protected int _get_boostGoldCost() {
            unchecked {
                return this._boostGoldCost;
            }
        }
        
        
        protected int _get_requiredExp() {
            unchecked {
                return this._requiredExp;
            }
        }
        
        
    }
}

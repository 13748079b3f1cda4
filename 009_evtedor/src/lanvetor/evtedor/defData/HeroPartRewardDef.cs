/*
 * Reward of hero parts for a given hero id, described either by a min/max range or by a fixed
 * amount. The constructor always reads heroId, min and max, and reads amount only when the key
 * exists. When amount is absent it stays 0, so this type cannot tell a missing amount from an
 * explicit 0.
 */
using haxe.lang;
using haxe.root;

namespace lanvetor.evtedor.defData
{
    public class HeroPartRewardDef
    {
        public HeroPartRewardDef(object value) {
            unchecked {
                this._heroId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "heroId", ((int) (138734197) ), true));
                // min and max are both required and truncated to int. The code does not enforce
                // min at or below max.
                this._max = ((int) (global::haxe.lang.Runtime.getField_f(value, "max", ((int) (5442212) ), true) )) ;
                this._min = ((int) (global::haxe.lang.Runtime.getField_f(value, "min", ((int) (5443986) ), true) )) ;
                // A daily quest's reward gives a fixed amount of parts.
                if (global::haxe.root.Reflect.hasField(value, "amount")) {
                    this._amount = ((int) (global::haxe.lang.Runtime.getField_f(value, "amount", ((int) (1426264536) ), true) )) ;
                }
            }
        }
        
        
        protected string _heroId = default(string);
        
        public string heroId {
            get {
                unchecked {
                    return this._get_heroId();
                }
            }
            
        }
        
        
        protected int _max = default(int);
        
        public int max {
            get {
                unchecked {
                    return this._get_max();
                }
            }
            
        }
        
        
        protected int _min = default(int);
        
        public int min {
            get {
                unchecked {
                    return this._get_min();
                }
            }
            
        }
        
        protected int _amount = default(int);
        
        /// <summary>
        /// Returns the field directly instead of going through a _get_ helper like the other
        /// properties. The value is 0 when the source had no amount.
        /// </summary>
        public int amount {
            get {
                unchecked {
                    return this._amount;
                }
            }
            
        }
        
        protected string _get_heroId() {
            unchecked {
                return this._heroId;
            }
        }
        
        
        protected int _get_max() {
            unchecked {
                return this._max;
            }
        }
        
        
        protected int _get_min() {
            unchecked {
                return this._min;
            }
        }
        
        
    }
}

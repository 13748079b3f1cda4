/*
 * One min/max pair from the duplicate hero parts table of HeroPartSettingDef. Both bounds are
 * required numbers truncated to int. The constructor does not check that min is at most max, so
 * the data has to keep that order.
 */
using haxe.lang;
using haxe.root;

namespace lanvetor.evtedor.defData
{
    public class HeroPartSettingDef_duplicateHeroParts_element
    {
        public HeroPartSettingDef_duplicateHeroParts_element(object value) {
            unchecked {
                this._max = ((int) (global::haxe.lang.Runtime.getField_f(value, "max", ((int) (5442212) ), true) )) ;
                this._min = ((int) (global::haxe.lang.Runtime.getField_f(value, "min", ((int) (5443986) ), true) )) ;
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

/*
 * Reads a hero boost definition: an ordered table of per-level gold costs and experience
 * thresholds, plus a maximum fusion count. The constructor builds one HeroBoostDef_levels_element
 * per entry of the levels array and then reads maxFusionCount. Both fields are exposed read-only,
 * and the levels array instance is shared with callers.
 */
using System;
using haxe.lang;
using haxe.root;

namespace lanvetor.evtedor.defData
{
    public class HeroBoostDef
    {
        public HeroBoostDef(object value) {
            unchecked {
                // levels is required and must be a haxe Array, or the cast throws. The loop fills
                // from the end to the start, so entry i of the result matches entry i of the
                // source. An empty array gives empty levels.
                global::haxe.root.Array _this = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(value, "levels", ((int) (609205871) ), true)) );
                int l = _this.length;
                global::lanvetor.evtedor.defData.HeroBoostDef_levels_element[] r = new global::lanvetor.evtedor.defData.HeroBoostDef_levels_element[l];
                while ((( l--) > 0)) {
                    r[l] = new global::lanvetor.evtedor.defData.HeroBoostDef_levels_element(_this.__get(l)) ;
                }
                
                this._levels = r;
                // Truncated from double to int. It is not compared with the number of level
                // entries.
                this._maxFusionCount = ((int) (global::haxe.lang.Runtime.getField_f(value, "maxFusionCount", ((int) (1528130023) ), true) )) ;
            }
        }
        
        
        protected global::lanvetor.evtedor.defData.HeroBoostDef_levels_element[] _levels = default(global::lanvetor.evtedor.defData.HeroBoostDef_levels_element[]);
        
        public global::lanvetor.evtedor.defData.HeroBoostDef_levels_element[] levels {
            get {
                unchecked {
                    return this._get_levels();
                }
            }
            
        }
        
        
        protected global::lanvetor.evtedor.defData.HeroBoostDef_levels_element[] _get_levels() {
            unchecked {
                return this._levels;
            }
        }
        
        
        protected int _maxFusionCount = default(int);
        
        public int maxFusionCount {
            get {
                unchecked {
                    return this._get_maxFusionCount();
                }
            }
            
        }
        
        protected int _get_maxFusionCount() {
            unchecked {
                return this._maxFusionCount;
            }
        }
        
        
    }
}

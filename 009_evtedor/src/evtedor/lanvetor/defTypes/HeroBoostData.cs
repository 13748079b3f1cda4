/*
 * Holds three integer counters for a hero boost. They are read unconditionally from a dynamic
 * object in the constructor and returned unchanged by read-only properties.
 */
using haxe.lang;

namespace evtedor.lanvetor.defTypes{
    public class HeroBoostData{
        /// <summary>
        /// HeroInviteRewardDef and HeroOfferRewardDef both build this from their optional boost
        /// block. All three keys must then be readable from value, because none of them is guarded
        /// by Reflect.hasField.
        /// </summary>
        public HeroBoostData(object value){
            this._fusionCounter = global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "fusionCounter", 245947224, true));
            this._fusionCritCounter = global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "fusionCritCounter", 820642846, true));
            this._level = global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "level", 1919096196, true));
        }
        
        protected int _fusionCounter;
        
        protected int _fusionCritCounter;
        
        protected int _level;
        
        public int fusionCounter{
            get{
                return this._get_fusionCounter();
            }
            
        }
        
        
        public int fusionCritCounter{
            get{
                return this._get_fusionCritCounter();
            }
            
        }
        
        
        public int level{
            get{
                return this._get_level();
            }
            
        }
        
        
        protected int _get_fusionCounter(){
            return this._fusionCounter;
        }
        
        
        protected int _get_fusionCritCounter(){
            return this._fusionCritCounter;
        }
        
        
        protected int _get_level(){
            return this._level;
        }
        
    }
}

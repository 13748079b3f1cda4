/*
 * Holds three integers read from a dynamic object: a maximum player level plus a minimum and a
 * maximum enemy offset. Each is required and returned unchanged through read-only properties.
 */
using haxe.lang;

namespace evtedor.lanvetor.defTypes{
    public class LevelSpawnOffset{
        public LevelSpawnOffset(object value){
            // No check ties minEnemyOffset to maxEnemyOffset. A source with min 4 and max 2 is
            // stored as is, and negative offsets pass through unchanged.
            this._maxEnemyOffset = global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "maxEnemyOffset", 1335626679, true));
            this._maxPlayerLevel = global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "maxPlayerLevel", 15450655, true));
            this._minEnemyOffset = global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "minEnemyOffset", 1814409097, true));
        }
        
        protected int _maxEnemyOffset;
        
        protected int _maxPlayerLevel;
        
        protected int _minEnemyOffset;
        
        public int maxEnemyOffset{
            get{
                return this._get_maxEnemyOffset();
            }
            
        }
        
        
        public int maxPlayerLevel{
            get{
                return this._get_maxPlayerLevel();
            }
            
        }
        
        
        public int minEnemyOffset{
            get{
                return this._get_minEnemyOffset();
            }
            
        }
        
        
        protected int _get_maxEnemyOffset(){
            return this._maxEnemyOffset;
        }
        
        
        protected int _get_maxPlayerLevel(){
            return this._maxPlayerLevel;
        }
        
        
        protected int _get_minEnemyOffset(){
            return this._minEnemyOffset;
        }
        
    }
}

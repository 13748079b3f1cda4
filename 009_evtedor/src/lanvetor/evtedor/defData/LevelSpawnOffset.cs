/*
 * One row of enemy level offsets tied to a player level cap, holding maxPlayerLevel plus the
 * minimum and maximum enemy offset. All three values are required numbers read with getField_f and
 * truncated to int in the constructor. They are then exposed read-only.
 */
using haxe.lang;
using haxe.root;

namespace lanvetor.evtedor.defData
{
    public class LevelSpawnOffset
    {
        public LevelSpawnOffset(object value) {
            unchecked {
                // Nothing checks that minEnemyOffset is at most maxEnemyOffset. Negative offsets
                // are kept exactly as read.
                this._maxEnemyOffset = ((int) (global::haxe.lang.Runtime.getField_f(value, "maxEnemyOffset", ((int) (1335626679) ), true) )) ;
                // maxPlayerLevel is stored as it is. Ordering among rows is left to whatever holds
                // them.
                this._maxPlayerLevel = ((int) (global::haxe.lang.Runtime.getField_f(value, "maxPlayerLevel", ((int) (15450655) ), true) )) ;
                this._minEnemyOffset = ((int) (global::haxe.lang.Runtime.getField_f(value, "minEnemyOffset", ((int) (1814409097) ), true) )) ;
            }
        }
        
        
        protected int _maxEnemyOffset = default(int);
        
        public int maxEnemyOffset {
            get {
                unchecked {
                    return this._get_maxEnemyOffset();
                }
            }
            
        }
        
        
        protected int _maxPlayerLevel = default(int);
        
        public int maxPlayerLevel {
            get {
                unchecked {
                    return this._get_maxPlayerLevel();
                }
            }
            
        }
        
        
        protected int _minEnemyOffset = default(int);
        
        public int minEnemyOffset {
            get {
                unchecked {
                    return this._get_minEnemyOffset();
                }
            }
            
        }
        
        protected int _get_maxEnemyOffset() {
            unchecked {
                return this._maxEnemyOffset;
            }
        }
        
        
        protected int _get_maxPlayerLevel() {
            unchecked {
                return this._maxPlayerLevel;
            }
        }
        
        
        protected int _get_minEnemyOffset() {
            unchecked {
                return this._minEnemyOffset;
            }
        }
        
        
    }
}

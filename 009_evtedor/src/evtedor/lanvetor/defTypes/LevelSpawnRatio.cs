/*
 * Holds a minimum level plus two integers keyed pve and pvp. All three are read without presence
 * checks from a dynamic object and exposed read-only.
 */
using haxe.lang;

namespace evtedor.lanvetor.defTypes{
    public class LevelSpawnRatio{
        public LevelSpawnRatio(object value){
            this._minLevel = global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "minLevel", 1771733650, true));
            // pve and pvp are stored separately with no normalisation. Nothing here requires them
            // to sum to any total, so 3 and 1 stay 3 and 1.
            this._pve = global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "pve", 5596063, true));
            this._pvp = global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "pvp", 5596074, true));
        }
        
        protected int _minLevel;
        
        protected int _pve;
        
        protected int _pvp;
        
        public int minLevel{
            get{
                return this._get_minLevel();
            }
            
        }
        
        
        public int pve{
            get{
                return this._get_pve();
            }
            
        }
        
        
        public int pvp{
            get{
                return this._get_pvp();
            }
            
        }
        
        
        protected int _get_minLevel(){
            return this._minLevel;
        }
        
        
        protected int _get_pve(){
            return this._pve;
        }
        
        
        protected int _get_pvp(){
            return this._pvp;
        }
        
    }
}

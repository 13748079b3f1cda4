/*
 * One row pairing a minimum level with integer pve and pvp weights. The constructor reads all
 * three as required numbers truncated to int. Nothing scales the two weights or checks that they
 * add up to a total, so pve 3 and pvp 1 are kept as 3 and 1.
 */
using haxe.lang;
using haxe.root;

namespace lanvetor.evtedor.defData
{
    public class LevelSpawnRatio
    {
        public LevelSpawnRatio(object value) {
            unchecked {
                this._minLevel = ((int) (global::haxe.lang.Runtime.getField_f(value, "minLevel", ((int) (1771733650) ), true) )) ;
                // A weight of 0 is kept as 0, and this row type puts no limit on either value.
                this._pve = ((int) (global::haxe.lang.Runtime.getField_f(value, "pve", ((int) (5596063) ), true) )) ;
                this._pvp = ((int) (global::haxe.lang.Runtime.getField_f(value, "pvp", ((int) (5596074) ), true) )) ;
            }
        }
        
        
        protected int _minLevel = default(int);
        
        public int minLevel {
            get {
                unchecked {
                    return this._get_minLevel();
                }
            }
            
        }
        
        
        protected int _pve = default(int);
        
        public int pve {
            get {
                unchecked {
                    return this._get_pve();
                }
            }
            
        }
        
        
        protected int _pvp = default(int);
        
        public int pvp {
            get {
                unchecked {
                    return this._get_pvp();
                }
            }
            
        }
        
        protected int _get_minLevel() {
            unchecked {
                return this._minLevel;
            }
        }
        
        
        protected int _get_pve() {
            unchecked {
                return this._pve;
            }
        }
        
        
        protected int _get_pvp() {
            unchecked {
                return this._pvp;
            }
        }
        
        
    }
}

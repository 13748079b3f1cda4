/*
 * Holds a hero's base damage and health. Both are read from required numeric fields and truncated
 * to int in the constructor. HeroDef builds this object from its baseStats value.
 */
using haxe.lang;
using haxe.root;

namespace lanvetor.evtedor.defData
{
    public class HeroDef_baseStats
    {
        public HeroDef_baseStats(object value) {
            unchecked {
                // A value of 120.9 is stored as 120. Zero and negative values are accepted without
                // any check.
                this._damage = ((int) (global::haxe.lang.Runtime.getField_f(value, "damage", ((int) (501518447) ), true) )) ;
                this._health = ((int) (global::haxe.lang.Runtime.getField_f(value, "health", ((int) (2097555612) ), true) )) ;
            }
        }
        
        
        protected int _damage = default(int);
        
        public int damage {
            get {
                unchecked {
                    return this._get_damage();
                }
            }
            
        }
        
        
        protected int _health = default(int);
        
        public int health {
            get {
                unchecked {
                    return this._get_health();
                }
            }
            
        }
        
        protected int _get_damage() {
            unchecked {
                return this._damage;
            }
        }
        
        
        protected int _get_health() {
            unchecked {
                return this._health;
            }
        }
        
        
    }
}

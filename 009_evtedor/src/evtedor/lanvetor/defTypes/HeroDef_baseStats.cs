/*
 * Holds a hero's base damage and health. HeroDef passes in the baseStats sub-object, both integers
 * are read from it without presence checks, and read-only properties return them unchanged.
 */
using haxe.lang;

namespace evtedor.lanvetor.defTypes{
    public class HeroDef_baseStats{
        public HeroDef_baseStats(object value){
            this._damage = global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "damage", 501518447, true));
            this._health = global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "health", 2097555612, true));
        }
        
        protected int _damage;
        
        protected int _health;
        
        public int damage{
            get{
                return this._get_damage();
            }
            
        }
        
        
        public int health{
            get{
                return this._get_health();
            }
            
        }
        
        
        protected int _get_damage(){
            return this._damage;
        }
        
        
        protected int _get_health(){
            return this._health;
        }
        
    }
}

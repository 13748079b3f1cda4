/*
 * Copies damage and health from a result object into read-only ints, reading the same two entry
 * names the same way as UnitLevelDef does.
 */
namespace evtedor.lanvetor.queryTypes {
    public class ReturnType_calculateHeroStats {
        public ReturnType_calculateHeroStats(object value) {
            // Truncating cast: a damage of 10.5 is stored as 10.
            this._damage = (int) haxe.lang.Runtime.getField_f(value, "damage", 501518447, true);
            this._health = (int) haxe.lang.Runtime.getField_f(value, "health", 2097555612, true);
        }
        
        public int health {
            get { return this._get_health(); }
        }
        
        public int damage {
            get { return this._get_damage(); }
        }
        
        protected int _damage;

        protected int _get_damage() {
            return this._damage;
        }
        
        protected int _health;

        protected int _get_health() {
            return this._health;
        }
    }
}

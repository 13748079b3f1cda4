/*
 * Copies three required numbers, goldCost, newExp and newLevel, out of a loosely typed result
 * object into read-only int properties.
 */
namespace evtedor.lanvetor.queryTypes {
    public class ReturnType_calculateHeroBoost {
        public ReturnType_calculateHeroBoost(object value) {
            // Each value comes from getField_f as a double and the (int) cast truncates toward
            // zero, so a goldCost of 149.9 is stored as 149.
            this._goldCost = (int) haxe.lang.Runtime.getField_f(value, "goldCost", 2052410637, true);
            this._newExp = (int) haxe.lang.Runtime.getField_f(value, "newExp", 1905750045, true);
            this._newLevel = (int) haxe.lang.Runtime.getField_f(value, "newLevel", 363682052, true);
        }
        
        public int newLevel {
            get { return this._get_newLevel(); }
        }
        
        public int newExp {
            get { return this._get_newExp(); }
        }
        
        public int goldCost {
            get { return this._get_goldCost(); }
        }
        
        protected int _goldCost;

        protected int _get_goldCost() {
            return this._goldCost;
        }
        
        protected int _newExp;

        protected int _get_newExp() {
            return this._newExp;
        }
        
        protected int _newLevel;

        protected int _get_newLevel() {
            return this._newLevel;
        }
    }
}

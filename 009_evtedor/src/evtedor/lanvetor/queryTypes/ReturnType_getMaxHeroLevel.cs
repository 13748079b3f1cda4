/*
 * Reads a required level number and a required reason sub-object, which it wraps in
 * ReturnType_getMaxHeroLevel_reason; both are exposed read-only.
 */
namespace evtedor.lanvetor.queryTypes {
    public class ReturnType_getMaxHeroLevel {
        public ReturnType_getMaxHeroLevel(object value) {
            this._level = (int) haxe.lang.Runtime.getField_f(value, "level", 1919096196, true);
            // reason is always constructed here, so the property is not null even when the
            // sub-object carries none of its optional entries.
            this._reason = new ReturnType_getMaxHeroLevel_reason(haxe.lang.Runtime.getField(value, "reason", 2090667972, true));
        }
        
        public ReturnType_getMaxHeroLevel_reason reason {
            get { return this._get_reason(); }
        }
        
        public int level {
            get { return this._get_level(); }
        }
        
        protected int _level;

        protected int _get_level() {
            return this._level;
        }
        
        protected ReturnType_getMaxHeroLevel_reason _reason;

        protected ReturnType_getMaxHeroLevel_reason _get_reason() {
            return this._reason;
        }
    }
}

/*
 * Holds up to two optional entries, a mercenaryCenter number and a rarity flag, each left null
 * when the source lacks it.
 */
namespace evtedor.lanvetor.queryTypes {
    public class ReturnType_getMaxHeroLevel_reason {
        public ReturnType_getMaxHeroLevel_reason(object value) {
            // mercenaryCenter goes through toInt only when present, so null means absent rather
            // than 0.
            if (haxe.root.Reflect.hasField(value, "mercenaryCenter")) {
                this._mercenaryCenter = (int?) haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "mercenaryCenter", 2047367787, true));
            }
            
            // rarity goes through toBool, so the nullable bool has three states: null when absent,
            // otherwise true or false from the source.
            if (haxe.root.Reflect.hasField(value, "rarity")) {
                this._rarity = (bool?) haxe.lang.Runtime.toBool(haxe.lang.Runtime.getField(value, "rarity", 976735275, true));
            }
            
        }
        
        public bool? rarity {
            get { return this._get_rarity(); }
        }
        
        public int? mercenaryCenter {
            get { return this._get_mercenaryCenter(); }
        }
        
        protected int? _mercenaryCenter;

        protected int? _get_mercenaryCenter() {
            return this._mercenaryCenter;
        }
        
        protected bool? _rarity;

        protected bool? _get_rarity() {
            return this._rarity;
        }
    }
}

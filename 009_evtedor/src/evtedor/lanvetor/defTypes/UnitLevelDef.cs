/*
 * Holds one level's data read from a loosely typed object: a buy-cost map copied entry by entry,
 * three required numbers truncated to int, an optional heal value and an optional nested
 * UpgradeDef built from the upgrade entry. Each value is exposed read-only through a property and
 * protected getter pair.
 */
using System.Collections.Generic;

namespace lanvetor.evtedor.defData {
    public class UnitLevelDef {
        public UnitLevelDef(object value) {
            // The dictionary is created before buyCost is read, so a source object with no fields
            // still yields an empty, non-null map.
            this._buyCost = new System.Collections.Generic.Dictionary<string, int>();
            object source = haxe.lang.Runtime.getField(value, "buyCost", 185780403, true);
            {
                int i = 0;
                // Reflect.fields lists the source's field names; each name becomes a key and its
                // value goes through toInt. Dictionary.Add throws ArgumentException if a key
                // repeats.
                haxe.root.Array keys = haxe.root.Reflect.fields(source);
                while ((i < keys.length)) {
                    string k = haxe.lang.Runtime.toString(keys.__get(i));
                    ++i;
                    this._buyCost.Add(k, haxe.lang.Runtime.toInt(haxe.root.Reflect.field(source, k)));
                }
            }

            // getField_f yields a double that the (int) cast truncates, so a damage of 7.8 is
            // stored as 7; health and trainDuration follow the same route.
            this._damage = (int) haxe.lang.Runtime.getField_f(value, "damage", 501518447, true);
            if (haxe.root.Reflect.hasField(value, "heal")) {
                this._heal = (int?) haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "heal", 1158359336, true));
            }
            
            this._health = (int) haxe.lang.Runtime.getField_f(value, "health", 2097555612, true);
            this._trainDuration = (int) haxe.lang.Runtime.getField_f(value, "trainDuration", 658794300, true);
            // A nested UpgradeDef is built only when upgrade is present and receives just that
            // sub-object; otherwise _upgrade stays null.
            if (haxe.root.Reflect.hasField(value, "upgrade")) {
                this._upgrade = new UpgradeDef(haxe.lang.Runtime.getField(value, "upgrade", 1664201884, true));
            }
            
        }
        
        public UpgradeDef upgrade {
            get { return this._get_upgrade(); }
        }
        
        public int trainDuration {
            get { return this._get_trainDuration(); }
        }
        
        public int health {
            get { return this._get_health(); }
        }
        
        public int? heal {
            get { return this._get_heal(); }
        }
        
        public int damage {
            get { return this._get_damage(); }
        }
        
        public Dictionary<string, int> buyCost {
            get { return this._get_buyCost(); }
        }
        
        protected Dictionary<string, int> _buyCost;

        protected Dictionary<string, int> _get_buyCost() {
            return this._buyCost;
        }
        
        protected int _damage;

        protected int _get_damage() {
            return this._damage;
        }
        
        protected int? _heal;

        protected int? _get_heal() {
            return this._heal;
        }
        
        protected int _health;

        protected int _get_health() {
            return this._health;
        }
        
        protected int _trainDuration;

        protected int _get_trainDuration() {
            return this._trainDuration;
        }
        
        protected UpgradeDef _upgrade;

        protected UpgradeDef _get_upgrade() {
            return this._upgrade;
        }
    }
}

/*
 * Reads an addDefensePercent number, kept as a double, and a defenseDefs map whose values go
 * through toInt, then exposes both read-only.
 */
using System.Collections.Generic;

namespace lanvetor.evtedor.defData {
    public class UpgradeMineDef {
        public UpgradeMineDef(object value) {
            // No int cast is applied here, unlike the int fields of the other definitions, so a
            // source value of 0.25 stays 0.25.
            this._addDefensePercent = haxe.lang.Runtime.getField_f(value, "addDefensePercent", 503527206, true);
            // The map exists even when defenseDefs has no fields; Add rejects a duplicate key with
            // ArgumentException.
            this._defenseDefs = new System.Collections.Generic.Dictionary<string, int>();
            object source = haxe.lang.Runtime.getField(value, "defenseDefs", 2136320174, true);
            {
                int i = 0;
                haxe.root.Array keys = haxe.root.Reflect.fields(source);
                while ((i < keys.length)) {
                    string k = haxe.lang.Runtime.toString(keys.__get(i));
                    ++i;
                    this._defenseDefs.Add(k, haxe.lang.Runtime.toInt(haxe.root.Reflect.field(source, k)));
                }
            }

        }
        
        public Dictionary<string, int> defenseDefs {
            get { return this._get_defenseDefs(); }
        }
        
        public double addDefensePercent {
            get { return this._get_addDefensePercent(); }
        }
        
        protected double _addDefensePercent;

        protected double _get_addDefensePercent() {
            return this._addDefensePercent;
        }
        
        protected Dictionary<string, int> _defenseDefs;

        protected Dictionary<string, int> _get_defenseDefs() {
            return this._defenseDefs;
        }
    }
}

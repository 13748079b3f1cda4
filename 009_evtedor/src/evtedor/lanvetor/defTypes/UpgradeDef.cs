/*
 * Parses an upgrade entry into a cost map with toInt values, required duration and exp truncated
 * to int, and an optional nested RestrictionsDef. UnitLevelDef builds one of these when its own
 * source has an upgrade entry.
 */
using System.Collections.Generic;

namespace lanvetor.evtedor.defData {
    public class UpgradeDef {
        public UpgradeDef(object value) {
            // Created up front so a cost object with no fields gives an empty map instead of null;
            // Add throws ArgumentException on a repeated key.
            this._cost = new System.Collections.Generic.Dictionary<string, int>();
            object source = haxe.lang.Runtime.getField(value, "cost", 1103412813, true);
            {
                int i = 0;
                haxe.root.Array keys = haxe.root.Reflect.fields(source);
                while ((i < keys.length)) {
                    string k = haxe.lang.Runtime.toString(keys.__get(i));
                    ++i;
                    this._cost.Add(k, haxe.lang.Runtime.toInt(haxe.root.Reflect.field(source, k)));
                }
            }

            // Truncating cast: a duration of 30.6 is stored as 30.
            this._duration = (int) haxe.lang.Runtime.getField_f(value, "duration", 344854356, true);
            this._exp = (int) haxe.lang.Runtime.getField_f(value, "exp", 5049501, true);
            // _restriction stays null when the entry is absent; RestrictionsDef receives only the
            // restriction sub-object.
            if (haxe.root.Reflect.hasField(value, "restriction")) {
                this._restriction = new RestrictionsDef(haxe.lang.Runtime.getField(value, "restriction", 996864012, true));
            }
            
        }
        
        public RestrictionsDef restriction {
            get { return this._get_restriction(); }
        }
        
        public int exp {
            get { return this._get_exp(); }
        }
        
        public int duration {
            get { return this._get_duration(); }
        }
        
        public Dictionary<string, int> cost {
            get { return this._get_cost(); }
        }
        
        protected Dictionary<string, int> _cost;

        protected Dictionary<string, int> _get_cost() {
            return this._cost;
        }
        
        protected int _duration;

        protected int _get_duration() {
            return this._duration;
        }
        
        protected int _exp;

        protected int _get_exp() {
            return this._exp;
        }
        
        protected RestrictionsDef _restriction;

        protected RestrictionsDef _get_restriction() {
            return this._restriction;
        }
    }
}

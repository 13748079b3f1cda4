/*
 * Builds a typed, read-only view of a daily quest level definition from a dynamic Haxe object. The
 * constructor copies every field of the nested counts object into a string-to-int dictionary and
 * reads maxLevel and minLevel as numbers. Each public property returns its stored value through a
 * protected getter.
 */
using System.Collections.Generic;
using haxe.lang;
using haxe.root;

namespace lanvetor.evtedor.defData {
    public class DailyQuestLevelDef {
        protected Dictionary<string, int> _counts;

        protected int _maxLevel;

        protected int _minLevel;

        public DailyQuestLevelDef(object value) {
            object source = Runtime.getField(value, "counts", 1282994372, true);
            var result = new Dictionary<string, int>();
            int i = 0;
            var fields = Reflect.fields(source);
            // The dictionary gets one entry per field name that Reflect.fields reports, each
            // converted with Runtime.toInt. An empty counts object leaves it empty.
            while (i < fields.length) {
                string key = Runtime.toString(fields.__get(i));

                i++;
                result.Add(key, Runtime.toInt(Reflect.field(source, key)));
            }

            _counts = result;
            // The cast to int drops any fractional part of the number read, so 4.9 becomes 4.
            _maxLevel = (int) Runtime.getField_f(value, "maxLevel", 478177344, true);
            _minLevel = (int) Runtime.getField_f(value, "minLevel", 1771733650, true);
        }

        public int minLevel {
            get {
                return this._get_minLevel();
            }
        }

        public int maxLevel {
            get {
                return this._get_maxLevel();
            }
        }

        public Dictionary<string, int> counts {
            get {
                return this._get_counts();
            }
        }

        protected Dictionary<string, int> _get_counts() {
            return this._counts;
        }

        protected int _get_maxLevel() {
            return this._maxLevel;
        }

        protected int _get_minLevel() {
            return this._minLevel;
        }
    }
}

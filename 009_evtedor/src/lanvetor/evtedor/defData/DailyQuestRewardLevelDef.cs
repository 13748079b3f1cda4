/*
 * Describes the rewards for one level band. The constructor reads maxLevel and minLevel as ints,
 * then turns each field of the nested rewards object into a dictionary entry. The entry's key is
 * the field name, and its value is a DailyQuestRewardLevelData built from that field's object.
 * DailyQuestRewardDef creates one of these per element of its levels array.
 */
using System.Collections.Generic;
using haxe.lang;
using haxe.root;

namespace lanvetor.evtedor.defData {
    public class DailyQuestRewardLevelDef {
        protected int _maxLevel;

        protected int _minLevel;

        protected Dictionary<string, DailyQuestRewardLevelData> _rewards;

        public DailyQuestRewardLevelDef(object value) {
            _maxLevel = (int) Runtime.getField_f(value, "maxLevel", 478177344, true);
            _minLevel = (int) Runtime.getField_f(value, "minLevel", 1771733650, true);
            object source = Runtime.getField(value, "rewards", 733865508, true);
            var result = new Dictionary<string, DailyQuestRewardLevelData>();
            int i = 0;
            var fields = Reflect.fields(source);
            // There is one entry per field name reported, and an empty rewards object yields an
            // empty dictionary. Any value may lack its chest, heroPart or resource, which then
            // read as null.
            while (i < fields.length) {
                string key = Runtime.toString(fields.__get(i));

                i++;
                result.Add(key, new DailyQuestRewardLevelData(Reflect.field(source, key)));
            }

            _rewards = result;
        }

        public Dictionary<string, DailyQuestRewardLevelData> rewards {
            get {
                return this._get_rewards();
            }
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

        protected int _get_maxLevel() {
            return this._maxLevel;
        }

        protected int _get_minLevel() {
            return this._minLevel;
        }

        protected Dictionary<string, DailyQuestRewardLevelData> _get_rewards() {
            return this._rewards;
        }
    }
}

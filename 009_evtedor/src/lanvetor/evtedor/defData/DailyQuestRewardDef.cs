/*
 * Wraps a dynamic reward definition into a weight and an array of DailyQuestRewardLevelDef. The
 * array has one element per element of the source levels array, and each is built from the element
 * at the same index.
 */
using System;
using haxe.lang;

namespace lanvetor.evtedor.defData {
    public class DailyQuestRewardDef {
        protected DailyQuestRewardLevelDef[] _levels;

        protected int _weight;

        public DailyQuestRewardDef(object value) {
            var source = (haxe.root.Array) Runtime.getField(value, "levels", 609205871, true);
            int count = source.length;
            var result = new DailyQuestRewardLevelDef[count];
            // Counts down from the last index, so the result keeps the source order. An empty
            // levels array gives a zero-length array.
            while (count-- > 0) {
                result[count] = new DailyQuestRewardLevelDef(source.__get(count));
            }

            _levels = result;
            _weight = (int) Runtime.getField_f(value, "weight", 27685240, true);
        }

        public int weight {
            get {
                return this._get_weight();
            }
        }

        public DailyQuestRewardLevelDef[] levels {
            get {
                return this._get_levels();
            }
        }

        protected DailyQuestRewardLevelDef[] _get_levels() {
            return this._levels;
        }

        protected int _get_weight() {
            return this._weight;
        }
    }
}

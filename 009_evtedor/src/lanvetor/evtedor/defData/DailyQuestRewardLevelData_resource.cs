/*
 * Reads a resource reward's amount and type from a dynamic object. Neither field is checked for
 * presence first. The amount is cast to int, so any fraction is dropped, and the type is converted
 * with Runtime.toString.
 */
using haxe.lang;

namespace lanvetor.evtedor.defData {
    public class DailyQuestRewardLevelData_resource {
        protected int _amount;

        protected string _type;

        public DailyQuestRewardLevelData_resource(object value) {
            _amount = (int) Runtime.getField_f(value, "amount", 1426264536, true);
            _type = Runtime.toString(Runtime.getField(value, "type", 1292432058, true));
        }

        public string type {
            get {
                return this._get_type();
            }
        }

        public int amount {
            get {
                return this._get_amount();
            }
        }

        protected int _get_amount() {
            return this._amount;
        }

        protected string _get_type() {
            return this._type;
        }
    }
}

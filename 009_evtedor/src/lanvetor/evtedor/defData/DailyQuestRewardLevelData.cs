/*
 * Holds the optional parts of one reward entry: a chest string, a HeroPartRewardDef and a
 * DailyQuestRewardLevelData_resource. Each part is read from the dynamic source only when
 * Reflect.hasField reports that field. Any absent part stays null, so callers must null-check each
 * property.
 */
using haxe.lang;
using haxe.root;

namespace lanvetor.evtedor.defData {
    public class DailyQuestRewardLevelData {
        protected string _chest;

        protected HeroPartRewardDef _heroPart;

        protected DailyQuestRewardLevelData_resource _resource;

        public DailyQuestRewardLevelData(object value) {
            // Checking for each field first lets an entry carry any mix of the three parts,
            // including none, without reading a missing field.
            if (Reflect.hasField(value, "chest")) {
                _chest = Runtime.toString(Runtime.getField(value, "chest", 1169598145, true));
            }

            if (Reflect.hasField(value, "heroPart")) {
                _heroPart = new HeroPartRewardDef(Runtime.getField(value, "heroPart", 1472908557, true));
            }

            if (Reflect.hasField(value, "resource")) {
                _resource = new DailyQuestRewardLevelData_resource(Runtime.getField(value, "resource", 312499406, true));
            }
        }

        public DailyQuestRewardLevelData_resource resource {
            get {
                return this._get_resource();
            }
        }

        public HeroPartRewardDef heroPart {
            get {
                return this._get_heroPart();
            }
        }

        public string chest {
            get {
                return this._get_chest();
            }
        }

        protected string _get_chest() {
            return this._chest;
        }

        protected HeroPartRewardDef _get_heroPart() {
            return this._heroPart;
        }

        protected DailyQuestRewardLevelData_resource _get_resource() {
            return this._resource;
        }
    }
}

/*
 * Runs research upgrades for three kinds of stored items (units, actions and mines), each kept in
 * context.storage under self/<kind>/<id> as a record with a stateId and a level. Each start,
 * finish, speed-up and abort method reads the item's record and its level list from context.defs,
 * picks the upgrade entry for the current level, and passes it to startUpgrade or
 * completeUpgrading together with a per-kind callback object that receives the new record.
 * startUpgrade either completes at once by spending the real currency, or marks the item "upgrade"
 * and puts the academy map item into a timed "researching" state. completeUpgrading later checks
 * that state, charges for a speed-up if asked, grants experience on success and returns the
 * academy to idle. A timed start is refused while any unit, action or mine is already in the
 * "upgrade" state.
 */
using haxe.lang;
using haxe.root;

namespace evtedor.modules {
    /// <summary>
    /// Holds only the shared Context. Item records live in context.storage, definitions in
    /// context.defs, and the player, map, restrictions and resourceExchange modules are reached
    /// through context.modules, so this class keeps no state of its own between calls.
    /// </summary>
    public class ResearchModule : HxObject {
        /// <summary>
        /// Every method dereferences this without a null check, so it must be assigned before any
        /// upgrade method runs.
        /// </summary>
        public Context context;

        /// <summary>
        /// Leaves context null; an instance made this way needs context assigned, for example
        /// through __hx_setField, before any other method is called.
        /// </summary>
        public ResearchModule(haxe.lang.EmptyObject empty) {}

        public ResearchModule(Context context) {
            __hx_ctor_evtedor_modules_ResearchModule(this, context);
        }

        /// <summary>
        /// Only stores the context; nothing is read from storage or defs here, so construction has
        /// no side effects.
        /// </summary>
        public static void __hx_ctor_evtedor_modules_ResearchModule(ResearchModule __hx_this, Context context) {
            __hx_this.context = context;
        }

        /// <summary>
        /// Returns the stored level of unit defId, or 0 when no record exists at self/units/defId,
        /// so a unit never upgraded counts as level 0. Example: no record gives 0; a record whose
        /// level is 2 gives 2. startUpgradeUnit relies on this to index the unit's levels list.
        /// </summary>
        public virtual int getUnitLevel(string defId) {
            int level = 0;
            object unit = context.storage._get(
                new Array(new object[]{"self", "units", defId})
            );

            if (unit != null) {
                // The level is stored as a double and truncated to int here.
                level = (int) Runtime.getField_f(unit, "level", 1919096196, true);
            }

            return level;
        }

        /// <summary>
        /// Creates the first record for an action: stateId "idle", level 0 and one extra boolean
        /// field set to true. It throws when a record already exists, so it can never reset an
        /// action that has been unlocked or upgraded.
        /// </summary>
        public virtual void unlockAction(string actionDefId) {
            object action = context.storage._get(
                new Array(new object[]{"self", "actions", actionDefId})
            );

            if (action != null) {
                throw HaxeException.wrap(
                    Runtime.concat(Runtime.concat("Умение ", actionDefId), "уже открыто")
                );
            }

            // The first int array lists field hashes for the object values, the second for the
            // double values; the stateId and level hashes are the same ones read back by getField
            // elsewhere in this class.
            object sd_ = new DynamicObject(new int[]{912399436, 1095891606}
                                           , new object[]{"idle", true}, new int[]
                                           {
                                               1919096196
                                           }, new double[]{(double) 0});

            context.storage._set(
                new Array(new object[]{"self", "actions", actionDefId}), sd_
            );
        }

        /// <summary>
        /// Starts upgrading action actionDefId from its stored level, or from level 0 when the
        /// action has no record yet. The level picks defs actions/&lt;id&gt;/levels[level].upgrade.
        /// Example: with three levels, stored level 2 uses levels[2], while stored level 3 throws
        /// because no further entry exists.
        /// </summary>
        public virtual void startUpgradeAction(double time, string actionDefId, bool instantly, bool spendReal) {
            // Captured so the callback object can refer back to this module.
            ResearchModule me_ = this;
            int level = (int) 0;
            object action = context.storage._get(
                new Array(new object[]{"self", "actions", actionDefId})
            );

            if (action != null) {
                // Refuses a second upgrade of the same action while one is still pending.
                if (string.Equals(  Runtime.toString(Runtime.getField(action, "stateId", 912399436, true))
                                  , "upgrade")) {
                    throw HaxeException.wrap("Способность уже улучшается");
                }

                level = (int) Runtime.getField_f(action, "level", 1919096196, true);
            }

            Array levelsDef_ = (Array) context.defs._get(
                new Array(new object[]{"actions", actionDefId, "levels"})
            );

            // Also throws when the action has no levels definition at all.
            if (levelsDef_ == null || level >= levelsDef_.length) {
                throw HaxeException.wrap("unit has top level");
            }

            object def_ = levelsDef_.__get(level);
            object upgrade_ = null;
            // The level entry must contain an upgrade key; a missing key throws, while a key
            // holding null is let through as a null upgrade.
            if (Reflect.hasField(def_, "upgrade")) {
                upgrade_ = (def_ != null ? (Runtime.getField(def_, "upgrade", 1664201884, true)) : null);
            }
            else {
                throw HaxeException.wrap("Field \"upgrade\" is missing");
            }

            // The id passed on is "action_" plus the def id; startUpgrade and completeUpgrading
            // use it as the tag in every resource and experience reason they record.
            startUpgrade(Runtime.concat("action_", actionDefId), time, upgrade_, level, instantly,
                         spendReal, new ResearchModule_startUpgradeAction_49__Fun(actionDefId, me_));
        }

        /// <summary>
        /// Completes a timed action upgrade with success=true and speedUp=false, so
        /// completeUpgrading first checks that the academy end time has passed, then grants the
        /// upgrade's experience and hands the callback a record with level+1. The action record and
        /// its levels list must both exist.
        /// </summary>
        public virtual void finishUpgradeAction(double time, string actionDefId) {
            ResearchModule me_ = this;

            object action_ = context.storage._get(
                new Array(new object[]{"self", "actions", actionDefId})
            );

            if (action_ == null) {
                throw HaxeException.wrap(
                    "Value is null! (at src/evtedor/modules/ResearchModule.hx:53: characters 21-74)"
                );
            }

            Array levelsDef_ = (Array) context.defs._get(
                new Array(new object[]{"actions", actionDefId, "levels"})
            );

            if (levelsDef_ == null) {
                throw HaxeException.wrap(
                    "Value is null! (at src/evtedor/modules/ResearchModule.hx:54: characters 21-73)"
                );
            }

            // During an upgrade the stored level still holds the pre-upgrade value, because
            // startUpgrade writes the level unchanged, so this index finds the same upgrade entry
            // that startUpgradeAction used.
            object def_ = levelsDef_.__get((int) Runtime.getField_f(action_, "level", 1919096196, true));
            object upgrade_ = null;
            if (Reflect.hasField(def_, "upgrade")) {
                upgrade_ = (def_ != null ? (Runtime.getField(def_, "upgrade", 1664201884, true)) : null);
            }
            else {
                throw HaxeException.wrap("Field \"upgrade\" is missing");
            }

            completeUpgrading(Runtime.concat("action_", actionDefId), action_, time, upgrade_, true,
                              false, new ResearchModule_finishUpgradeAction_55__Fun(actionDefId, me_));
        }

        /// <summary>
        /// Like finishUpgradeAction but with speedUp=true: the end-time check is skipped and the
        /// remaining time is paid in real currency before the level is raised.
        /// </summary>
        public virtual void speedUpUpgradeAction(double time, string actionDefId) {
            ResearchModule me_ = this;

            object action_ = context.storage._get(
                new Array(new object[]{"self", "actions", actionDefId})
            );

            if (action_ == null) {
                throw HaxeException.wrap(
                    "Value is null! (at src/evtedor/modules/ResearchModule.hx:59: characters 21-74)"
                );
            }

            Array levelsDef_ = (Array) context.defs._get(
                new Array(new object[]{"actions", actionDefId, "levels"})
            );

            if (levelsDef_ == null) {
                throw HaxeException.wrap(
                    "Value is null! (at src/evtedor/modules/ResearchModule.hx:60: characters 21-73)"
                );
            }

            // Index is the pre-upgrade level, as in finishUpgradeAction, so exp and duration come
            // from the entry being upgraded.
            object def_ = levelsDef_.__get((int) Runtime.getField_f(action_, "level", 1919096196, true));
            object upgrade_ = null;
            if (Reflect.hasField(def_, "upgrade")) {
                upgrade_ = (def_ != null ? (Runtime.getField(def_, "upgrade", 1664201884, true)) : null);
            }
            else {
                throw HaxeException.wrap("Field \"upgrade\" is missing");
            }

            completeUpgrading(Runtime.concat("action_", actionDefId), action_, time, upgrade_, true,
                              true, new ResearchModule_speedUpUpgradeAction_61__Fun(actionDefId, me_));
        }

        /// <summary>
        /// Cancels a pending action upgrade. completeUpgrading runs with success=false and no
        /// upgrade entry, so the level is kept and no experience is granted; half of the upgrade
        /// cost is computed here and handed to the callback object together with the log id.
        /// </summary>
        public virtual void abortUpgradeAction(double time, string actionDefId) {
            ResearchModule me_ = this;

            object action_ = context.storage._get(
                new Array(new object[]{"self", "actions", actionDefId})
            );

            if (action_ == null) {
                throw HaxeException.wrap(
                    "Value is null! (at src/evtedor/modules/ResearchModule.hx:65: characters 21-74)"
                );
            }

            Array levelsDef_ = (Array) context.defs._get(
                new Array(new object[]{"actions", actionDefId, "levels"})
            );

            if (levelsDef_ == null) {
                throw HaxeException.wrap(
                    "Value is null! (at src/evtedor/modules/ResearchModule.hx:66: characters 21-73)"
                );
            }

            object def_ = levelsDef_.__get((int) Runtime.getField_f(action_, "level", 1919096196, true));
            object upgrade_ = null;
            if (Reflect.hasField(def_, "upgrade")) {
                upgrade_ = (def_ != null ? (Runtime.getField(def_, "upgrade", 1664201884, true)) : null);
            }
            else {
                throw HaxeException.wrap("Field \"upgrade\" is missing");
            }

            // Half of the upgrade's cost, computed before completeUpgrading runs; it is only
            // passed to the callback object, not spent or added here.
            object cost_ = ResourceTools.mul(
                upgrade_ != null ? Runtime.getField(upgrade_, "cost", 1103412813, true) : null
                , 0.5
            );

            string logId = Runtime.concat("action_", actionDefId);

            // upgrade is null here; with success and speedUp both false, completeUpgrading never
            // reads it.
            completeUpgrading(logId, action_, time, null, false, false,
                              new ResearchModule_abortUpgradeAction_69__Fun(cost_, logId,
                                                                           actionDefId, me_));
        }

        /// <summary>
        /// Unlocks every action listed under defs actions that has no stored record yet. Existing
        /// records are skipped, so unlockAction is never reached for an unlocked action and cannot
        /// throw from here; a second call changes nothing.
        /// </summary>
        public virtual void test_test_test_UnlockAllActions() {
            int index = 0;
            // Keys are visited in the order orderedKeys returns them, so unlock order follows that
            // order.
            Array keys = haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(
                context.defs._get(new Array(new object[]{"actions"}))
            );
            while (index < keys.length) {
                string actionDefId = Runtime.toString(keys.__get(index));
                ++index;
                object tmp = context.storage._get(
                    new Array(new object[]{"self", "actions", actionDefId})
                );
                if (tmp == null) {
                    unlockAction(actionDefId);
                }
            }
        }

        /// <summary>
        /// Starts upgrading unit unitDefId. Unlike actions, the unit definition at defs
        /// units/&lt;id&gt; must exist, and the level comes from getUnitLevel, so a unit with no
        /// record starts from level 0. The rest follows startUpgradeAction: already upgrading
        /// throws, the top level throws, and the entry's upgrade key must exist.
        /// </summary>
        public virtual void startUpgradeUnit(double time, string unitDefId, bool instantly, bool spendReal) {
            ResearchModule me_ = this;

            object unit = context.storage._get(
                new Array(new object[]{"self", "units", unitDefId})
            );

            // A missing record is allowed and treated as an idle level-0 unit.
            if (unit != null && string.Equals(  Runtime.toString(Runtime.getField(unit, "stateId",
                                                               912399436, true)), "upgrade")) {
                throw HaxeException.wrap("Юнит уже улучшается");
            }

            object unitDef_ = context.defs._get(
                new Array(new object[]{"units", unitDefId})
            );

            if (unitDef_ == null) {
                throw HaxeException.wrap(
                    "Value is null! (at src/evtedor/modules/ResearchModule.hx:90: characters 22-65)"
                );
            }

            int level = (int) (getUnitLevel(unitDefId));
            // Example: a unit with three levels at stored level 3 has no next entry and throws.
            if (level >= ((Array) Runtime.getField(unitDef_, "levels", 609205871, true)).length) {
                throw HaxeException.wrap("unit has top level");
            }

            object def_ = ((Array) Runtime.getField(unitDef_, "levels", 609205871, true)).__get(level);
            object upgrade_ = null;
            if (Reflect.hasField(def_, "upgrade")) {
                upgrade_ = (def_ != null ? (Runtime.getField(def_, "upgrade", 1664201884, true)) : null);
            }
            else {
                throw HaxeException.wrap("Field \"upgrade\" is missing");
            }

            // The log id gets the "unit_" prefix, so reasons for units stay apart from actions and
            // mines with the same def id.
            startUpgrade(Runtime.concat("unit_", unitDefId), time, upgrade_, level,
                         instantly, spendReal,
                         new ResearchModule_startUpgradeUnit_97__Fun(unitDefId, me_));
        }

        /// <summary>
        /// Completes a timed unit upgrade after the academy end time: success=true, speedUp=false.
        /// Both the stored unit record and defs units/&lt;id&gt; must exist; the upgrade entry is
        /// read at the stored, not yet raised, level.
        /// </summary>
        public virtual void finishUpgradeUnit(double time, string unitDefId) {
            ResearchModule me_ = this;

            object unit_ = context.storage._get(
                new Array(new object[]{"self", "units", unitDefId})
            );

            if (unit_ == null) {
                throw HaxeException.wrap(
                    "Value is null! (at src/evtedor/modules/ResearchModule.hx:101: characters 19-68)"
                );
            }

            object unitDef_ = context.defs._get(
                new Array(new object[]{"units", unitDefId})
            );

            if (unitDef_ == null) {
                throw HaxeException.wrap(
                    "Value is null! (at src/evtedor/modules/ResearchModule.hx:102: characters 22-63)"
                );
            }

            object def_ = ((Array) Runtime.getField(unitDef_, "levels", 609205871, true)).__get(
                (int) Runtime.getField_f(unit_, "level", 1919096196, true)
            );
            object upgrade_ = null;
            if (Reflect.hasField(def_, "upgrade")) {
                upgrade_ = (def_ != null ? (Runtime.getField(def_, "upgrade", 1664201884, true)) : null);
            }
            else {
                throw HaxeException.wrap("Field \"upgrade\" is missing");
            }

            completeUpgrading(Runtime.concat("unit_", unitDefId), unit_, time, upgrade_, true,
                              false, new ResearchModule_finishUpgradeUnit_103__Fun(unitDefId, me_));
        }

        /// <summary>
        /// Speed-up for a unit: same lookups as finishUpgradeUnit, with speedUp=true so the
        /// end-time check is skipped and the remaining time is charged in real currency.
        /// </summary>
        public virtual void speedUpUpgradeUnit(double time, string unitDefId) {
            ResearchModule me_ = this;

            object unit_ = context.storage._get(
                new Array(new object[]{"self", "units", unitDefId})
            );

            if (unit_ == null) {
                throw HaxeException.wrap(
                    "Value is null! (at src/evtedor/modules/ResearchModule.hx:107: characters 19-68)"
                );
            }

            object unitDef_ = context.defs._get(
                new Array(new object[]{"units", unitDefId})
            );

            if (unitDef_ == null) {
                throw HaxeException.wrap(
                    "Value is null! (at src/evtedor/modules/ResearchModule.hx:108: characters 22-63)"
                );
            }

            object def_ = ((Array) Runtime.getField(unitDef_, "levels", 609205871, true)).__get(
                (int) Runtime.getField_f(unit_, "level", 1919096196, true)
            );
            object upgrade_ = null;
            if (Reflect.hasField(def_, "upgrade")) {
                upgrade_ = (def_ != null ? (Runtime.getField(def_, "upgrade", 1664201884, true)) : null);
            }
            else {
                throw HaxeException.wrap("Field \"upgrade\" is missing");
            }

            completeUpgrading(Runtime.concat("unit_", unitDefId), unit_, time, upgrade_, true, true,
                              new ResearchModule_speedUpUpgradeUnit_109__Fun(unitDefId, me_));
        }

        /// <summary>
        /// Cancels a pending unit upgrade. The level stays the same and no experience is granted;
        /// half of the cost and the log id go to the callback object, whose constructor here takes
        /// the unit id first and the cost second, unlike the action and mine variants.
        /// </summary>
        public virtual void abortUpgradeUnit(double time, string unitDefId) {
            ResearchModule me_ = this;

            object unit_ = context.storage._get(
                new Array(new object[]{"self", "units", unitDefId})
            );

            if (unit_ == null) {
                throw HaxeException.wrap(
                    "Value is null! (at src/evtedor/modules/ResearchModule.hx:113: characters 19-68)"
                );
            }

            object unitDef_ = context.defs._get(
                new Array(new object[]{"units", unitDefId})
            );

            if (unitDef_ == null) {
                throw HaxeException.wrap(
                    "Value is null! (at src/evtedor/modules/ResearchModule.hx:115: characters 22-63)"
                );
            }

            object def_ = ((Array) Runtime.getField(unitDef_, "levels", 609205871, true)).__get(
                (int) Runtime.getField_f(unit_, "level", 1919096196, true)
            );
            object upgrade_ = null;
            if (Reflect.hasField(def_, "upgrade")) {
                upgrade_ = (def_ != null ? (Runtime.getField(def_, "upgrade", 1664201884, true)) : null);
            }
            else {
                throw HaxeException.wrap("Field \"upgrade\" is missing");
            }

            // Same halving as in abortUpgradeAction; a null upgrade entry passes null to
            // ResourceTools.mul.
            object cost_ = ResourceTools.mul(
                upgrade_ != null ? Runtime.getField(upgrade_, "cost", 1103412813, true) : null
                , 0.5
            );

            string logId = Runtime.concat("unit_", unitDefId);

            completeUpgrading(logId, unit_, time, null, false, false,
                              new ResearchModule_abortUpgradeUnit_119__Fun(unitDefId, cost_,
                                                                          logId, me_));
        }

        /// <summary>
        /// Starts upgrading mine mineDefId. The stored record is at self/mines/&lt;id&gt;, the
        /// definition at defs mapItems/&lt;id&gt;, and a missing record means level 0. Instead of
        /// the module itself, the callback object gets a closure over saveMineUpgrade and the mine
        /// id.
        /// </summary>
        public virtual void startUpgradeMine(double time, string mineDefId, bool instantly, bool spendReal) {
            int level = (int) 0;
            object mine = context.storage._get(
                new Array(new object[]{"self", "mines", mineDefId})
            );

            if (mine != null) {
                if (string.Equals(  Runtime.toString(Runtime.getField(mine, "stateId", 912399436, true)),
                                  "upgrade")) {
                    throw HaxeException.wrap("Мина уже улучшается");
                }

                level = (int) Runtime.getField_f(mine, "level", 1919096196, true);
            }

            object mineDef_ = context.defs._get(
                new Array(new object[]{"mapItems", mineDefId})
            );

            if (mineDef_ == null) {
                throw HaxeException.wrap(
                    "Value is null! (at src/evtedor/modules/ResearchModule.hx:136: characters 22-66)"
                );
            }

            // Example: a mine with two levels at stored level 2 throws.
            if (level >= ((Array) Runtime.getField(mineDef_, "levels", 609205871, true)).length) {
                throw HaxeException.wrap("mine has top level");
            }

            object def_ = ((Array) Runtime.getField(mineDef_, "levels", 609205871, true)).__get(level);
            object upgrade_ = null;
            if (Reflect.hasField(def_, "upgrade")) {
                upgrade_ = (def_ != null ? (Runtime.getField(def_, "upgrade", 1664201884, true)) : null);
            }
            else {
                throw HaxeException.wrap("Field \"upgrade\" is missing");
            }

            // Closure bound to this instance's saveMineUpgrade, found by name and hash, so the
            // callback object can reach it without holding the module.
            Function saveFunc_ = new Closure(this, "saveMineUpgrade", 1317790220);

            string mineDefIdLocal_ = mineDefId;

            startUpgrade(Runtime.concat("mine_", mineDefId), time, upgrade_, level, instantly,
                         spendReal,
                         new ResearchModule_startUpgradeMine_142__Fun(saveFunc_, mineDefIdLocal_));
        }

        /// <summary>
        /// Stores researchItem as the mine's record, then copies its level onto every map item
        /// whose defId equals the mine id, so each placed instance of that mine shows the new
        /// level. The mine record is written before map/items is checked, so it stays written even
        /// when the check throws.
        /// </summary>
        public virtual void saveMineUpgrade(string mineDefId, object researchItem) {
            context.storage._set(new Array(new object[]{"self", "mines"
                    , mineDefId}), researchItem);

            object items_ = context.storage._get(
                new Array(new object[]{"map", "items"})
            );

            if (items_ == null) {
                throw HaxeException.wrap(
                    "Value is null! (at src/evtedor/modules/ResearchModule.hx:148: characters 23-60)"
                );
            }

            int index = 0;
            // All map items are scanned; the map key itself is never compared with the mine id.
            Array keys = haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(items_);
            while (index < keys.length) {
                string mapId = Runtime.toString(keys.__get(index));
                ++index;
                // Matches on defId, so several map items sharing one mine definition are all
                // updated. Example: two items with defId equal to mineDefId both get the new
                // level.
                if (string.Equals(  Runtime.toString(
                                        Runtime.getField(
                                            Reflect.field(items_, mapId), "defId",
                                            1461859584, true
                                        )
                                    ), mineDefId)) {
                    context.storage._set(
                        new Array(new object[]{"map", "items", mapId, "level"}),
                        (object) Runtime.getField_f(researchItem, "level", 1919096196, true)
                    );
                }
            }
        }

        /// <summary>
        /// Completes a timed mine upgrade: success=true, speedUp=false. The mine record and defs
        /// mapItems/&lt;id&gt; must both exist.
        /// </summary>
        public virtual void finishUpgradeMine(double time, string mineDefId) {
            object mine = context.storage._get(
                new Array(new object[]{"self", "mines", mineDefId})
            );

            // The empty branch means only a null record has an effect: it throws.
            if (mine != null) {
            }
            else {
                throw HaxeException.wrap(
                    "Value is null! (at src/evtedor/modules/ResearchModule.hx:157: characters 19-68)"
                );
            }

            object mineDef_ = context.defs._get(
                new Array(new object[]{"mapItems", mineDefId})
            );

            if (mineDef_ == null) {
                throw HaxeException.wrap(
                    "Value is null! (at src/evtedor/modules/ResearchModule.hx:158: characters 22-68)"
                );
            }

            object def_ = ((Array) Runtime.getField(mineDef_, "levels", 609205871, true)).__get(
                (int) Runtime.getField_f(mine, "level", 1919096196, true)
            );
            object upgrade_ = null;
            if (Reflect.hasField(def_, "upgrade")) {
                upgrade_ = (def_ != null ? (Runtime.getField(def_, "upgrade", 1664201884, true)) : null);
            }
            else {
                throw HaxeException.wrap("Field \"upgrade\" is missing");
            }

            // A fresh closure is made here, as in startUpgradeMine, and passed to the callback
            // object with the id.
            Function saveFunc_ = new Closure(this, "saveMineUpgrade", 1317790220);

            string mineDefIdLocal_ = mineDefId;

            completeUpgrading(Runtime.concat("mine_", mineDefId), mine, time, upgrade_, true, false,
                              new ResearchModule_finishUpgradeMine_159__Fun(saveFunc_,
                                                                           mineDefIdLocal_));
        }

        /// <summary>
        /// Speed-up for a mine: speedUp=true, so the end-time check is skipped and the remaining
        /// time is paid in real currency.
        /// </summary>
        public virtual void speedUpUpgradeMine(double time, string mineDefId) {
            object mine = context.storage._get(
                new Array(new object[]{"self", "mines", mineDefId})
            );

            if (mine != null) {
            }
            else {
                throw HaxeException.wrap(
                    "Value is null! (at src/evtedor/modules/ResearchModule.hx:163: characters 19-68)"
                );
            }

            object mineDef_ = context.defs._get(
                new Array(new object[]{"mapItems", mineDefId})
            );

            if (mineDef_ == null) {
                throw HaxeException.wrap(
                    "Value is null! (at src/evtedor/modules/ResearchModule.hx:164: characters 22-68)"
                );
            }

            object def_ = ((Array) Runtime.getField(mineDef_, "levels", 609205871, true)).__get(
                (int) Runtime.getField_f(mine, "level", 1919096196, true)
            );
            object upgrade_ = null;
            if (Reflect.hasField(def_, "upgrade")) {
                upgrade_ = (def_ != null ? (Runtime.getField(def_, "upgrade", 1664201884, true)) : null);
            }
            else {
                throw HaxeException.wrap("Field \"upgrade\" is missing");
            }

            Function saveFunc_ = new Closure(this, "saveMineUpgrade", 1317790220);

            string mineDefIdLocal_ = mineDefId;

            completeUpgrading(Runtime.concat("mine_", mineDefId), mine, time, upgrade_, true, true,
                              new ResearchModule_speedUpUpgradeMine_165__Fun(saveFunc_,
                                                                            mineDefIdLocal_));
        }

        /// <summary>
        /// Cancels a pending mine upgrade with success=false and no upgrade entry; half the cost,
        /// the mine id, the log id and this module go to the callback object.
        /// </summary>
        public virtual void abortUpgradeMine(double time, string mineDefId) {
            ResearchModule me_ = this;

            object mine = context.storage._get(
                new Array(new object[]{"self", "mines", mineDefId})
            );

            if (mine != null) {
            }
            else {
                throw HaxeException.wrap(
                    "Value is null! (at src/evtedor/modules/ResearchModule.hx:169: characters 19-68)"
                );
            }

            object mineDef_ = context.defs._get(
                new Array(new object[]{"mapItems", mineDefId})
            );

            if (mineDef_ == null) {
                throw HaxeException.wrap(
                    "Value is null! (at src/evtedor/modules/ResearchModule.hx:171: characters 22-68)"
                );
            }

            object def_ = ((Array) Runtime.getField(mineDef_, "levels", 609205871, true)).__get(
                (int) Runtime.getField_f(mine, "level", 1919096196, true)
            );
            object upgrade_ = null;
            if (Reflect.hasField(def_, "upgrade")) {
                upgrade_ = (def_ != null ? (Runtime.getField(def_, "upgrade", 1664201884, true)) : null);
            }
            else {
                throw HaxeException.wrap("Field \"upgrade\" is missing");
            }

            object cost_ = ResourceTools.mul(
                upgrade_ != null ? Runtime.getField(upgrade_, "cost", 1103412813, true) : null
                , 0.5
            );

            string logId = Runtime.concat("mine_", mineDefId);

            completeUpgrading(logId, mine, time, null, false, false,
                              new ResearchModule_abortUpgradeMine_175__Fun(cost_, mineDefId,
                                                                          logId, me_));
        }

        /// <summary>
        /// Throws when any field of items has stateId "upgrade". startUpgrade calls it on the
        /// units, actions and mines collections in turn, so a pending timed upgrade in any of them
        /// blocks a new one. An empty collection passes.
        /// </summary>
        public virtual void checkSimultaneouslyUpgrade(object items) {
            int index = 0;
            Array fields = Reflect.fields(items);
            while (index < fields.length) {
                string fieldStr_ = Runtime.toString(fields.__get(index));
                ++index;
                if (string.Equals(  Runtime.toString
                                    (
                                        Runtime.getField(
                                            Reflect.field(items, fieldStr_),
                                            "stateId", 912399436, true
                                        )
                                    ),
                                  "upgrade")) {
                    throw HaxeException.wrap(
                        "Одновременно может улучшаться только один юнит, способность или мина"
                    );
                }
            }
        }

        /// <summary>
        /// Shared start path. Restrictions named in the upgrade entry are enforced first. With
        /// instantly, the real currency pays for both cost and duration, experience is granted and
        /// callback gets an idle record at level+1; the academy is not touched. Otherwise the
        /// one-at-a-time rule is checked, the cost is spent, and callback gets an "upgrade" record
        /// at the same level while the academy starts a timer.
        /// </summary>
        public virtual void startUpgrade(string id, double time, object upgrade, int level, bool instantly, bool spendReal, Function callback) {
            // Only checked when the upgrade entry has a restriction key.
            if (Reflect.hasField(upgrade, "restriction")) {
                context.modules.restrictions.ensureRestrictionsMet(
                        upgrade != null ? Runtime.getField(upgrade, "restriction", 996864012, true) :
                            null
                    );
            }

            if (instantly) {
                // The upgrade's resource cost converted into an amount of the real currency.
                int resourcesCost_ = context.modules.resourceExchange.getResourcesCost
                        (
                        upgrade != null ? Runtime.getField(upgrade, "cost", 1103412813, true) : null
                            );

                // Both arguments are the full duration; completeUpgrading passes the remaining
                // time first and the full duration second, so an instant upgrade pays for all of
                // its time.
                int timeCost_ = context.modules.resourceExchange.exchangeTime
                        (
                        (int) Runtime.getField_f(upgrade, "duration", 344854356, true),

                        (int) Runtime.getField_f(upgrade, "duration", 344854356, true)
                        );

                // Example: a cost worth 20 and time worth 5 charges 25 of the real currency in one
                // spend.
                context.modules.player.spendResources(
                        haxe.root._DynamicObject.DynamicObject_Impl_.make("real",
                                                               (object) (resourcesCost_ + timeCost_))
                        , ResourceChangeReason.ResearchInstant(id), null
                    );

                context.modules.player.addExp((int) Runtime.getField_f(upgrade, "exp", 5049501, true),
                                              ResourceChangeReason.ResearchComplete(id));

                // Example: starting from level 2 gives the callback an idle record at level 3 at
                // once.
                callback.__hx_invoke1_o(0.0,
                                        new DynamicObject(new int[]
                                                          {
                                                              912399436
                                                          }, new object[]{"idle"}, new int[]{
                                                              1919096196
                                                          }, new double[]{(double) (level + 1)}));

                // Signals completion on the instant path, as completeUpgrading does for timed
                // ones.
                context.commandEvents.events.push(Event.ResearchComplete);
            }
            else {
                // Each collection that exists is checked; a collection missing from storage is
                // skipped.
                object units_ = context.storage._get(
                    new Array(new object[]{"self", "units"})
                );

                if (units_ != null) {
                    checkSimultaneouslyUpgrade(units_);
                }

                object actions_ = context.storage._get(
                    new Array(new object[]{"self", "actions"})
                );

                if (actions_ != null) {
                    checkSimultaneouslyUpgrade(actions_);
                }

                object mines_ = context.storage._get(
                    new Array(new object[]{"self", "mines"})
                );

                if (mines_ != null) {
                    checkSimultaneouslyUpgrade(mines_);
                }

                // Charges the upgrade cost, tagged ResearchStart with the id.
                context.modules.player.spendResources(
                    upgrade != null ? Runtime.getField(upgrade, "cost", 1103412813, true) : null,
                    ResourceChangeReason.ResearchStart(id),
                    true
                );

                // The academy map item holds the timer for a timed upgrade; without it the upgrade
                // cannot start.
                object academy_ = context.modules.map.getAcademy();
                if (academy_ == null) {
                    throw HaxeException.wrap(
                        "Чтобы улучшать юниты или способности, нужна академия"
                    );
                }

                // The item keeps its current level and is marked "upgrade"; the level is raised
                // only later by completeUpgrading.
                callback.__hx_invoke1_o(0.0,
                                        new DynamicObject(new int[]
                                                          {
                                                              912399436
                                                          },
                                                          new object[]{"upgrade"}, new int[]{
                                                              1919096196
                                                          }, new double[]{(double) (level)}));

                object state_ = null;
                // Duration is truncated to int before adding. Example: time 1000 and duration 300
                // give endTime_ 1300.
                double endTime_ = time + (int) Runtime.getField_f(upgrade, "duration", 344854356, true);

                // Academy state "researching" with the start time and endTime_; completeUpgrading
                // reads this endTime.
                state_ = new DynamicObject(new int[]{912399436}, new object[]
                                           {
                                               "researching"
                                           }, new int[]{99632527, 790726024}, new double[]{time, endTime_});

                context.mapStorage.setMapItemState(academy_, state_);
            }
        }

        /// <summary>
        /// Shared end path for finish, speed-up and abort. item must be in stateId "upgrade". A
        /// finish (success without speedUp) needs the academy endTime to have passed; speedUp
        /// charges real currency for the time left; success adds one level and grants experience.
        /// In all cases callback gets an idle record and the academy is reset to idle, so the
        /// academy must still hold the state startUpgrade wrote.
        /// </summary>
        public virtual void completeUpgrading(string id, object item, double time, object upgrade, bool success, bool speedUp, Function callback) {
            if (!string.Equals(  Runtime.toString(Runtime.getField(item, "stateId", 912399436,
                                                              true)), "upgrade")) {
                throw HaxeException.wrap("Неверное состояние юнита для ускорения улучшения");
            }

            object academy_ = context.modules.map.getAcademy();
            // Example: endTime 1300 with time 1250 throws; time 1300 or later passes. Speed-up and
            // abort skip this check.
            if (success && !speedUp && Runtime.getField_f(Runtime.getField(academy_, "state", 67859985,
                                                                           true), "endTime",
                                                          790726024, true) > time) {
                throw HaxeException.wrap("Время окончания улучшения еще не пришло");
            }

            if (speedUp) {
                // Remaining time, endTime minus time truncated to int, plus the full duration.
                // Example: endTime 1300, time 1100 gives 200 remaining.
                int timeCost_ = context.modules.resourceExchange.exchangeTime(
                    (int) (Runtime.getField_f(Runtime.getField(academy_, "state", 67859985,
                                                                          true), "endTime",
                                             790726024, true) - time),
                    (int) Runtime.getField_f(upgrade, "duration", 344854356, true)
                );

                context.modules.player.spendResources(
                        haxe.root._DynamicObject.DynamicObject_Impl_.make("real", (object) timeCost_)
                        , ResourceChangeReason.ResearchSpeedup(id), null
                    );
            }

            // Abort passes success=false, so the level stays. Example: level 2 gives 2 on abort
            // and 3 on finish or speed-up.
            int newLevel_ = (int) Runtime.getField_f(item, "level", 1919096196, true) + (success ? 1 : 0);

            // upgrade is read only here and in the speed-up branch, which is why abort may pass
            // null.
            if (success) {
                context.modules.player.addExp(
                    (int) Runtime.getField_f(upgrade, "exp", 5049501, true),
                    ResourceChangeReason.ResearchComplete(id)
                );
            }

            callback.__hx_invoke1_o(0.0,
                                    new DynamicObject(new int[]
                                                      {
                                                          912399436
                                                      }, new object[]{"idle"}, new int[]{
                                                          1919096196
                                                      }, new double[]{(double) newLevel_}));

            // Resets the academy to idle with the current time and a zero end time.
            context.mapStorage.setMapItemState(
                academy_, new DynamicObject(new int[]{912399436}, new object[]
                                            {
                                                "idle"
                                            }, new int[]{99632527, 790726024}, new double[]{time, (double) 0})
            );

            // Pushed on every path through this method, abort included.
            context.commandEvents.events.push(Event.ResearchComplete);
        }

        /// <summary>
        /// Only the context field is handled here by hash; every other hash goes to the base class.
        /// </summary>
        public override object __hx_setField(string field, int hash, object value, bool handleProperties) {
            switch (hash) {
                case 427267567: {
                    this.context = ((Context) (value) );
                    return value;
                }

                default: {
                    return base.__hx_setField(field, hash, value, handleProperties);
                }
            }
        }

        /// <summary>
        /// Returns context or a Closure bound to this instance for each method, selected by the
        /// hash of its name; unknown hashes fall through to the base class.
        /// </summary>
        public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
            switch (hash) {
                case 427267567: {
                    return this.context;
                }

                case 1423808602: {
                    return new Closure(this, "startUpgrade", 1423808602);
                }

                case 464824204: {
                    return new Closure(this, "checkSimultaneouslyUpgrade", 464824204);
                }

                case 523614079: {
                    return new Closure(this, "abortUpgradeMine", 523614079);
                }

                case 576688060: {
                    return new Closure(this, "finishUpgradeMine", 576688060);
                }

                case 612578160: {
                    return new Closure(this, "abortUpgradeUnit", 612578160);
                }

                case 665652141: {
                    return new Closure(this, "finishUpgradeUnit", 665652141);
                }

                case 780684749: {
                    return new Closure(this, "test_test_test_UnlockAllActions", 780684749);
                }

                case 962329824: {
                    return new Closure(this, "completeUpgrading", 962329824);
                }

                case 1027270317: {
                    return new Closure(this, "speedUpUpgradeMine", 1027270317);
                }

                case 1116234398: {
                    return new Closure(this, "speedUpUpgradeUnit", 1116234398);
                }

                case 8783792: {
                    return new Closure(this, "startUpgradeAction", 8783792);
                }

                case 10270954: {
                    return new Closure(this, "getUnitLevel", 10270954);
                }

                case 1291566490: {
                    return new Closure(this, "unlockAction", 1291566490);
                }

                case 1317790220: {
                    return new Closure(this, "saveMineUpgrade", 1317790220);
                }

                case 1694283682: {
                    return new Closure(this, "abortUpgradeAction", 1694283682);
                }

                case 1752881439: {
                    return new Closure(this, "finishUpgradeAction", 1752881439);
                }

                case 1913556560: {
                    return new Closure(this, "speedUpUpgradeAction", 1913556560);
                }

                case 1959741453: {
                    return new Closure(this, "startUpgradeMine", 1959741453);
                }

                case 2048705534: {
                    return new Closure(this, "startUpgradeUnit", 2048705534);
                }

                default: {
                    return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
                }
            }
        }

        public override object __hx_invokeField(string field, int hash, Array dynargs) {
            switch (hash) {
                case 523614079: {
                    this.abortUpgradeMine(Runtime.toDouble(dynargs.__get(0)), Runtime.toString(dynargs.__get(1)));

                    break;
                }

                case 576688060: {
                    this.finishUpgradeMine(Runtime.toDouble(dynargs.__get(0)), Runtime.toString(dynargs.__get(1)));

                    break;
                }

                case 612578160: {
                    this.abortUpgradeUnit(Runtime.toDouble(dynargs.__get(0)), Runtime.toString(dynargs.__get(1)));

                    break;
                }

                case 665652141: {
                    this.finishUpgradeUnit(Runtime.toDouble(dynargs.__get(0)), Runtime.toString(dynargs.__get(1)));

                    break;
                }

                case 780684749: {
                    this.test_test_test_UnlockAllActions();
                    break;
                }

                case 962329824: {
                    this.completeUpgrading(Runtime.toString(dynargs.__get(0)), dynargs.__get(1), Runtime.toDouble(dynargs.__get(2))
                                           , dynargs.__get(3), Runtime.toBool(dynargs.__get(4)),
                                           Runtime.toBool(dynargs.__get(5)),
                                           ((Function) (dynargs.__get(6)) ));

                    break;
                }

                case 1027270317: {
                    this.speedUpUpgradeMine(Runtime.toDouble(dynargs.__get(0)), Runtime.toString(dynargs.__get(1)));
                    break;
                }

                case 1116234398: {
                    this.speedUpUpgradeUnit(Runtime.toDouble(dynargs.__get(0)), Runtime.toString(dynargs.__get(1))
                    );

                    break;
                }

                case 1291566490: {
                    this.unlockAction(Runtime.toString(dynargs.__get(0)));
                    break;
                }

                case 1317790220: {
                    this.saveMineUpgrade(Runtime.toString(dynargs.__get(0)), dynargs.__get(1));
                    break;
                }

                case 1423808602: {
                    this.startUpgrade(Runtime.toString(dynargs.__get(0)), Runtime.toDouble(dynargs.__get(1)),
                                      dynargs.__get(2), Runtime.toInt(dynargs.__get(3)),
                                      Runtime.toBool(dynargs.__get(4)), Runtime.toBool(dynargs.__get(5)),
                                      ((Function) (dynargs.__get(6)) ));

                    break;
                }

                case 464824204: {
                    this.checkSimultaneouslyUpgrade(dynargs.__get(0));
                    break;
                }

                case 1694283682: {
                    this.abortUpgradeAction(Runtime.toDouble(dynargs.__get(0)), Runtime.toString(dynargs.__get(1)));

                    break;
                }

                case 1752881439: {
                    this.finishUpgradeAction(Runtime.toDouble(dynargs.__get(0)),
                                             Runtime.toString(dynargs.__get(1)));

                    break;
                }

                case 1913556560: {
                    this.speedUpUpgradeAction(Runtime.toDouble(dynargs.__get(0)), Runtime.toString(dynargs.__get(1))
                    );

                    break;
                }

                case 1959741453: {
                    this.startUpgradeMine(Runtime.toDouble(dynargs.__get(0)), Runtime.toString(dynargs.__get(1)),
                                          Runtime.toBool(dynargs.__get(2)), Runtime.toBool(dynargs.__get(3)));

                    break;
                }

                case 2048705534: {
                    this.startUpgradeUnit(Runtime.toDouble(dynargs.__get(0)), Runtime.toString(dynargs.__get(1)),
                                          Runtime.toBool(dynargs.__get(2)), Runtime.toBool(dynargs.__get(3)));

                    break;
                }

                case 8783792: {
                    this.startUpgradeAction(Runtime.toDouble(dynargs.__get(0)),
                                            Runtime.toString(dynargs.__get(1)),
                                            Runtime.toBool(dynargs.__get(2)), Runtime.toBool(dynargs.__get(3)));

                    break;
                }

                case 10270954: {
                    // getUnitLevel is the only method here that returns a value, so it returns
                    // instead of breaking.
                    return this.getUnitLevel(Runtime.toString(dynargs.__get(0)));
                }

                default: {
                    return base.__hx_invokeField(field, hash, dynargs);
                }
            }

            // Result of every void method called through this dispatcher.
            return null;
        }

        /// <summary>
        /// Adds context to the reflected field list before the base class adds its own.
        /// </summary>
        public override void __hx_getFields(Array baseArr) {
            baseArr.push("context");
            base.__hx_getFields(baseArr);
        }
    }
}

/*
 * Routes named player commands to game modules and applies shared follow-up work after each one. A
 * caller assigns commandTime and then calls execute with a command name and an array of positional
 * arguments. The tutorial module may claim the command first; otherwise _execute matches the name
 * in a switch, converts each argument out of the untyped array and calls the method of the same
 * name. Most methods pass commandTime on to a module of the shared Context, while a few read and
 * write the storage tree directly by key paths such as self/player or map/items. After every
 * command, daily quests and achievements are processed again and the per-command event list is
 * cleared.
 */
namespace evtedor {
	/// <summary>
	/// Holds one Context and one commandTime value. Every command reads the clock from commandTime
	/// instead of asking for the current time, so all writes made by one command carry the same
	/// timestamp.
	/// </summary>
	public class Commands : global::elravan.core.ICommands {
		/// <summary>
		/// Only keeps the Context. commandTime keeps the double default of 0 until a caller assigns
		/// it, so a command run before that works as if at time zero.
		/// </summary>
		public Commands(global::evtedor.Context context) {
			unchecked {
			#line 7 "src/evtedor/Commands.hx"
			this.context = context;
			}
			#line default
		}
		
		
		/// <summary>
		/// Single entry point for running a command by name. The result is whatever the chosen
		/// handler returned, or null for commands that return nothing. There is no try/finally, so
		/// a command that throws also skips the quest and achievement passes and the event reset
		/// below.
		/// </summary>
		public virtual object execute(string name, global::haxe.root.Array args) {
			unchecked {
			#line 1889 "src/evtedor/Commands.hx"
			// The tutorial module is asked first with the same name and arguments. When it claims
			// the action, its ExecuteAction result is used and _execute is not called at all, so a
			// claimed name never reaches the regular switch even if a case exists for it.
			object result = this.context.modules.tutorial.IsTutorialAction(name, args) ? this.context.modules.tutorial.ExecuteAction(this.commandTime, name, args) : this._execute(name, args);
			#line 1890 "src/evtedor/Commands.hx"
			// Runs after the command so that quest progress is checked against state the command
			// has just changed. It runs for tutorial actions and regular commands alike.
			this.context.modules.dailyQuests.processQuests(this.commandTime);
			#line 1891 "src/evtedor/Commands.hx"
			// Achievements are processed after quests and with the same commandTime, so both
			// passes see the same clock.
			this.context.modules.achievements.processAchievements(this.commandTime);
			#line 1892 "src/evtedor/Commands.hx"
			// Replaces the event list with a fresh empty array, so the next command starts with no
			// events. Any events raised during this command are still present while quests and
			// achievements are processed above, and they are dropped only here.
			this.context.commandEvents.events = new global::haxe.root.Array(new object[]{});
			#line 1893 "src/evtedor/Commands.hx"
			return result;
			}
			#line default
		}
		
		
		/// <summary>
		/// Runs the setup work for a new session, in a fixed order. Stored service results are
		/// applied first, then expired clan join cooldowns are cleared, then the context is set up
		/// with the time zone offset, then a pending battle result is applied, and the tutorial is
		/// told last. A missing services map skips only the first step.
		/// </summary>
		public virtual void sessionStart(int tzOffset) {
			unchecked {
			#line 16 "src/evtedor/Commands.hx"
			global::evtedor.Commands _gthis = this;
			#line 17 "src/evtedor/Commands.hx"
			// Services are kept as a map under self/services keyed by service id. A null map means
			// there is nothing to apply.
			object services = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "services"}));
			#line 18 "src/evtedor/Commands.hx"
			if (services != null) {
				#line 20 "src/evtedor/Commands.hx"
				int _g = 0;
				#line 20 "src/evtedor/Commands.hx"
				// The whole id list is sorted before the loop starts. getSortedServiceIds throws
				// on the first id that does not match its pattern, so one bad id stops the session
				// start before any service result has been used.
				global::haxe.root.Array _g1 = _gthis.getSortedServiceIds(services);
				#line 20 "src/evtedor/Commands.hx"
				while (_g < _g1.length) {
					#line 20 "src/evtedor/Commands.hx"
					string serviceId = global::haxe.lang.Runtime.toString(_g1.__get(_g));
					#line 20 "src/evtedor/Commands.hx"
					_g++;
					#line 22 "src/evtedor/Commands.hx"
					// Each service result is used in sorted order with the session's commandTime.
					// This is the same call that useServiceResult makes for a single id.
					_gthis.context.services.useResult(serviceId, _gthis.commandTime);
				}
			}
			#line 28 "src/evtedor/Commands.hx"
			// Runs before initializeSession, so cooldowns already expired at commandTime are gone
			// before the session is set up.
			this.context.modules.clan.clearExpiredClanJoinCooldowns(this.commandTime);
			#line 30 "src/evtedor/Commands.hx"
			// tzOffset is passed through unchanged together with commandTime. This is its only use
			// in this class.
			this.context.initializeSession(this.commandTime, tzOffset);
			#line 32 "src/evtedor/Commands.hx"
			// A stored battle result is applied at most once: applyLastBattleResult deletes the
			// entry when it is done, so the next session start finds null here.
			object lastBattleResult = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "lastBattleResult"}));
			#line 33 "src/evtedor/Commands.hx"
			if (lastBattleResult != null) {
				#line 35 "src/evtedor/Commands.hx"
				this.applyLastBattleResult(lastBattleResult);
			}
			#line 38 "src/evtedor/Commands.hx"
			// Called last, after services, cooldowns, session setup and battle damage have all
			// been applied.
			this.context.modules.tutorial.SessionStart();
			}
			#line default
		}
		
		
		/// <summary>
		/// Returns the keys of the services map ordered by the number at the end of each key. Every
		/// key is stored in a new object under a zero-padded form of that number, and the original
		/// ids are then read back in the key order returned by orderedKeys. Two ids that end in the
		/// same number get the same padded key, so the later one replaces the earlier one and only
		/// one of them is returned.
		/// </summary>
		public virtual global::haxe.root.Array getSortedServiceIds(object services) {
			unchecked {
			#line 41 "src/evtedor/Commands.hx"
			// An id must end in one or more digits. Those digits may be preceded by one optional
			// prefix made of word characters, an underscore, zero or more digits and another
			// underscore. "12" and "build_3_1700" both match; "build_1700x" does not. Group 2
			// captures the trailing number.
			global::haxe.root.EReg idPartsRegexp = new global::haxe.root.EReg("^(\\w+_\\d*_)?(\\d+)$", "");
			#line 42 "src/evtedor/Commands.hx"
			// Empty dynamic object that maps padded numbers to original ids. Its field names
			// decide the final order.
			object idTimeMap = new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{});
			#line 44 "src/evtedor/Commands.hx"
			{
				#line 44 "src/evtedor/Commands.hx"
				int _g = 0;
				#line 44 "src/evtedor/Commands.hx"
				global::haxe.root.Array _g1 = global::haxe.root.Reflect.fields(services);
				#line 44 "src/evtedor/Commands.hx"
				while (_g < _g1.length) {
					#line 44 "src/evtedor/Commands.hx"
					string serviceId = global::haxe.lang.Runtime.toString(_g1.__get(_g));
					#line 44 "src/evtedor/Commands.hx"
					_g++;
					#line 45 "src/evtedor/Commands.hx"
					// The whole key is tested. Any service id with a different shape aborts the
					// sort with an error that includes the offending id.
					if (!idPartsRegexp.match(serviceId)) {
						#line 47 "src/evtedor/Commands.hx"
						throw global::haxe.lang.HaxeException.wrap(global::haxe.lang.Runtime.concat("Invalid service id ", serviceId));
					}
					#line 50 "src/evtedor/Commands.hx"
					// Left-pads the trailing number with zeros to 19 characters so that text order
					// matches numeric order. For example "build_3_1700" gives sixteen zeros
					// followed by 1700, and "42" gives seventeen zeros followed by 42. Compared as
					// text, the 42 key then sorts before the 1700 key, just as the numbers do.
					global::haxe.root.Reflect.setField(idTimeMap, global::haxe.root.StringTools.lpad(idPartsRegexp.matched(2), "0", 19), serviceId);
				}
			}
			#line 52 "src/evtedor/Commands.hx"
			global::haxe.root.Array result = new global::haxe.root.Array(new object[]{});
			#line 53 "src/evtedor/Commands.hx"
			{
				#line 53 "src/evtedor/Commands.hx"
				int _g = 0;
				#line 53 "src/evtedor/Commands.hx"
				// The sequence of ids comes from the key order of idTimeMap. The zero padding
				// above is what makes that order follow the numbers.
				global::haxe.root.Array _g1 = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(idTimeMap);
				#line 53 "src/evtedor/Commands.hx"
				while (_g < _g1.length) {
					#line 53 "src/evtedor/Commands.hx"
					string fieldName = global::haxe.lang.Runtime.toString(_g1.__get(_g));
					#line 53 "src/evtedor/Commands.hx"
					_g++;
					#line 54 "src/evtedor/Commands.hx"
					// Pushes the original service id, not the padded key, so callers get back ids
					// they can pass straight to useResult.
					result.push(global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.field(idTimeMap, fieldName)));
				}
			}
			#line 56 "src/evtedor/Commands.hx"
			return result;
			}
			#line default
		}
		
		
		/// <summary>
		/// Overwrites self/player/region with the given string and checks nothing else.
		/// </summary>
		public virtual void setRegion(string region) {
			unchecked {
			#line 59 "src/evtedor/Commands.hx"
			this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "player", "region"}), region);
			}
			#line default
		}
		
		
		/// <summary>
		/// Forwards to the player module unchanged. spendReal is passed as given, and no
		/// commandTime is involved.
		/// </summary>
		public virtual void setFlag(string flagDefId, bool spendReal) {
			unchecked {
			#line 62 "src/evtedor/Commands.hx"
			this.context.modules.player.setFlag(flagDefId, spendReal);
			}
			#line default
		}
		
		
		/// <summary>
		/// Runs after a mine is captured on the current map. Every map item that is not listed
		/// among the mine upgrade's new items gets a damage state at zero remaining health. The
		/// mine upgrade record for the cell is then deleted, so running the command twice fails on
		/// the second run at the null check for mineUpgrades.
		/// </summary>
		public virtual void applyMineCapture() {
			unchecked {
			#line 65 "src/evtedor/Commands.hx"
			// The current map's cell id is read from map/cellId. The following checks throw a
			// null-value error if this or the data it leads to is missing.
			string cellId = global::haxe.lang.Runtime.toString(this.context.storage._get(new global::haxe.root.Array(new object[]{"map", "cellId"})));
			#line 68 "src/evtedor/Commands.hx"
			if (!string.Equals(cellId, null)) {
				#line 71 "src/evtedor/Commands.hx"
			}
			else {
				#line 71 "src/evtedor/Commands.hx"
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/Commands.hx:84: characters 21-59)");
			}
			#line 72 "src/evtedor/Commands.hx"
			// The mine upgrade record for this cell. Its newItems field holds the ids of items
			// that are excluded from damage.
			object mineUpgrades = ((object) (this.context.storage._get(new global::haxe.root.Array(new object[]{"map", "mineUpgrades", cellId}))) );
			#line 75 "src/evtedor/Commands.hx"
			if (mineUpgrades != null) {
				#line 78 "src/evtedor/Commands.hx"
			}
			else {
				#line 78 "src/evtedor/Commands.hx"
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/Commands.hx:85: characters 23-75)");
			}
			#line 81 "src/evtedor/Commands.hx"
			// All map items, keyed by item id as strings.
			object items = ((object) (this.context.storage._get(new global::haxe.root.Array(new object[]{"map", "items"}))) );
			#line 84 "src/evtedor/Commands.hx"
			if (items != null) {
				#line 87 "src/evtedor/Commands.hx"
			}
			else {
				#line 87 "src/evtedor/Commands.hx"
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/Commands.hx:87: characters 23-60)");
			}
			#line 89 "src/evtedor/Commands.hx"
			{
				#line 89 "src/evtedor/Commands.hx"
				int _g = 0;
				#line 89 "src/evtedor/Commands.hx"
				global::haxe.root.Array _g1 = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(items);
				#line 89 "src/evtedor/Commands.hx"
				while (_g < _g1.length) {
					#line 89 "src/evtedor/Commands.hx"
					string itemId = global::haxe.lang.Runtime.toString(_g1.__get(_g));
					#line 89 "src/evtedor/Commands.hx"
					_g++;
					#line 90 "src/evtedor/Commands.hx"
					// Items whose id is a field of newItems are skipped. Every other item,
					// whatever its type, is handed to applyBuildingDamage, which itself skips
					// items whose level defines zero health.
					if (!global::haxe.root.Reflect.hasField(global::haxe.lang.Runtime.getField(mineUpgrades, "newItems", 1700196224, true), itemId)) {
						#line 92 "src/evtedor/Commands.hx"
						// Passing 0 as remaining health makes applyBuildingDamage use the full
						// restoreDuration of the item's level as the delay, so each damaged item
						// takes the longest possible time to restore.
						this.applyBuildingDamage(global::haxe.root.Reflect.field(items, itemId), 0);
					}
				}
			}
			#line 97 "src/evtedor/Commands.hx"
			// Removing the record afterwards keeps a capture from being applied again from the
			// same data.
			this.context.storage._delete(new global::haxe.root.Array(new object[]{"map", "mineUpgrades", cellId}));
			}
			#line default
		}
		
		
		/// <summary>
		/// Applies a stored battle outcome to the base and then removes it. result.damage is a map
		/// from item id to a number. Items no longer present on the map are skipped. Whatever
		/// happens with the entries, the stored result is deleted at the end.
		/// </summary>
		public virtual void applyLastBattleResult(object result) {
			unchecked {
			#line 100 "src/evtedor/Commands.hx"
			global::evtedor.Commands _gthis = this;
			#line 101 "src/evtedor/Commands.hx"
			{
				#line 101 "src/evtedor/Commands.hx"
				int _g = 0;
				#line 101 "src/evtedor/Commands.hx"
				// Loops over the ids in the damage map. The damage field is read again from result
				// for each check and call below instead of being cached in a variable.
				global::haxe.root.Array _g1 = global::haxe.root.Reflect.fields(global::haxe.lang.Runtime.getField(result, "damage", 501518447, true));
				#line 101 "src/evtedor/Commands.hx"
				while (_g < _g1.length) {
					#line 101 "src/evtedor/Commands.hx"
					string itemId = global::haxe.lang.Runtime.toString(_g1.__get(_g));
					#line 101 "src/evtedor/Commands.hx"
					_g++;
					#line 102 "src/evtedor/Commands.hx"
					// The item is looked up in the current map storage. An id that no longer
					// exists there, for example a sold item, yields null and is skipped by the
					// check below.
					object item = ((object) (_gthis.context.storage._get(new global::haxe.root.Array(new object[]{"map", "items", itemId}))) );
					#line 103 "src/evtedor/Commands.hx"
					// Both parts must hold: the item exists and its entry in the damage map
					// converts to the integer 0. The same value, 0, is then passed as remaining
					// health.
					if ((((object) (item) ) != null) && (global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(global::haxe.lang.Runtime.getField(result, "damage", 501518447, true), itemId)) == 0)) {
						#line 104 "src/evtedor/Commands.hx"
						_gthis.applyBuildingDamage(item, global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(global::haxe.lang.Runtime.getField(result, "damage", 501518447, true), itemId)));
					}
				}
			}
			#line 109 "src/evtedor/Commands.hx"
			// Deleted after the loop, so a battle result is applied once even if sessionStart runs
			// again.
			this.context.storage._delete(new global::haxe.root.Array(new object[]{"self", "lastBattleResult"}));
			}
			#line default
		}
		
		
		/// <summary>
		/// Writes a damageState record for one map item, worked out from how much health remains.
		/// remainingHealth is read on a scale where 10000 maps to 1.0. Items whose current level
		/// defines zero health are left untouched, and an item whose definition is missing throws a
		/// null-value error.
		/// </summary>
		public virtual void applyBuildingDamage(object item, int remainingHealth) {
			unchecked {
			#line 112 "src/evtedor/Commands.hx"
			// The item definition is found under mapItems by the item's defId field. Its levels
			// array is indexed by the item's level field in the steps below.
			object itemDef = ((object) (this.context.defs._get(new global::haxe.root.Array(new object[]{"mapItems", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(item, "defId", 1461859584, true))}))) );
			#line 115 "src/evtedor/Commands.hx"
			if (itemDef != null) {
				#line 118 "src/evtedor/Commands.hx"
			}
			else {
				#line 118 "src/evtedor/Commands.hx"
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/Commands.hx:107: characters 18-63)");
			}
			#line 120 "src/evtedor/Commands.hx"
			// A level with health 0 has nothing to damage, so the method returns before writing
			// any state.
			if (((int) (global::haxe.lang.Runtime.getField_f(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(itemDef, "levels", 609205871, true)) ).__get((int) (global::haxe.lang.Runtime.getField_f(item, "level", 1919096196, true))), "health", 2097555612, true)) ) == 0) {
				#line 122 "src/evtedor/Commands.hx"
				return;
			}
			#line 124 "src/evtedor/Commands.hx"
			// Converts remainingHealth to a fraction rounded to two decimals. Example: 2500
			// becomes 0.25, then 25, then 25.5 after adding 0.5, floors to 25, and divides back to
			// 0.25. A value of 0 gives 0.0 and 10000 gives 1.0.
			double hp = (((double) (global::System.Math.Floor(((double) (remainingHealth) ) / 10000.0 * 100.0 + 0.5)) ) / 100.0);
			#line 125 "src/evtedor/Commands.hx"
			// The delay is the part of the level's restoreDuration that matches the missing
			// health. With restoreDuration 3600 and hp 0.25, the delay is 3600 × 0.75 = 2700. With
			// hp 0 it is the full 3600, and with hp 1.0 it is 0.
			double damageDelay = ((int) (global::haxe.lang.Runtime.getField_f(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(itemDef, "levels", 609205871, true)) ).__get((int) (global::haxe.lang.Runtime.getField_f(item, "level", 1919096196, true))), "restoreDuration", 1874669762, true)) * (1.0 - hp));
			#line 127 "src/evtedor/Commands.hx"
			// The storage key is built from the item's own itemId field, not from the key under
			// which the caller found it. The record holds three numbers: commandTime, commandTime
			// plus the delay, and the raw remainingHealth. clearMapItemDamage later reads an
			// endTime field from this record. Any earlier damageState of the item is overwritten.
			this.context.storage._set(new global::haxe.root.Array(new object[]{"map", "items", global::haxe.root.Std.@string(((int) (global::haxe.lang.Runtime.getField_f(item, "itemId", 151629774, true)) )), "damageState"}), new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{99632527, 790726024, 1787203203}, new double[]{this.commandTime, this.commandTime + damageDelay, remainingHealth}));
			}
			#line default
		}
		
		
		/// <summary>
		/// The name is always written. isNameDefined is set to true only for a non-temporary name,
		/// and nothing here ever sets it back to false. So once a real name has been chosen, later
		/// temporary names keep the flag true.
		/// </summary>
		public virtual void setPlayerName(string name, bool isTemp) {
			unchecked {
			#line 130 "src/evtedor/Commands.hx"
			this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "player", "name"}), name);
			#line 131 "src/evtedor/Commands.hx"
			if (!isTemp) {
				#line 133 "src/evtedor/Commands.hx"
				this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "player", "isNameDefined"}), true);
			}
			}
			#line default
		}
		
		
		/// <summary>
		/// Stores both values side by side under self, with no checks. A null argument is passed to
		/// storage as it is.
		/// </summary>
		public virtual void setTrackingId(string id, string source) {
			unchecked {
			#line 136 "src/evtedor/Commands.hx"
			this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "appsFlyerCampaign"}), id);
			#line 137 "src/evtedor/Commands.hx"
			this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "appsFlyerSource"}), source);
			}
			#line default
		}
		
		
		public virtual void skipTutorStage() {
			unchecked {
			}
			#line default
		}
		
		
		/// <summary>
		/// Removes an item's damage state once its restore time has been reached. It throws a
		/// null-value error when the item has no damage state, and throws again when called too
		/// early.
		/// </summary>
		public virtual void clearMapItemDamage(int itemId) {
			unchecked {
			#line 143 "src/evtedor/Commands.hx"
			object state = ((object) (this.context.storage._get(new global::haxe.root.Array(new object[]{"map", "items", global::haxe.root.Std.@string(itemId), "damageState"}))) );
			#line 144 "src/evtedor/Commands.hx"
			if (state != null) {
				#line 146 "src/evtedor/Commands.hx"
			}
			else {
				#line 146 "src/evtedor/Commands.hx"
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/Commands.hx:143: characters 26-83)");
			}
			#line 147 "src/evtedor/Commands.hx"
			double _g = this.commandTime;
			#line 147 "src/evtedor/Commands.hx"
			// Throws only while commandTime is strictly before endTime. With an endTime of 5000, a
			// call at 4999 throws and a call at 5000 goes on to delete the state.
			if (global::haxe.lang.Runtime.compare(((object) (_g) ), ((object) (global::haxe.lang.Runtime.getField_f(state, "endTime", 790726024, true)) )) < 0) {
				#line 148 "src/evtedor/Commands.hx"
				throw global::haxe.lang.HaxeException.wrap("попытка удалить состояние повреждения здания раньше времени!");
			}
			#line 150 "src/evtedor/Commands.hx"
			this.context.storage._delete(new global::haxe.root.Array(new object[]{"map", "items", global::haxe.root.Std.@string(itemId), "damageState"}));
			}
			#line default
		}
		
		
		/// <summary>
		/// Places a new item at the given coordinates. The null last argument tells createItem that
		/// no slot is involved.
		/// </summary>
		public virtual void buyMapItem(string defId, int x, int y, bool spendReal) {
			unchecked {
			#line 153 "src/evtedor/Commands.hx"
			this.context.modules.map.createItem(this.commandTime, defId, x, y, spendReal, null);
			}
			#line default
		}
		
		
		/// <summary>
		/// Builds into a named slot instead. The coordinates are passed as 0, 0, and the slot id is
		/// the last argument.
		/// </summary>
		public virtual void buyMapItemInSlot(string defId, string slotId, bool spendReal) {
			unchecked {
			#line 156 "src/evtedor/Commands.hx"
			this.context.modules.map.createItem(this.commandTime, defId, 0, 0, spendReal, slotId);
			}
			#line default
		}
		
		
		/// <summary>
		/// Same module call as speedUpMapItemBuilding, only with the flag set to false. What the
		/// flag changes is decided inside finishCreateItem.
		/// </summary>
		public virtual void finishMapItemBuilding(int itemId) {
			unchecked {
			#line 159 "src/evtedor/Commands.hx"
			this.context.modules.map.finishCreateItem(this.commandTime, itemId, false);
			}
			#line default
		}
		
		
		/// <summary>
		/// Cancels an item that is still being built, at commandTime.
		/// </summary>
		public virtual void abortMapItemBuilding(int itemId) {
			unchecked {
			#line 162 "src/evtedor/Commands.hx"
			this.context.modules.map.abortCreateItem(this.commandTime, itemId);
			}
			#line default
		}
		
		
		/// <summary>
		/// Same as finishMapItemBuilding but passes true as the last argument of finishCreateItem.
		/// </summary>
		public virtual void speedUpMapItemBuilding(int itemId) {
			unchecked {
			#line 165 "src/evtedor/Commands.hx"
			this.context.modules.map.finishCreateItem(this.commandTime, itemId, true);
			}
			#line default
		}
		
		
		/// <summary>
		/// Deletes the item through the map module. Unlike most commands here, no commandTime is
		/// passed.
		/// </summary>
		public virtual void sellMapItem(int itemId) {
			unchecked {
			#line 168 "src/evtedor/Commands.hx"
			this.context.modules.map.deleteItem(itemId);
			}
			#line default
		}
		
		
		/// <summary>
		/// Works on context.mapStorage instead of passing commandTime, so this move does not depend
		/// on the clock.
		/// </summary>
		public virtual void moveMapItem(int itemId, int x, int y) {
			unchecked {
			#line 171 "src/evtedor/Commands.hx"
			this.context.modules.map.moveItem(this.context.mapStorage, itemId, x, y);
			}
			#line default
		}
		
		
		/// <summary>
		/// Both items and both target positions are handed over in one call, so the swap is handled
		/// as one module operation rather than two separate moves.
		/// </summary>
		public virtual void swapMapItems(int itemId1, int x1, int y1, int itemId2, int x2, int y2) {
			unchecked {
			#line 174 "src/evtedor/Commands.hx"
			this.context.modules.map.swapItems(this.context.mapStorage, itemId1, x1, y1, itemId2, x2, y2);
			}
			#line default
		}
		
		
		/// <summary>
		/// Collects the stored resource of one item at commandTime.
		/// </summary>
		public virtual void collectResource(int itemId) {
			unchecked {
			#line 177 "src/evtedor/Commands.hx"
			this.context.modules.map.collectResource(this.commandTime, itemId);
			}
			#line default
		}
		
		
		/// <summary>
		/// Used both by clients and by test_test_test_UpgradeAll, which always passes instantly =
		/// true and spendReal = true.
		/// </summary>
		public virtual void startMapItemUpgrade(int itemId, bool instantly, bool spendReal) {
			unchecked {
			#line 180 "src/evtedor/Commands.hx"
			this.context.modules.map.setUpgradeState(this.commandTime, itemId, instantly, spendReal);
			}
			#line default
		}
		
		
		/// <summary>
		/// Shares finishUpgrade with speedUpMapItemUpgrade. Here the flag is false; the speed-up
		/// version passes true.
		/// </summary>
		public virtual void finishMapItemUpgrade(int itemId) {
			unchecked {
			#line 183 "src/evtedor/Commands.hx"
			this.context.modules.map.finishUpgrade(this.commandTime, itemId, false);
			}
			#line default
		}
		
		
		/// <summary>
		/// Cancels a running upgrade of the item at commandTime.
		/// </summary>
		public virtual void abortMapItemUpgrade(int itemId) {
			unchecked {
			#line 186 "src/evtedor/Commands.hx"
			this.context.modules.map.abortUpgrade(this.commandTime, itemId);
			}
			#line default
		}
		
		
		/// <summary>
		/// Also called in a loop by test_test_test_UpgradeAll when an item is already in its
		/// upgrade state.
		/// </summary>
		public virtual void speedUpMapItemUpgrade(int itemId) {
			unchecked {
			#line 189 "src/evtedor/Commands.hx"
			this.context.modules.map.finishUpgrade(this.commandTime, itemId, true);
			}
			#line default
		}
		
		
		/// <summary>
		/// Delegates to the services handler and takes no time argument.
		/// </summary>
		public virtual void storeServices() {
			unchecked {
			#line 192 "src/evtedor/Commands.hx"
			this.context.services.storeServices();
			}
			#line default
		}
		
		
		/// <summary>
		/// The single-id form of the loop in sessionStart. It uses the same useResult call with the
		/// same commandTime.
		/// </summary>
		public virtual void useServiceResult(string serviceId) {
			unchecked {
			#line 195 "src/evtedor/Commands.hx"
			this.context.services.useResult(serviceId, this.commandTime);
			}
			#line default
		}
		
		
		/// <summary>
		/// Passes a boxed false and two nulls for the optional arguments of changeEnemy, so only
		/// the cell id and the time come from the caller.
		/// </summary>
		public virtual void changeEnemy(string cellId) {
			unchecked {
			#line 198 "src/evtedor/Commands.hx"
			this.context.modules.globalMap.changeEnemy(this.commandTime, cellId, ((object) (false) ), null, null);
			}
			#line default
		}
		
		
		/// <summary>
		/// The strengthen tutorial is marked complete only after recruitUnits returns. If
		/// recruiting throws, the tutorial flag stays as it was.
		/// </summary>
		public virtual void recruitUnits(int groundId, string unitId, bool spendReal, bool instant) {
			unchecked {
			#line 201 "src/evtedor/Commands.hx"
			this.context.modules.units.recruitUnits(groundId, unitId, spendReal, instant, this.commandTime);
			#line 207 "src/evtedor/Commands.hx"
			this.context.modules.tutorial.setStrengthenTutorComplete();
			}
			#line default
		}
		
		
		/// <summary>
		/// Same pattern as recruitUnits: recruit into every squad first, then mark the strengthen
		/// tutorial complete.
		/// </summary>
		public virtual void recruitUnitsToAllSquads(bool spendReal, bool instant) {
			unchecked {
			#line 210 "src/evtedor/Commands.hx"
			this.context.modules.units.recruitUnitsToAllSquads(spendReal, instant, this.commandTime);
			#line 216 "src/evtedor/Commands.hx"
			this.context.modules.tutorial.setStrengthenTutorComplete();
			}
			#line default
		}
		
		
		/// <summary>
		/// The unit, action and mine research commands below all follow one pattern: start, finish,
		/// speed up and abort, each passing commandTime and the definition id to the research
		/// module. Only the start commands take the instantly and spendReal flags.
		/// </summary>
		public virtual void startUnitUpgrade(string unitDefId, bool instantly, bool spendReal) {
			unchecked {
			#line 219 "src/evtedor/Commands.hx"
			this.context.modules.research.startUpgradeUnit(this.commandTime, unitDefId, instantly, spendReal);
			}
			#line default
		}
		
		
		public virtual void finishUnitUpgrade(string unitDefId) {
			unchecked {
			#line 222 "src/evtedor/Commands.hx"
			this.context.modules.research.finishUpgradeUnit(this.commandTime, unitDefId);
			}
			#line default
		}
		
		
		public virtual void speedUpUnitUpgrade(string unitDefId) {
			unchecked {
			#line 225 "src/evtedor/Commands.hx"
			this.context.modules.research.speedUpUpgradeUnit(this.commandTime, unitDefId);
			}
			#line default
		}
		
		
		public virtual void abortUnitUpgrade(string unitDefId) {
			unchecked {
			#line 228 "src/evtedor/Commands.hx"
			this.context.modules.research.abortUpgradeUnit(this.commandTime, unitDefId);
			}
			#line default
		}
		
		
		/// <summary>
		/// Action research works like unit research: the start command takes the two flags, and
		/// finish, speed-up and abort need only the id.
		/// </summary>
		public virtual void startActionUpgrade(string actionDefId, bool instantly, bool spendReal) {
			unchecked {
			#line 231 "src/evtedor/Commands.hx"
			this.context.modules.research.startUpgradeAction(this.commandTime, actionDefId, instantly, spendReal);
			}
			#line default
		}
		
		
		public virtual void finishActionUpgrade(string actionDefId) {
			unchecked {
			#line 234 "src/evtedor/Commands.hx"
			this.context.modules.research.finishUpgradeAction(this.commandTime, actionDefId);
			}
			#line default
		}
		
		
		public virtual void speedUpActionUpgrade(string actionDefId) {
			unchecked {
			#line 237 "src/evtedor/Commands.hx"
			this.context.modules.research.speedUpUpgradeAction(this.commandTime, actionDefId);
			}
			#line default
		}
		
		
		public virtual void abortActionUpgrade(string actionDefId) {
			unchecked {
			#line 240 "src/evtedor/Commands.hx"
			this.context.modules.research.abortUpgradeAction(this.commandTime, actionDefId);
			}
			#line default
		}
		
		
		/// <summary>
		/// Mine research uses the same four-step pattern against the research module as units and
		/// actions.
		/// </summary>
		public virtual void startMineUpgrade(string mineDefId, bool instantly, bool spendReal) {
			unchecked {
			#line 243 "src/evtedor/Commands.hx"
			this.context.modules.research.startUpgradeMine(this.commandTime, mineDefId, instantly, spendReal);
			}
			#line default
		}
		
		
		public virtual void finishMineUpgrade(string mineDefId) {
			unchecked {
			#line 246 "src/evtedor/Commands.hx"
			this.context.modules.research.finishUpgradeMine(this.commandTime, mineDefId);
			}
			#line default
		}
		
		
		public virtual void speedUpMineUpgrade(string mineDefId) {
			unchecked {
			#line 249 "src/evtedor/Commands.hx"
			this.context.modules.research.speedUpUpgradeMine(this.commandTime, mineDefId);
			}
			#line default
		}
		
		
		public virtual void abortMineUpgrade(string mineDefId) {
			unchecked {
			#line 252 "src/evtedor/Commands.hx"
			this.context.modules.research.abortUpgradeMine(this.commandTime, mineDefId);
			}
			#line default
		}
		
		
		/// <summary>
		/// Passes the ground id first and commandTime second, the reverse of the argument order
		/// used by the map and research modules.
		/// </summary>
		public virtual void updateUnits(int groundId) {
			unchecked {
			#line 255 "src/evtedor/Commands.hx"
			this.context.modules.units.updateUnits(groundId, this.commandTime);
			}
			#line default
		}
		
		
		/// <summary>
		/// Handled only by the tutorial module. The battle module is not called for a retreat.
		/// </summary>
		public virtual void battleRetreat() {
			unchecked {
			this.context.modules.tutorial.battleRetreat();
			}
			#line default
		}
		
		
		/// <summary>
		/// Updates every squad at commandTime in one call.
		/// </summary>
		public virtual void updateAllSquads() {
			unchecked {
			#line 258 "src/evtedor/Commands.hx"
			this.context.modules.units.updateAllSquads(this.commandTime);
			}
			#line default
		}
		
		
		/// <summary>
		/// Speeds up training on one training ground, identified by its ground id.
		/// </summary>
		public virtual void speedUpTraining(int groundId) {
			unchecked {
			#line 261 "src/evtedor/Commands.hx"
			this.context.modules.units.speedUpTraining(groundId, this.commandTime);
			}
			#line default
		}
		
		
		/// <summary>
		/// Stops training on one training ground at commandTime.
		/// </summary>
		public virtual void abortTraining(int groundId) {
			unchecked {
			#line 264 "src/evtedor/Commands.hx"
			this.context.modules.units.abortTraining(groundId, this.commandTime);
			}
			#line default
		}
		
		
		/// <summary>
		/// Starts a battle for a global map cell. No commandTime is passed here; time is applied
		/// when the battle ends in battleEnd.
		/// </summary>
		public virtual void startCellBattle(string cellId, bool spendReal) {
			unchecked {
			#line 267 "src/evtedor/Commands.hx"
			this.context.modules.battle.startCellBattle(cellId, spendReal);
			}
			#line default
		}
		
		
		/// <summary>
		/// Same as startCellBattle, but the battle is identified by a battle report id.
		/// </summary>
		public virtual void startBattleReportBattle(int battleReportId, bool spendReal) {
			unchecked {
			#line 270 "src/evtedor/Commands.hx"
			this.context.modules.battle.startBattleReportBattle(battleReportId, spendReal);
			}
			#line default
		}
		
		
		/// <summary>
		/// The battle module settles the battle first, and its result is what the command returns.
		/// The tutorial listener then receives the same actions and duration. If endBattle throws,
		/// the listener is not called.
		/// </summary>
		public virtual object battleEnd(global::haxe.root.Array actions, int duration) {
			unchecked {
			#line 273 "src/evtedor/Commands.hx"
			object result = this.context.modules.battle.endBattle(this.commandTime, actions, duration);
			#line 274 "src/evtedor/Commands.hx"
			this.context.modules.tutorial.battleEndListener(actions, duration);
			#line 275 "src/evtedor/Commands.hx"
			return result;
			}
			#line default
		}
		
		
		/// <summary>
		/// The tutorial is told about the opened cell only after openCell returns without throwing.
		/// </summary>
		public virtual void openGlobalMapCell(string cellId, bool spendReal) {
			unchecked {
			#line 278 "src/evtedor/Commands.hx"
			this.context.modules.globalMap.openCell(this.commandTime, cellId, spendReal);
			#line 279 "src/evtedor/Commands.hx"
			this.context.modules.tutorial.cellOpened();
			}
			#line default
		}
		
		
		/// <summary>
		/// Takes only the cell id; no time is passed.
		/// </summary>
		public virtual void updateMineLevel(string cellId) {
			unchecked {
			#line 282 "src/evtedor/Commands.hx"
			this.context.modules.globalMap.updateMineLevel(cellId);
			}
			#line default
		}
		
		
		/// <summary>
		/// Works like updateMineLevel but for the cell level.
		/// </summary>
		public virtual void updateCellLevel(string cellId) {
			unchecked {
			#line 285 "src/evtedor/Commands.hx"
			this.context.modules.globalMap.updateCellLevel(cellId);
			}
			#line default
		}
		
		
		/// <summary>
		/// Sets the reward for a cell battle, identified by cell id.
		/// </summary>
		public virtual void setCellBattleReward(string cellId) {
			unchecked {
			#line 288 "src/evtedor/Commands.hx"
			this.context.modules.battle.setCellBattleReward(cellId);
			}
			#line default
		}
		
		
		/// <summary>
		/// Counterpart of setCellBattleReward for battles started from a battle report.
		/// </summary>
		public virtual void setBattleReportBattleReward(int battleReportId) {
			unchecked {
			#line 291 "src/evtedor/Commands.hx"
			this.context.modules.battle.setBattleReportBattleReward(battleReportId);
			}
			#line default
		}
		
		
		/// <summary>
		/// Places a hero at grid coordinates at commandTime.
		/// </summary>
		public virtual void placeHero(string heroDefId, int x, int y) {
			unchecked {
			#line 294 "src/evtedor/Commands.hx"
			this.context.modules.heroes.placeHero(this.commandTime, heroDefId, x, y);
			}
			#line default
		}
		
		
		/// <summary>
		/// Both tutorial coin commands take no arguments and no time.
		/// </summary>
		public virtual void AddTutorialBattleCoins() {
			unchecked {
			#line 297 "src/evtedor/Commands.hx"
			this.context.modules.tutorial.AddTutorialBattleCoins();
			}
			#line default
		}
		
		
		public virtual void AddTutorialOpenCellCoins() {
			unchecked {
			#line 300 "src/evtedor/Commands.hx"
			this.context.modules.tutorial.AddTutorialOpenCellCoins();
			}
			#line default
		}
		
		
		/// <summary>
		/// The command name speaks of a training ground, while the module call is setHeroToSquad.
		/// The integer argument is passed through as the squad id.
		/// </summary>
		public virtual void addHeroToTrainingGround(int squadId, string heroId) {
			unchecked {
			#line 303 "src/evtedor/Commands.hx"
			this.context.modules.heroes.setHeroToSquad(this.commandTime, squadId, heroId);
			}
			#line default
		}
		
		
		/// <summary>
		/// Moves a hero to storage at commandTime.
		/// </summary>
		public virtual void moveHeroToStorage(string heroId) {
			unchecked {
			#line 306 "src/evtedor/Commands.hx"
			this.context.modules.heroes.moveHeroToStorage(this.commandTime, heroId);
			}
			#line default
		}
		
		
		/// <summary>
		/// speedUpHeroDeath and tickHeroDeath both pass the hero id and commandTime to the heroes
		/// module.
		/// </summary>
		public virtual void speedUpHeroDeath(string heroId) {
			unchecked {
			#line 309 "src/evtedor/Commands.hx"
			this.context.modules.heroes.speedUpHeroDeath(this.commandTime, heroId);
			}
			#line default
		}
		
		
		public virtual void tickHeroDeath(string heroId) {
			unchecked {
			#line 312 "src/evtedor/Commands.hx"
			this.context.modules.heroes.tickHeroDeath(this.commandTime, heroId);
			}
			#line default
		}
		
		
		/// <summary>
		/// Buys a chest by definition id. The chests module takes the id first and the time second.
		/// </summary>
		public virtual void buyChest(string defId) {
			unchecked {
			#line 315 "src/evtedor/Commands.hx"
			this.context.modules.chests.buyChest(defId, this.commandTime);
			}
			#line default
		}
		
		
		/// <summary>
		/// Buys a chest pack by definition id at commandTime.
		/// </summary>
		public virtual void buyChestPack(string defId) {
			unchecked {
			#line 318 "src/evtedor/Commands.hx"
			this.context.modules.chests.buyChestPack(defId, this.commandTime);
			}
			#line default
		}
		
		
		/// <summary>
		/// Always opens with the Regular reason. The returned array is passed back through execute
		/// to the caller.
		/// </summary>
		public virtual global::haxe.root.Array openChest(string defId) {
			unchecked {
			#line 321 "src/evtedor/Commands.hx"
			return this.context.modules.chests.openChest(defId, global::evtedor.ChestOpenReason.Regular);
			}
			#line default
		}
		
		
		/// <summary>
		/// Claims the free chest at commandTime.
		/// </summary>
		public virtual void claimFreeChest() {
			unchecked {
			#line 324 "src/evtedor/Commands.hx"
			this.context.modules.chests.claimFreeChest(this.commandTime);
			}
			#line default
		}
		
		
		/// <summary>
		/// Takes only the numeric id and no time.
		/// </summary>
		public virtual void claimUniqueFreeChest(int id) {
			unchecked {
			#line 327 "src/evtedor/Commands.hx"
			this.context.modules.chests.claimUniqueFreeChest(id);
			}
			#line default
		}
		
		
		/// <summary>
		/// Starts repairing a key map item on the given cell. The spendReal flag is passed on.
		/// </summary>
		public virtual void repairKeyMapItem(string cellId, bool spendReal) {
			unchecked {
			#line 330 "src/evtedor/Commands.hx"
			this.context.modules.globalMap.repairKeyMapItem(this.commandTime, cellId, spendReal);
			}
			#line default
		}
		
		
		/// <summary>
		/// speedUpKeyMapItemRepair and finishKeyMapItemRepair call the same method and differ only
		/// in the last flag, true here.
		/// </summary>
		public virtual void speedUpKeyMapItemRepair(string cellId) {
			unchecked {
			#line 333 "src/evtedor/Commands.hx"
			this.context.modules.globalMap.finishKeyMapItemRepair(this.commandTime, cellId, true);
			}
			#line default
		}
		
		
		/// <summary>
		/// The non-accelerated finish; passes false as the last flag.
		/// </summary>
		public virtual void finishKeyMapItemRepair(string cellId) {
			unchecked {
			#line 336 "src/evtedor/Commands.hx"
			this.context.modules.globalMap.finishKeyMapItemRepair(this.commandTime, cellId, false);
			}
			#line default
		}
		
		
		/// <summary>
		/// Note the argument order of the module call: item id, then time, then the spendReal flag.
		/// </summary>
		public virtual void clearObstacle(int itemId, bool spendReal) {
			unchecked {
			#line 339 "src/evtedor/Commands.hx"
			this.context.modules.obstacles.clear(itemId, this.commandTime, spendReal);
			}
			#line default
		}
		
		
		/// <summary>
		/// The resource type comes first and the time last.
		/// </summary>
		public virtual void collectTribute(string resType) {
			unchecked {
			#line 342 "src/evtedor/Commands.hx"
			this.context.modules.globalMap.collectTribute(resType, this.commandTime);
			}
			#line default
		}
		
		
		/// <summary>
		/// No arguments and no time are passed.
		/// </summary>
		public virtual void collectClanWarReward() {
			unchecked {
			#line 345 "src/evtedor/Commands.hx"
			this.context.modules.player.collectClanWarReward();
			}
			#line default
		}
		
		
		/// <summary>
		/// Returns the heroes module's result unchanged. consumables is passed through as an
		/// untyped object.
		/// </summary>
		public virtual object boostHero(string heroId, object consumables, global::haxe.root.Array heroes, bool spendReal) {
			unchecked {
			#line 348 "src/evtedor/Commands.hx"
			return this.context.modules.heroes.boostHero(heroId, consumables, heroes, this.commandTime, spendReal);
			}
			#line default
		}
		
		
		/// <summary>
		/// The bool is boxed into an object because activateBuff takes that argument as object.
		/// </summary>
		public virtual void activateBuff(string buffId, bool free) {
			unchecked {
			#line 351 "src/evtedor/Commands.hx"
			this.context.modules.buffs.activateBuff(buffId, this.commandTime, ((object) (free) ));
			}
			#line default
		}
		
		
		/// <summary>
		/// Deactivates a buff by id, with no time.
		/// </summary>
		public virtual void deactivateBuff(string buffId) {
			unchecked {
			#line 354 "src/evtedor/Commands.hx"
			this.context.modules.buffs.deactivateBuff(buffId);
			}
			#line default
		}
		
		
		/// <summary>
		/// Forwards to the tutorial module's shieldOff method.
		/// </summary>
		public virtual void tryStartTutorialShieldOff() {
			unchecked {
			#line 357 "src/evtedor/Commands.hx"
			this.context.modules.tutorial.shieldOff();
			}
			#line default
		}
		
		
		/// <summary>
		/// Both report commands pass the array of report types straight to the reports module.
		/// </summary>
		public virtual void markReportsAsViewed(global::haxe.root.Array types) {
			unchecked {
			#line 360 "src/evtedor/Commands.hx"
			this.context.modules.battleReports.markReportsAsViewed(types);
			}
			#line default
		}
		
		
		public virtual void removeBattleReports(global::haxe.root.Array types) {
			unchecked {
			#line 363 "src/evtedor/Commands.hx"
			this.context.modules.battleReports.removeReports(types);
			}
			#line default
		}
		
		
		/// <summary>
		/// The command name and the module method differ: spawnEnemy calls spawnBase at
		/// commandTime.
		/// </summary>
		public virtual void spawnEnemy() {
			unchecked {
			#line 366 "src/evtedor/Commands.hx"
			this.context.modules.globalMap.spawnBase(this.commandTime);
			}
			#line default
		}
		
		
		/// <summary>
		/// Updates daily quests at commandTime.
		/// </summary>
		public virtual void updateDailyQuests() {
			unchecked {
			#line 369 "src/evtedor/Commands.hx"
			this.context.modules.dailyQuests.updateQuests(this.commandTime);
			}
			#line default
		}
		
		
		/// <summary>
		/// Sets the seen flag on every stored daily quest. A missing quest map makes this do
		/// nothing. Quests already marked seen are not written again, so a second call makes no
		/// writes at all.
		/// </summary>
		public virtual void markDailyQuestsAsSeen() {
			unchecked {
			#line 372 "src/evtedor/Commands.hx"
			global::evtedor.Commands _gthis = this;
			#line 373 "src/evtedor/Commands.hx"
			object questMap = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "dailyQuests"}));
			#line 374 "src/evtedor/Commands.hx"
			if (questMap != null) {
				#line 376 "src/evtedor/Commands.hx"
				{
					#line 376 "src/evtedor/Commands.hx"
					int _g = 0;
					#line 376 "src/evtedor/Commands.hx"
					global::haxe.root.Array _g1 = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(questMap);
					#line 376 "src/evtedor/Commands.hx"
					while (_g < _g1.length) {
						#line 376 "src/evtedor/Commands.hx"
						string questId = global::haxe.lang.Runtime.toString(_g1.__get(_g));
						#line 376 "src/evtedor/Commands.hx"
						_g++;
						#line 377 "src/evtedor/Commands.hx"
						// A missing or false seen field both count as not seen. Only those quests
						// get a write.
						if (!global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.field(questMap, questId), "seen", 1280345467, true))) {
							#line 379 "src/evtedor/Commands.hx"
							_gthis.context.storage._set(new global::haxe.root.Array(new object[]{"self", "dailyQuests", questId, "seen"}), true);
						}
					}
				}
			}
			}
			#line default
		}
		
		
		/// <summary>
		/// Replaces one quest at commandTime.
		/// </summary>
		public virtual void replaceDailyQuest(string questId) {
			unchecked {
			#line 383 "src/evtedor/Commands.hx"
			this.context.modules.dailyQuests.replaceQuest(questId, this.commandTime);
			}
			#line default
		}
		
		
		/// <summary>
		/// Removes a finished quest by id, with no time.
		/// </summary>
		public virtual void removeFinishedQuest(string questId) {
			unchecked {
			#line 386 "src/evtedor/Commands.hx"
			this.context.modules.dailyQuests.removeFinishedQuest(questId);
			}
			#line default
		}
		
		
		/// <summary>
		/// Returns the module's reward object to the caller.
		/// </summary>
		public virtual object collectDailyQuestReward(string questId) {
			unchecked {
			#line 389 "src/evtedor/Commands.hx"
			return this.context.modules.dailyQuests.collectQuestReward(questId);
			}
			#line default
		}
		
		
		/// <summary>
		/// Collects hero tombs through the map module, with no arguments.
		/// </summary>
		public virtual void collectHeroTombs() {
			unchecked {
			#line 392 "src/evtedor/Commands.hx"
			this.context.modules.map.collectHeroTombs();
			}
			#line default
		}
		
		
		/// <summary>
		/// Collects an achievement reward at commandTime.
		/// </summary>
		public virtual void collectAchievementReward(string achievementId) {
			unchecked {
			#line 395 "src/evtedor/Commands.hx"
			this.context.modules.achievements.collectAchievementReward(achievementId, this.commandTime);
			}
			#line default
		}
		
		
		/// <summary>
		/// Forwards the request id and the array of user ids to the invites module.
		/// </summary>
		public virtual void inviteFbFriends(string requestId, global::haxe.root.Array userIds) {
			unchecked {
			#line 398 "src/evtedor/Commands.hx"
			this.context.modules.invites.inviteFbFriends(requestId, userIds);
			}
			#line default
		}
		
		
		/// <summary>
		/// The two invite reward commands forward the reward index or user id to the invites module
		/// unchanged.
		/// </summary>
		public virtual void claimRegisterReward(int rewardIdx) {
			unchecked {
			#line 401 "src/evtedor/Commands.hx"
			this.context.modules.invites.claimRegisterReward(rewardIdx);
			}
			#line default
		}
		
		
		public virtual void claimLevelReward(string userId) {
			unchecked {
			#line 404 "src/evtedor/Commands.hx"
			this.context.modules.invites.claimLevelReward(userId);
			}
			#line default
		}
		
		
		/// <summary>
		/// Deletes self/inboxMessages/&lt;id&gt; from storage, with no check that the message
		/// exists.
		/// </summary>
		public virtual void deleteInboxMessage(string id) {
			unchecked {
			#line 407 "src/evtedor/Commands.hx"
			this.context.storage._delete(new global::haxe.root.Array(new object[]{"self", "inboxMessages", id}));
			}
			#line default
		}
		
		
		/// <summary>
		/// Writes true under the message's viewed key. No other field of the message is touched.
		/// </summary>
		public virtual void markInboxMessageAsViewed(string id) {
			unchecked {
			#line 410 "src/evtedor/Commands.hx"
			this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "inboxMessages", id, "viewed"}), true);
			}
			#line default
		}
		
		
		/// <summary>
		/// Grants the reward attached to one inbox message and returns a list of display entries.
		/// Resources are added directly. Each hero and each opened chest adds one entry to the
		/// list. The reward field is deleted at the end, so a second claim finds no reward and
		/// returns an empty list. A message without a reward also returns an empty list and changes
		/// nothing.
		/// </summary>
		public virtual global::haxe.root.Array claimInboxMessageRewards(string id) {
			unchecked {
			#line 413 "src/evtedor/Commands.hx"
			global::evtedor.Commands _gthis = this;
			#line 414 "src/evtedor/Commands.hx"
			// The message must exist; a missing id throws a null-value error before anything is
			// granted.
			object message = ((object) (this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "inboxMessages", id}))) );
			#line 417 "src/evtedor/Commands.hx"
			if (message != null) {
				#line 418 "src/evtedor/Commands.hx"
			}
			else {
				#line 418 "src/evtedor/Commands.hx"
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/Commands.hx:480: characters 27-77)");
			}
			#line 419 "src/evtedor/Commands.hx"
			global::haxe.root.Array messages = new global::haxe.root.Array();
			#line 421 "src/evtedor/Commands.hx"
			// A message can be claimed while commandTime is at most time + duration. With time
			// 1000 and duration 3600, a claim at 4600 goes ahead and one at 4601 throws.
			if (this.commandTime > (global::haxe.lang.Runtime.getField_f(message, "time", 1291635725, true) + global::haxe.lang.Runtime.getField_f(message, "duration", 344854356, true))) {
				#line 423 "src/evtedor/Commands.hx"
				throw global::haxe.lang.HaxeException.wrap("Время этой новости уже прошло. Нельзя забрать награду");
			}
			#line 426 "src/evtedor/Commands.hx"
			if (global::haxe.root.Reflect.hasField(message, "reward")) {
				#line 428 "src/evtedor/Commands.hx"
				object reward = global::haxe.lang.Runtime.getField(message, "reward", 186260335, true);
				#line 430 "src/evtedor/Commands.hx"
				if (global::haxe.root.Reflect.hasField(reward, "resources")) {
					#line 432 "src/evtedor/Commands.hx"
					// Resources go straight to the player with the InboxReward reason. Nothing is
					// added to the returned list for them.
					_gthis.context.modules.player.addResources(global::haxe.lang.Runtime.getField(reward, "resources", 967890917, true), global::evtedor.ResourceChangeReason.InboxReward);
				}
				#line 435 "src/evtedor/Commands.hx"
				if (global::haxe.root.Reflect.hasField(reward, "heroes")) {
					#line 437 "src/evtedor/Commands.hx"
					global::haxe.root.Array addHeroResults = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(reward, "heroes", 138740456, true)) );
					#line 439 "src/evtedor/Commands.hx"
					{
						#line 439 "src/evtedor/Commands.hx"
						int _g = 0;
						#line 439 "src/evtedor/Commands.hx"
						while (_g < addHeroResults.length) {
							#line 439 "src/evtedor/Commands.hx"
							object addHeroResult = addHeroResults.__get(_g);
							#line 439 "src/evtedor/Commands.hx"
							_g++;
							#line 440 "src/evtedor/Commands.hx"
							// Each hero is added in Fuse duplicate mode. The optional boost field
							// is passed when present and null otherwise. The returned result
							// decides which entry is built below.
							global::evtedor.modules.heroModule.AddHeroResult addResult = _gthis.context.modules.heroes.addHero(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(addHeroResult, "defId", 1461859584, true)), global::haxe.root.Reflect.hasField(addHeroResult, "boost") ? global::haxe.lang.Runtime.getField(addHeroResult, "boost", 922232611, true) : default(object), global::evtedor.modules.heroModule.AddHeroDuplicateMode.Fuse);
							#line 442 "src/evtedor/Commands.hx"
							object openResult = default(object);
							#line 443 "src/evtedor/Commands.hx"
							// Only the indices 0 and 1 of the add result are handled. Any other
							// index leaves openResult null, and an entry with that null is still
							// pushed below.
							switch (addResult.index) {
								case 0:
								{
									#line 445 "src/evtedor/Commands.hx"
									string heroDefId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(addHeroResult, "defId", 1461859584, true));
									#line 446 "src/evtedor/Commands.hx"
									// Result index 0 gives an entry holding only the hero
									// definition id.
									openResult = new global::haxe.lang.DynamicObject(new int[]{1158363130}, new object[]{heroDefId}, new int[]{}, new double[]{});
									#line 447 "src/evtedor/Commands.hx"
									break;
								}
								
								case 1:
								{
									#line 445 "src/evtedor/Commands.hx"
									// Result index 1 has a parameter that is converted into a
									// hero-parts result and wrapped in an entry instead.
									object heroPartsResult = _gthis.context.modules.heroes.convertAddHeroPartsResult(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(addHeroResult, "defId", 1461859584, true)), true, addResult.@params[0]);
									#line 448 "src/evtedor/Commands.hx"
									openResult = new global::haxe.lang.DynamicObject(new int[]{1472908557}, new object[]{heroPartsResult}, new int[]{}, new double[]{});
									#line 449 "src/evtedor/Commands.hx"
									break;
								}
								
							}
							#line 452 "src/evtedor/Commands.hx"
							// Each hero produces its own entry: a one-element array with the hero
							// result, labelled with the string "goldChest".
							messages.push(new global::haxe.lang.DynamicObject(new int[]{142895325, 1169598145}, new object[]{new global::haxe.root.Array(new object[]{openResult}), "goldChest"}, new int[]{}, new double[]{}));
						}
					}
				}
				#line 456 "src/evtedor/Commands.hx"
				if (global::haxe.root.Reflect.hasField(reward, "chests")) {
					#line 458 "src/evtedor/Commands.hx"
					object chests = global::haxe.lang.Runtime.getField(reward, "chests", 974865042, true);
					#line 459 "src/evtedor/Commands.hx"
					{
						#line 459 "src/evtedor/Commands.hx"
						int _g = 0;
						#line 459 "src/evtedor/Commands.hx"
						global::haxe.root.Array _g1 = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(chests);
						#line 459 "src/evtedor/Commands.hx"
						while (_g < _g1.length) {
							#line 459 "src/evtedor/Commands.hx"
							string chestDefId = global::haxe.lang.Runtime.toString(_g1.__get(_g));
							#line 459 "src/evtedor/Commands.hx"
							_g++;
							#line 460 "src/evtedor/Commands.hx"
							// The chest count is read from the reward's chests map under the chest
							// definition id.
							int count = global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(chests, chestDefId));
							#line 462 "src/evtedor/Commands.hx"
							// All chests are added first, then opened one by one. With count 3,
							// three chests are added, three openChest calls follow and three
							// entries are pushed. A count of 0 or less adds that count and opens
							// none.
							_gthis.context.modules.chests.addChests(chestDefId, count, global::evtedor.ChestAddReason.InboxReward);
							#line 464 "src/evtedor/Commands.hx"
							{
								#line 464 "src/evtedor/Commands.hx"
								int _g1_1 = 0;
								#line 464 "src/evtedor/Commands.hx"
								while (_g1_1 < count) {
									#line 464 "src/evtedor/Commands.hx"
									_g1_1++;
									#line 465 "src/evtedor/Commands.hx"
									object refilledMap = default(object);
									#line 466 "src/evtedor/Commands.hx"
									// Each open uses the Regular reason, the same as the openChest
									// command, and its result array is recorded with the chest
									// definition id.
									global::haxe.root.Array openResult = _gthis.context.modules.chests.openChest(chestDefId, global::evtedor.ChestOpenReason.Regular);
									#line 467 "src/evtedor/Commands.hx"
									refilledMap = new global::haxe.lang.DynamicObject(new int[]{142895325, 1169598145}, new object[]{openResult, chestDefId}, new int[]{}, new double[]{});
									#line 469 "src/evtedor/Commands.hx"
									messages.push(refilledMap);
								}
							}
						}
					}
				}
				#line 473 "src/evtedor/Commands.hx"
				// Only the reward field is removed; the message itself stays in storage and can
				// still be viewed or deleted.
				this.context.storage._delete(new global::haxe.root.Array(new object[]{"self", "inboxMessages", id, "reward"}));
			}
			#line 476 "src/evtedor/Commands.hx"
			return messages;
			}
			#line default
		}
		
		
		/// <summary>
		/// Removes self/currentAdvice entirely.
		/// </summary>
		public virtual void clearCurrentAdviceId() {
			unchecked {
			#line 480 "src/evtedor/Commands.hx"
			this.context.storage._delete(new global::haxe.root.Array(new object[]{"self", "currentAdvice"}));
			}
			#line default
		}
		
		
		/// <summary>
		/// Stores the current advice as a small object built from the numeric id plus an optional
		/// data string.
		/// </summary>
		public virtual void setCurrentAdviceId(int adviceId, string data) {
			unchecked {
			#line 483 "src/evtedor/Commands.hx"
			object advice = new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{23515}, new double[]{adviceId});
			#line 485 "src/evtedor/Commands.hx"
			// data is added only when it is not null, so the stored advice then has no data field
			// at all rather than a null one.
			if (!string.Equals(data, null)) {
				#line 487 "src/evtedor/Commands.hx"
				global::haxe.lang.Runtime.setField(advice, "data", 1113806378, ((object) (data) ));
			}
			#line 490 "src/evtedor/Commands.hx"
			// Replaces any previous advice as a whole, so an old data field does not survive a
			// call without data.
			this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "currentAdvice"}), advice);
			}
			#line default
		}
		
		
		/// <summary>
		/// Stores the id under self/mellanoDistinctId, overwriting any previous value.
		/// </summary>
		public virtual void setMellanoId(string id) {
			unchecked {
			#line 493 "src/evtedor/Commands.hx"
			this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "mellanoDistinctId"}), id);
			}
			#line default
		}
		
		
		/// <summary>
		/// Passes the product value id to the offers module.
		/// </summary>
		public virtual void clearLastPackBought(string productValueId) {
			unchecked {
			#line 496 "src/evtedor/Commands.hx"
			this.context.modules.offers.clearLastPackBought(productValueId);
			}
			#line default
		}
		
		
		/// <summary>
		/// Grants the reward configured under commonVariables/facebookReward at most once per
		/// player. The received flag is set before and independently of the reward itself.
		/// </summary>
		public virtual void applyFacebookReward(bool applyReward) {
			unchecked {
			#line 499 "src/evtedor/Commands.hx"
			object received = ((object) (this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "facebookRewardReceived"}))) );
			#line 501 "src/evtedor/Commands.hx"
			// A stored true value makes every later call return here, whatever applyReward is.
			if (((received != null) && global::haxe.lang.Runtime.toBool(received))) {
				#line 503 "src/evtedor/Commands.hx"
				return;
			}
			#line 506 "src/evtedor/Commands.hx"
			// The flag is written even when applyReward is false. A call with false therefore uses
			// up the one-time reward, and a later call with true grants nothing.
			this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "facebookRewardReceived"}), true);
			#line 508 "src/evtedor/Commands.hx"
			if (applyReward) {
				#line 510 "src/evtedor/Commands.hx"
				object reward = this.context.defs._get(new global::haxe.root.Array(new object[]{"commonVariables", "facebookReward"}));
				#line 512 "src/evtedor/Commands.hx"
				// Only the resources part of the configured reward is applied here. Other fields
				// of it are ignored.
				if (global::haxe.root.Reflect.hasField(reward, "resources")) {
					#line 514 "src/evtedor/Commands.hx"
					this.context.modules.player.addResources(global::haxe.lang.Runtime.getField(reward, "resources", 967890917, true), global::evtedor.ResourceChangeReason.FacebookReward);
				}
			}
			}
			#line default
		}
		
		
		/// <summary>
		/// Starts an ad watch at commandTime.
		/// </summary>
		public virtual void startWatchVideo(string adContentOption) {
			unchecked {
			#line 517 "src/evtedor/Commands.hx"
			this.context.modules.videoOffers.startWatchAd(this.commandTime, adContentOption);
			}
			#line default
		}
		
		
		/// <summary>
		/// args is passed through untyped to rewardAdReward together with the option and
		/// commandTime.
		/// </summary>
		public virtual void receiveAdReward(string adContentOption, object args) {
			unchecked {
			#line 520 "src/evtedor/Commands.hx"
			this.context.modules.videoOffers.rewardAdReward(this.commandTime, adContentOption, args);
			}
			#line default
		}
		
		
		/// <summary>
		/// Note the argument order: id first and time second.
		/// </summary>
		public virtual void receiveVideoOfferReward(string adContentId) {
			unchecked {
			#line 523 "src/evtedor/Commands.hx"
			this.context.modules.videoOffers.receiveSurpriseReward(adContentId, this.commandTime);
			}
			#line default
		}
		
		
		/// <summary>
		/// Both tournament commands pass commandTime. Only the reward command returns a value.
		/// </summary>
		public virtual void tickTournamentEnd() {
			unchecked {
			#line 526 "src/evtedor/Commands.hx"
			this.context.modules.tournament.tickTournamentEnd(this.commandTime);
			}
			#line default
		}
		
		
		public virtual object receiveTournamentReward() {
			unchecked {
			#line 529 "src/evtedor/Commands.hx"
			return this.context.modules.tournament.receiveTournamentReward(this.commandTime);
			}
			#line default
		}
		
		
		/// <summary>
		/// Forwards the pack name to the prizes module.
		/// </summary>
		public virtual void preprocessPrizePack(string name) {
			unchecked {
			#line 532 "src/evtedor/Commands.hx"
			this.context.modules.prizes.preprocessPrizePack(name);
			}
			#line default
		}
		
		
		/// <summary>
		/// All seven parameters are passed to the clan module in the same order, with commandTime
		/// in front.
		/// </summary>
		public virtual void createClan(string name, string desc, bool open, int minLevel, int minRating, int logo, bool spendReal) {
			unchecked {
			#line 535 "src/evtedor/Commands.hx"
			this.context.modules.clan.createClan(this.commandTime, name, desc, open, minLevel, minRating, logo, spendReal);
			}
			#line default
		}
		
		
		/// <summary>
		/// The try variant passes commandTime. The ForReal variant takes no time.
		/// </summary>
		public virtual void tryResetClanDonateResourcesLimit() {
			unchecked {
			#line 538 "src/evtedor/Commands.hx"
			this.context.modules.player.tryResetClanDonateResourcesLimit(this.commandTime);
			}
			#line default
		}
		
		
		public virtual void resetClanDonateResourcesLimitForReal() {
			unchecked {
			#line 541 "src/evtedor/Commands.hx"
			this.context.modules.player.resetClanDonateResourcesLimitForReal();
			}
			#line default
		}
		
		
		/// <summary>
		/// Both clan war commands identify the target by attack id and squad id.
		/// </summary>
		public virtual void setClanWarHero(int attackId, int squadId, string heroId) {
			unchecked {
			#line 544 "src/evtedor/Commands.hx"
			this.context.modules.clan.setClanWarHero(attackId, squadId, heroId);
			}
			#line default
		}
		
		
		public virtual void setClanWarUnits(int attackId, int squadId, string unitId, bool spendReal) {
			unchecked {
			#line 547 "src/evtedor/Commands.hx"
			this.context.modules.clan.setClanWarUnits(attackId, squadId, unitId, spendReal);
			}
			#line default
		}
		
		
		/// <summary>
		/// The report time is shifted by timeDelta from commandTime. With commandTime 1000 and
		/// timeDelta -60, the report is added at 940.
		/// </summary>
		public virtual void testAddReport(string type, double timeDelta, bool success) {
			unchecked {
			#line 550 "src/evtedor/Commands.hx"
			this.context.modules.battleReports.testAddReport(this.commandTime + timeDelta, type, success);
			}
			#line default
		}
		
		
		/// <summary>
		/// A new InboxHandler is built on the shared context for every call. Nothing of it is kept
		/// after the message is added.
		/// </summary>
		public virtual void testInboxMessage() {
			unchecked {
			#line 553 "src/evtedor/Commands.hx"
			global::evtedor.services.InboxHandler inboxHandler = new global::evtedor.services.InboxHandler(this.context);
			#line 554 "src/evtedor/Commands.hx"
			inboxHandler.testAddMessage(this.commandTime);
			}
			#line default
		}
		
		
		/// <summary>
		/// Calls upgradeMine on the map module at commandTime.
		/// </summary>
		public virtual void test_test_test_upgradeMine() {
			unchecked {
			#line 557 "src/evtedor/Commands.hx"
			this.context.modules.map.upgradeMine(this.commandTime);
			}
			#line default
		}
		
		
		/// <summary>
		/// The two skip commands differ in the tutorial method called: skipTutorial or
		/// skipAllTutorials.
		/// </summary>
		public virtual void test_test_test_SkipTutor() {
			unchecked {
			#line 561 "src/evtedor/Commands.hx"
			this.context.modules.tutorial.skipTutorial(this.commandTime);
			}
			#line default
		}
		
		
		public virtual void test_test_test_SkipAllTutorials() {
			unchecked {
			#line 565 "src/evtedor/Commands.hx"
			this.context.modules.tutorial.skipAllTutorials(this.commandTime);
			}
			#line default
		}
		
		
		/// <summary>
		/// Raises the headquarters to a target level and then every other map item as far as
		/// upgrade restrictions allow. Optionally it also builds and upgrades a training ground in
		/// each free training ground slot. Player experience is first set to the level the
		/// headquarters target needs, and the real resource is set to 999999. Every upgrade is then
		/// started instantly with spendReal, or sped up if it is already running. Achievements are
		/// processed after each step.
		/// </summary>
		public virtual void test_test_test_UpgradeAll(int hqLevel, bool buyTrainingGrounds) {
			unchecked {
			#line 569 "src/evtedor/Commands.hx"
			global::evtedor.Commands _gthis = this;
			#line 571 "src/evtedor/Commands.hx"
			// Negative targets are rejected. Zero is handled further down as the maximum level.
			if (hqLevel < 0) {
				#line 573 "src/evtedor/Commands.hx"
				throw global::haxe.lang.HaxeException.wrap("Hq level must be >= 0");
			}
			#line 576 "src/evtedor/Commands.hx"
			// The item map is read once here. Its key list and the items in this snapshot are used
			// by both later loops, even after upgrades have changed storage.
			object items = ((object) (this.context.storage._get(new global::haxe.root.Array(new object[]{"map", "items"}))) );
			#line 579 "src/evtedor/Commands.hx"
			if (items != null) {
				#line 582 "src/evtedor/Commands.hx"
			}
			else {
				#line 582 "src/evtedor/Commands.hx"
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/Commands.hx:629: characters 23-60)");
			}
			#line 584 "src/evtedor/Commands.hx"
			global::haxe.root.Array itemIds = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(items);
			#line 586 "src/evtedor/Commands.hx"
			object hqDef = default(object);
			#line 587 "src/evtedor/Commands.hx"
			int hqId = -1;
			#line 589 "src/evtedor/Commands.hx"
			{
				#line 589 "src/evtedor/Commands.hx"
				int _g = 0;
				#line 589 "src/evtedor/Commands.hx"
				while (_g < itemIds.length) {
					#line 589 "src/evtedor/Commands.hx"
					string itemId = global::haxe.lang.Runtime.toString(itemIds.__get(_g));
					#line 589 "src/evtedor/Commands.hx"
					_g++;
					#line 591 "src/evtedor/Commands.hx"
					// The first item that casts to a headquarters wins, and the loop breaks right
					// after it. hqId is parsed from the storage key.
					object item = ((object) (global::evtedor.CastTools.as_Headquarters(global::haxe.root.Reflect.field(items, itemId))) );
					#line 593 "src/evtedor/Commands.hx"
					if (item == null) {
						#line 595 "src/evtedor/Commands.hx"
						continue;
					}
					#line 598 "src/evtedor/Commands.hx"
					hqId = global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(itemId));
					#line 600 "src/evtedor/Commands.hx"
					object itemDef = this.context.defs._get(new global::haxe.root.Array(new object[]{"mapItems", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(item, "defId", 1461859584, true))}));
					#line 603 "src/evtedor/Commands.hx"
					if (itemDef != null) {
						#line 606 "src/evtedor/Commands.hx"
					}
					else {
						#line 606 "src/evtedor/Commands.hx"
						throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/Commands.hx:638: characters 20-63)");
					}
					#line 608 "src/evtedor/Commands.hx"
					hqDef = ((object) (global::evtedor.CastTools.as_HeadquartersDef(itemDef)) );
					#line 610 "src/evtedor/Commands.hx"
					break;
				}
			}
			#line 613 "src/evtedor/Commands.hx"
			// A map without a headquarters throws here, before any experience or resource is
			// changed.
			if (hqId == -1) {
				#line 615 "src/evtedor/Commands.hx"
				throw global::haxe.lang.HaxeException.wrap("Hq not found!");
			}
			#line 618 "src/evtedor/Commands.hx"
			global::haxe.root.Array playerLevelsTable = ((global::haxe.root.Array) (this.context.defs._get(new global::haxe.root.Array(new object[]{"playerLevelsTable"}))) );
			#line 621 "src/evtedor/Commands.hx"
			int userLevel = 0;
			#line 623 "src/evtedor/Commands.hx"
			// The argument is turned into a target level index. 0 means the last index,
			// levels.length - 1. Any other value n becomes n - 1, so an argument of 5 gives a
			// target of 4.
			if (hqLevel == 0) {
				#line 625 "src/evtedor/Commands.hx"
				hqLevel = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(hqDef, "levels", 609205871, true)) ).length - 1;
			}
			else {
				#line 627 "src/evtedor/Commands.hx"
				hqLevel--;
			}
			#line 630 "src/evtedor/Commands.hx"
			// Looks up the level just below the target. With target 4,
			// levels[3].upgrade.restriction.playerLevel decides userLevel. Target 0 skips this and
			// keeps userLevel 0. A level definition without an upgrade field throws.
			if ((hqLevel - 1) >= 0) {
				#line 632 "src/evtedor/Commands.hx"
				object levelDef = ((object) (((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(hqDef, "levels", 609205871, true)) ).__get((hqLevel - 1))) );
				#line 635 "src/evtedor/Commands.hx"
				object upgrade = default(object);
				#line 636 "src/evtedor/Commands.hx"
				if (global::haxe.root.Reflect.hasField(levelDef, "upgrade")) {
					#line 638 "src/evtedor/Commands.hx"
					upgrade = global::haxe.lang.Runtime.getField(levelDef, "upgrade", 1664201884, true);
				}
				else {
					#line 640 "src/evtedor/Commands.hx"
					throw global::haxe.lang.HaxeException.wrap("Field \"upgrade\" is missing");
				}
				#line 643 "src/evtedor/Commands.hx"
				if (global::haxe.root.Reflect.hasField(upgrade, "restriction")) {
					#line 645 "src/evtedor/Commands.hx"
					if (global::haxe.root.Reflect.hasField(levelDef, "upgrade")) {
					}
					else {
						#line 645 "src/evtedor/Commands.hx"
						throw global::haxe.lang.HaxeException.wrap("Field \"upgrade\" is missing");
					}
					#line 646 "src/evtedor/Commands.hx"
					object restriction = global::haxe.lang.Runtime.getField(upgrade, "restriction", 996864012, true);
					#line 648 "src/evtedor/Commands.hx"
					if (global::haxe.root.Reflect.hasField(restriction, "playerLevel")) {
						#line 650 "src/evtedor/Commands.hx"
						userLevel = global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(restriction, "playerLevel", 2034350691, true));
					}
					else {
						#line 654 "src/evtedor/Commands.hx"
						userLevel = 0;
					}
				}
			}
			#line 659 "src/evtedor/Commands.hx"
			// Experience is set to the exp of the playerLevelsTable entry at userLevel, using
			// test_test_test_SetExp, which adds the difference.
			this.test_test_test_SetExp(((int) (global::haxe.lang.Runtime.getField_f(playerLevelsTable.__get(userLevel), "exp", 5049501, true)) ));
			#line 660 "src/evtedor/Commands.hx"
			this.test_test_test_SetResource("real", 999999);
			#line 662 "src/evtedor/Commands.hx"
			// Upgrades the headquarters one step per pass. A pass continues only while its stored
			// level is below the target, its current level is not the last one, that level has an
			// upgrade, and either there is no restriction or areRestrictionsMet returns true. The
			// loop ends on the first pass where any of these fails.
			while (true) {
				#line 664 "src/evtedor/Commands.hx"
				bool restrictionsMet = false;
				#line 665 "src/evtedor/Commands.hx"
				object _g2 = this.context.storage._get(new global::haxe.root.Array(new object[]{"map", "items", global::haxe.root.Std.@string(hqId), "level"}));
				#line 666 "src/evtedor/Commands.hx"
				// A missing level counts as 0. With target 4, a level of 3 still passes this check
				// and a level of 4 ends the loop.
				if (global::haxe.lang.Runtime.toInt((((object) (_g2) ) != null) ? (_g2) : (0)) < hqLevel) {
					#line 668 "src/evtedor/Commands.hx"
					object item1 = ((object) (_gthis.context.storage._get(new global::haxe.root.Array(new object[]{"map", "items", global::haxe.root.Std.@string(hqId)}))) );
					#line 671 "src/evtedor/Commands.hx"
					if (item1 != null) {
						#line 670 "src/evtedor/Commands.hx"
					}
					else {
						#line 670 "src/evtedor/Commands.hx"
						throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/Commands.hx:666: characters 23-68)");
					}
					#line 672 "src/evtedor/Commands.hx"
					object def = ((object) (_gthis.context.defs._get(new global::haxe.root.Array(new object[]{"mapItems", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(item1, "defId", 1461859584, true))}))) );
					#line 675 "src/evtedor/Commands.hx"
					if (def != null) {
						#line 674 "src/evtedor/Commands.hx"
					}
					else {
						#line 674 "src/evtedor/Commands.hx"
						throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/Commands.hx:667: characters 26-71)");
					}
					#line 676 "src/evtedor/Commands.hx"
					// Also ends the loop when the item is already at its last level or its current
					// level has no upgrade defined.
					if ((global::haxe.lang.Runtime.compare(((object) ((int) (global::haxe.lang.Runtime.getField_f(item1, "level", 1919096196, true)) )), ((object) (((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(def, "levels", 609205871, true)) ).length - 1)) ) < 0) && (global::haxe.lang.Runtime.getField(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(def, "levels", 609205871, true)) ).__get(((int) (global::haxe.lang.Runtime.getField_f(item1, "level", 1919096196, true)) )), "upgrade", 1664201884, true) != null)) {
						#line 679 "src/evtedor/Commands.hx"
						object levelDef1 = ((object) (((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(def, "levels", 609205871, true)) ).__get(((int) (global::haxe.lang.Runtime.getField_f(item1, "level", 1919096196, true)) ))) );
						#line 680 "src/evtedor/Commands.hx"
						object upgrade1 = default(object);
						#line 681 "src/evtedor/Commands.hx"
						if (global::haxe.root.Reflect.hasField(levelDef1, "upgrade")) {
							#line 683 "src/evtedor/Commands.hx"
							upgrade1 = global::haxe.lang.Runtime.getField(levelDef1, "upgrade", 1664201884, true);
						}
						else {
							#line 685 "src/evtedor/Commands.hx"
							throw global::haxe.lang.HaxeException.wrap("Field \"upgrade\" is missing");
						}
						#line 687 "src/evtedor/Commands.hx"
						object restriction1 = global::haxe.root.Reflect.hasField(upgrade1, "restriction") ? global::haxe.lang.Runtime.getField(upgrade1, "restriction", 996864012, true) : null;
						#line 689 "src/evtedor/Commands.hx"
						// A missing restriction counts as met.
						if (restriction1 == null) {
							#line 694 "src/evtedor/Commands.hx"
							restrictionsMet = true;
						}
						else {
							#line 690 "src/evtedor/Commands.hx"
							restrictionsMet = _gthis.context.modules.restrictions.areRestrictionsMet(restriction1);
						}
					}
					else {
						#line 697 "src/evtedor/Commands.hx"
						restrictionsMet = false;
					}
				}
				else {
					#line 699 "src/evtedor/Commands.hx"
					restrictionsMet = false;
				}
				#line 702 "src/evtedor/Commands.hx"
				if (!restrictionsMet) {
					#line 704 "src/evtedor/Commands.hx"
					break;
				}
				#line 707 "src/evtedor/Commands.hx"
				object item = ((object) (_gthis.context.storage._get(new global::haxe.root.Array(new object[]{"map", "items", global::haxe.root.Std.@string(hqId)}))) );
				#line 710 "src/evtedor/Commands.hx"
				if (item != null) {
					#line 709 "src/evtedor/Commands.hx"
				}
				else {
					#line 709 "src/evtedor/Commands.hx"
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/Commands.hx:680: characters 23-68)");
				}
				#line 712 "src/evtedor/Commands.hx"
				// Items not yet in the upgrade state get a new instant upgrade paid with real. An
				// item already upgrading is finished through the speed-up path instead.
				if (!string.Equals(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(item, "state", 67859985, true), "stateId", 912399436, true)), "upgrade")) {
					#line 714 "src/evtedor/Commands.hx"
					_gthis.startMapItemUpgrade(hqId, true, true);
				}
				else {
					#line 718 "src/evtedor/Commands.hx"
					_gthis.speedUpMapItemUpgrade(hqId);
				}
				#line 720 "src/evtedor/Commands.hx"
				_gthis.context.modules.achievements.processAchievements(_gthis.commandTime);
			}
			#line 723 "src/evtedor/Commands.hx"
			// Collects the slot ids of training grounds that already exist, so that the optional
			// building step skips those slots.
			global::haxe.root.Array trainingGroundSlotIds = new global::haxe.root.Array();
			#line 725 "src/evtedor/Commands.hx"
			{
				#line 725 "src/evtedor/Commands.hx"
				int _g = 0;
				#line 725 "src/evtedor/Commands.hx"
				while (_g < itemIds.length) {
					#line 725 "src/evtedor/Commands.hx"
					string itemId = global::haxe.lang.Runtime.toString(itemIds.__get(_g));
					#line 725 "src/evtedor/Commands.hx"
					_g++;
					#line 727 "src/evtedor/Commands.hx"
					// The headquarters was handled above and is skipped here by comparing the
					// parsed key.
					if (global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(itemId)) == hqId) {
						#line 729 "src/evtedor/Commands.hx"
						continue;
					}
					#line 732 "src/evtedor/Commands.hx"
					// Same step loop as for the headquarters but with no target level: each item
					// is upgraded until it reaches its last level or its restrictions stop it.
					// Because the headquarters was raised first, restrictions that depend on it
					// can already be met.
					while (true) {
						#line 734 "src/evtedor/Commands.hx"
						bool restrictionsMet = false;
						#line 738 "src/evtedor/Commands.hx"
						int id = global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(itemId));
						#line 739 "src/evtedor/Commands.hx"
						object item1 = ((object) (_gthis.context.storage._get(new global::haxe.root.Array(new object[]{"map", "items", global::haxe.root.Std.@string(id)}))) );
						#line 742 "src/evtedor/Commands.hx"
						if (item1 != null) {
							#line 741 "src/evtedor/Commands.hx"
						}
						else {
							#line 741 "src/evtedor/Commands.hx"
							throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/Commands.hx:666: characters 23-68)");
						}
						#line 743 "src/evtedor/Commands.hx"
						object def = ((object) (_gthis.context.defs._get(new global::haxe.root.Array(new object[]{"mapItems", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(item1, "defId", 1461859584, true))}))) );
						#line 746 "src/evtedor/Commands.hx"
						if (def != null) {
							#line 745 "src/evtedor/Commands.hx"
						}
						else {
							#line 745 "src/evtedor/Commands.hx"
							throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/Commands.hx:667: characters 26-71)");
						}
						#line 747 "src/evtedor/Commands.hx"
						if ((global::haxe.lang.Runtime.compare(((object) ((int) (global::haxe.lang.Runtime.getField_f(item1, "level", 1919096196, true)) )), ((object) (((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(def, "levels", 609205871, true)) ).length - 1)) ) < 0) && (global::haxe.lang.Runtime.getField(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(def, "levels", 609205871, true)) ).__get(((int) (global::haxe.lang.Runtime.getField_f(item1, "level", 1919096196, true)) )), "upgrade", 1664201884, true) != null)) {
							#line 750 "src/evtedor/Commands.hx"
							object levelDef1 = ((object) (((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(def, "levels", 609205871, true)) ).__get(((int) (global::haxe.lang.Runtime.getField_f(item1, "level", 1919096196, true)) ))) );
							#line 751 "src/evtedor/Commands.hx"
							object upgrade1 = default(object);
							#line 752 "src/evtedor/Commands.hx"
							if (global::haxe.root.Reflect.hasField(levelDef1, "upgrade")) {
								#line 754 "src/evtedor/Commands.hx"
								upgrade1 = global::haxe.lang.Runtime.getField(levelDef1, "upgrade", 1664201884, true);
							}
							else {
								#line 756 "src/evtedor/Commands.hx"
								throw global::haxe.lang.HaxeException.wrap("Field \"upgrade\" is missing");
							}
							#line 758 "src/evtedor/Commands.hx"
							object restriction1 = global::haxe.root.Reflect.hasField(upgrade1, "restriction") ? global::haxe.lang.Runtime.getField(upgrade1, "restriction", 996864012, true) : null;
							#line 760 "src/evtedor/Commands.hx"
							if (restriction1 == null) {
								#line 765 "src/evtedor/Commands.hx"
								restrictionsMet = true;
							}
							else {
								#line 761 "src/evtedor/Commands.hx"
								restrictionsMet = _gthis.context.modules.restrictions.areRestrictionsMet(restriction1);
							}
						}
						else {
							#line 768 "src/evtedor/Commands.hx"
							restrictionsMet = false;
						}
						#line 773 "src/evtedor/Commands.hx"
						if (!restrictionsMet) {
							#line 775 "src/evtedor/Commands.hx"
							break;
						}
						#line 778 "src/evtedor/Commands.hx"
						int id1 = global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(itemId));
						#line 779 "src/evtedor/Commands.hx"
						object item = ((object) (_gthis.context.storage._get(new global::haxe.root.Array(new object[]{"map", "items", global::haxe.root.Std.@string(id1)}))) );
						#line 782 "src/evtedor/Commands.hx"
						if (item != null) {
							#line 781 "src/evtedor/Commands.hx"
						}
						else {
							#line 781 "src/evtedor/Commands.hx"
							throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/Commands.hx:680: characters 23-68)");
						}
						#line 783 "src/evtedor/Commands.hx"
						if (!string.Equals(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(item, "state", 67859985, true), "stateId", 912399436, true)), "upgrade")) {
							#line 785 "src/evtedor/Commands.hx"
							_gthis.startMapItemUpgrade(id1, true, true);
						}
						else {
							#line 789 "src/evtedor/Commands.hx"
							_gthis.speedUpMapItemUpgrade(id1);
						}
						#line 791 "src/evtedor/Commands.hx"
						_gthis.context.modules.achievements.processAchievements(_gthis.commandTime);
					}
					#line 794 "src/evtedor/Commands.hx"
					// The type check uses the item from the snapshot taken at the start. An
					// existing training ground without a slotId field throws.
					if (global::evtedor.CastTools.as_TrainingGround(global::haxe.root.Reflect.field(items, itemId)) != null) {
						#line 796 "src/evtedor/Commands.hx"
						object trainingGround = ((object) (global::haxe.root.Reflect.field(items, itemId)) );
						#line 798 "src/evtedor/Commands.hx"
						string slotId = default(string);
						#line 799 "src/evtedor/Commands.hx"
						if (global::haxe.root.Reflect.hasField(trainingGround, "slotId")) {
							#line 801 "src/evtedor/Commands.hx"
							slotId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(trainingGround, "slotId", 1946687865, true));
						}
						else {
							#line 803 "src/evtedor/Commands.hx"
							throw global::haxe.lang.HaxeException.wrap("Field \"slotId\" is missing");
						}
						#line 806 "src/evtedor/Commands.hx"
						trainingGroundSlotIds.push(slotId);
					}
				}
			}
			#line 810 "src/evtedor/Commands.hx"
			if (buyTrainingGrounds) {
				#line 813 "src/evtedor/Commands.hx"
				// Every slot definition of type trainingGround without an existing training ground
				// gets a new one, bought with real.
				object mapSlots = this.context.defs._get(new global::haxe.root.Array(new object[]{"mapSlots"}));
				#line 815 "src/evtedor/Commands.hx"
				{
					#line 815 "src/evtedor/Commands.hx"
					int _g = 0;
					#line 815 "src/evtedor/Commands.hx"
					global::haxe.root.Array _g1 = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(mapSlots);
					#line 815 "src/evtedor/Commands.hx"
					while (_g < _g1.length) {
						#line 815 "src/evtedor/Commands.hx"
						string slotDefId = global::haxe.lang.Runtime.toString(_g1.__get(_g));
						#line 815 "src/evtedor/Commands.hx"
						_g++;
						#line 816 "src/evtedor/Commands.hx"
						if (!string.Equals(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.field(mapSlots, slotDefId), "type", 1292432058, true)), "trainingGround")) {
							#line 818 "src/evtedor/Commands.hx"
							continue;
						}
						#line 821 "src/evtedor/Commands.hx"
						// Occupied slots are skipped, so running the command again does not build
						// a second training ground in the same slot.
						if (trainingGroundSlotIds.indexOf(slotDefId, null) != -1) {
							#line 823 "src/evtedor/Commands.hx"
							continue;
						}
						#line 826 "src/evtedor/Commands.hx"
						this.context.modules.map.createItem(this.commandTime, "trainingGround", 0, 0, true, slotDefId);
						#line 828 "src/evtedor/Commands.hx"
						// The new item's id is taken from map/lastItemId right after createItem.
						// The upgrade loop below then works on that id.
						object _g4 = this.context.storage._get(new global::haxe.root.Array(new object[]{"map", "lastItemId"}));
						#line 830 "src/evtedor/Commands.hx"
						int lastItemId = 0;
						#line 831 "src/evtedor/Commands.hx"
						if (_g4 != null) {
							#line 830 "src/evtedor/Commands.hx"
							lastItemId = global::haxe.lang.Runtime.toInt(_g4);
						}
						else {
							#line 833 "src/evtedor/Commands.hx"
							throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/Commands.hx:709: characters 29-71)");
						}
						#line 835 "src/evtedor/Commands.hx"
						// Same step loop again, applied to the newly built training ground.
						while (true) {
							#line 837 "src/evtedor/Commands.hx"
							bool restrictionsMet = false;
							#line 841 "src/evtedor/Commands.hx"
							object item1 = ((object) (_gthis.context.storage._get(new global::haxe.root.Array(new object[]{"map", "items", global::haxe.root.Std.@string(lastItemId)}))) );
							#line 844 "src/evtedor/Commands.hx"
							if (item1 != null) {
								#line 843 "src/evtedor/Commands.hx"
							}
							else {
								#line 843 "src/evtedor/Commands.hx"
								throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/Commands.hx:666: characters 23-68)");
							}
							#line 845 "src/evtedor/Commands.hx"
							object def = ((object) (_gthis.context.defs._get(new global::haxe.root.Array(new object[]{"mapItems", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(item1, "defId", 1461859584, true))}))) );
							#line 848 "src/evtedor/Commands.hx"
							if (def != null) {
								#line 847 "src/evtedor/Commands.hx"
							}
							else {
								#line 847 "src/evtedor/Commands.hx"
								throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/Commands.hx:667: characters 26-71)");
							}
							#line 849 "src/evtedor/Commands.hx"
							if ((global::haxe.lang.Runtime.compare(((object) ((int) (global::haxe.lang.Runtime.getField_f(item1, "level", 1919096196, true)) )), ((object) (((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(def, "levels", 609205871, true)) ).length - 1)) ) < 0) && (global::haxe.lang.Runtime.getField(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(def, "levels", 609205871, true)) ).__get(((int) (global::haxe.lang.Runtime.getField_f(item1, "level", 1919096196, true)) )), "upgrade", 1664201884, true) != null)) {
								#line 852 "src/evtedor/Commands.hx"
								object levelDef1 = ((object) (((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(def, "levels", 609205871, true)) ).__get(((int) (global::haxe.lang.Runtime.getField_f(item1, "level", 1919096196, true)) ))) );
								#line 853 "src/evtedor/Commands.hx"
								object upgrade1 = default(object);
								#line 854 "src/evtedor/Commands.hx"
								if (global::haxe.root.Reflect.hasField(levelDef1, "upgrade")) {
									#line 856 "src/evtedor/Commands.hx"
									upgrade1 = global::haxe.lang.Runtime.getField(levelDef1, "upgrade", 1664201884, true);
								}
								else {
									#line 858 "src/evtedor/Commands.hx"
									throw global::haxe.lang.HaxeException.wrap("Field \"upgrade\" is missing");
								}
								#line 860 "src/evtedor/Commands.hx"
								object restriction1 = global::haxe.root.Reflect.hasField(upgrade1, "restriction") ? global::haxe.lang.Runtime.getField(upgrade1, "restriction", 996864012, true) : null;
								#line 862 "src/evtedor/Commands.hx"
								if (restriction1 == null) {
									#line 867 "src/evtedor/Commands.hx"
									restrictionsMet = true;
								}
								else {
									#line 863 "src/evtedor/Commands.hx"
									restrictionsMet = _gthis.context.modules.restrictions.areRestrictionsMet(restriction1);
								}
							}
							else {
								#line 870 "src/evtedor/Commands.hx"
								restrictionsMet = false;
							}
							#line 875 "src/evtedor/Commands.hx"
							if (!restrictionsMet) {
								#line 877 "src/evtedor/Commands.hx"
								break;
							}
							#line 880 "src/evtedor/Commands.hx"
							object item = ((object) (_gthis.context.storage._get(new global::haxe.root.Array(new object[]{"map", "items", global::haxe.root.Std.@string(lastItemId)}))) );
							#line 883 "src/evtedor/Commands.hx"
							if (item != null) {
								#line 882 "src/evtedor/Commands.hx"
							}
							else {
								#line 882 "src/evtedor/Commands.hx"
								throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/Commands.hx:680: characters 23-68)");
							}
							#line 885 "src/evtedor/Commands.hx"
							if (!string.Equals(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(item, "state", 67859985, true), "stateId", 912399436, true)), "upgrade")) {
								#line 887 "src/evtedor/Commands.hx"
								_gthis.startMapItemUpgrade(lastItemId, true, true);
							}
							else {
								#line 891 "src/evtedor/Commands.hx"
								_gthis.speedUpMapItemUpgrade(lastItemId);
							}
							#line 893 "src/evtedor/Commands.hx"
							_gthis.context.modules.achievements.processAchievements(_gthis.commandTime);
						}
					}
				}
			}
			}
			#line default
		}
		
		
		/// <summary>
		/// Calls rebuild on the change handler of the map storage.
		/// </summary>
		public virtual void test_test_test_rebuildIndexes() {
			unchecked {
			#line 898 "src/evtedor/Commands.hx"
			this.context.mapStorage.changeHandler.rebuild();
			}
			#line default
		}
		
		
		/// <summary>
		/// Toggles ownership of an open global map cell between the current user and an NPC map. A
		/// missing userId throws a null-value error.
		/// </summary>
		public virtual void test_test_test_changeOwner(string cellId) {
			unchecked {
			#line 901 "src/evtedor/Commands.hx"
			string userId = global::haxe.lang.Runtime.toString(this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "userId"})));
			#line 902 "src/evtedor/Commands.hx"
			if (!string.Equals(userId, null)) {
				#line 905 "src/evtedor/Commands.hx"
			}
			else {
				#line 905 "src/evtedor/Commands.hx"
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/Commands.hx:721: characters 23-62)");
			}
			#line 906 "src/evtedor/Commands.hx"
			string ownerId = global::haxe.lang.Runtime.toString(this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "globalMap", "openCells", cellId, "playerId"})));
			#line 908 "src/evtedor/Commands.hx"
			// A missing owner is replaced by "-1" before the comparison, so an unowned cell never
			// matches and is given to the user. A cell the user owns loses its playerId and gets
			// npcMapId "npc1" instead.
			if (string.Equals(userId, !string.Equals(ownerId, null) ? (ownerId) : "-1")) {
				#line 910 "src/evtedor/Commands.hx"
				this.context.storage._delete(new global::haxe.root.Array(new object[]{"self", "globalMap", "openCells", cellId, "playerId"}));
				#line 911 "src/evtedor/Commands.hx"
				this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "globalMap", "openCells", cellId, "npcMapId"}), "npc1");
			}
			else {
				#line 913 "src/evtedor/Commands.hx"
				// The else branch only sets playerId; any npcMapId already on the cell is left in
				// place.
				this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "globalMap", "openCells", cellId, "playerId"}), userId);
			}
			}
			#line default
		}
		
		
		/// <summary>
		/// Always changes the rating by exactly +1.
		/// </summary>
		public virtual void test_test_test_addRating() {
			unchecked {
			#line 917 "src/evtedor/Commands.hx"
			this.context.modules.player.changeRating(1);
			}
			#line default
		}
		
		
		/// <summary>
		/// Applies plundering to the map at commandTime.
		/// </summary>
		public virtual void test_test_test_Plundering() {
			unchecked {
			#line 921 "src/evtedor/Commands.hx"
			this.context.modules.map.applyPlundering(this.commandTime);
			}
			#line default
		}
		
		
		/// <summary>
		/// Calls test_spawnBase on the global map module at commandTime.
		/// </summary>
		public virtual void test_test_test_SpawnBase() {
			unchecked {
			#line 925 "src/evtedor/Commands.hx"
			this.context.modules.globalMap.test_spawnBase(this.commandTime);
			}
			#line default
		}
		
		
		/// <summary>
		/// Marks every stored hero as dead at commandTime. A missing heroes map throws a null-value
		/// error.
		/// </summary>
		public virtual void test_test_test_killheroes() {
			unchecked {
			#line 928 "src/evtedor/Commands.hx"
			global::evtedor.Commands _gthis = this;
			#line 929 "src/evtedor/Commands.hx"
			object heroesDict = ((object) (this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "heroes"}))) );
			#line 930 "src/evtedor/Commands.hx"
			if (heroesDict != null) {
				#line 933 "src/evtedor/Commands.hx"
			}
			else {
				#line 933 "src/evtedor/Commands.hx"
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/Commands.hx:745: characters 24-63)");
			}
			#line 934 "src/evtedor/Commands.hx"
			global::haxe.root.Array heroDefIdList = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(heroesDict);
			#line 935 "src/evtedor/Commands.hx"
			{
				#line 935 "src/evtedor/Commands.hx"
				int _g = 0;
				#line 935 "src/evtedor/Commands.hx"
				while (_g < heroDefIdList.length) {
					#line 935 "src/evtedor/Commands.hx"
					string heroDefId = global::haxe.lang.Runtime.toString(heroDefIdList.__get(_g));
					#line 935 "src/evtedor/Commands.hx"
					_g++;
					#line 936 "src/evtedor/Commands.hx"
					_gthis.context.modules.heroes.markHeroDead(_gthis.commandTime, heroDefId);
				}
			}
			}
			#line default
		}
		
		
		/// <summary>
		/// Writes the value straight into storage; no change reason is recorded and no player
		/// module code runs.
		/// </summary>
		public virtual void test_test_test_SetResource(string resource, int value) {
			unchecked {
			#line 939 "src/evtedor/Commands.hx"
			this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "player", "resources", resource}), value);
			}
			#line default
		}
		
		
		/// <summary>
		/// Sets experience by adding the difference through addExp with the Tutorial reason, rather
		/// than writing the value directly. With a stored exp of 500 and a value of 1200, addExp
		/// receives 700. A lower value gives a negative amount. A missing exp throws.
		/// </summary>
		public virtual void test_test_test_SetExp(int value) {
			unchecked {
			#line 942 "src/evtedor/Commands.hx"
			object _g = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "player", "exp"}));
			#line 943 "src/evtedor/Commands.hx"
			int lastValue = 0;
			#line 944 "src/evtedor/Commands.hx"
			if (_g != null) {
				#line 943 "src/evtedor/Commands.hx"
				lastValue = global::haxe.lang.Runtime.toInt(_g);
			}
			else {
				#line 946 "src/evtedor/Commands.hx"
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/Commands.hx:755: characters 18-61)");
			}
			#line 947 "src/evtedor/Commands.hx"
			this.context.modules.player.addExp((value - lastValue), global::evtedor.ResourceChangeReason.Tutorial);
			}
			#line default
		}
		
		
		/// <summary>
		/// Works the same way as SetExp, but a missing rating counts as 0. With a value of 50 and a
		/// stored rating of 20, changeRating receives 30.
		/// </summary>
		public virtual void test_test_test_SetRating(int value) {
			unchecked {
			#line 950 "src/evtedor/Commands.hx"
			object lastValue = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "player", "rating"}));
			#line 952 "src/evtedor/Commands.hx"
			this.context.modules.player.changeRating(value - global::haxe.lang.Runtime.toInt((((object) (lastValue) ) != null) ? (lastValue) : (0)));
			}
			#line default
		}
		
		
		/// <summary>
		/// Unlike SetRating, this writes the NPC rating straight into storage.
		/// </summary>
		public virtual void test_test_test_SetNpcRating(int value) {
			unchecked {
			#line 955 "src/evtedor/Commands.hx"
			this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "player", "npcRating"}), value);
			}
			#line default
		}
		
		
		/// <summary>
		/// Opens all global map cells at commandTime through the global map module.
		/// </summary>
		public virtual void test_test_test_openAllCells() {
			unchecked {
			#line 958 "src/evtedor/Commands.hx"
			this.context.modules.globalMap.test_test_test_openAllCells(this.commandTime);
			}
			#line default
		}
		
		
		/// <summary>
		/// Gives every map item except obstacles, hero places and hero tombs a damage state with
		/// the given remaining health. The value is read on the 0 to 10000 scale that
		/// applyBuildingDamage uses.
		/// </summary>
		public virtual void test_test_test_fuckUpBuildings(int damage) {
			unchecked {
			#line 961 "src/evtedor/Commands.hx"
			if (damage < 0) {
				#line 963 "src/evtedor/Commands.hx"
				// Negative input is clamped to 0, the most damaged value. Values above 10000 are
				// not clamped.
				damage = 0;
			}
			#line 965 "src/evtedor/Commands.hx"
			object items = ((object) (this.context.storage._get(new global::haxe.root.Array(new object[]{"map", "items"}))) );
			#line 967 "src/evtedor/Commands.hx"
			if (items != null) {
				#line 970 "src/evtedor/Commands.hx"
			}
			else {
				#line 970 "src/evtedor/Commands.hx"
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/Commands.hx:774: characters 23-60)");
			}
			#line 971 "src/evtedor/Commands.hx"
			global::haxe.root.Array itemIds = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(items);
			#line 972 "src/evtedor/Commands.hx"
			{
				#line 972 "src/evtedor/Commands.hx"
				int _g = 0;
				#line 972 "src/evtedor/Commands.hx"
				while (_g < itemIds.length) {
					#line 972 "src/evtedor/Commands.hx"
					string itemId = global::haxe.lang.Runtime.toString(itemIds.__get(_g));
					#line 972 "src/evtedor/Commands.hx"
					_g++;
					#line 973 "src/evtedor/Commands.hx"
					object item = ((object) (global::haxe.root.Reflect.field(items, itemId)) );
					#line 975 "src/evtedor/Commands.hx"
					// The item type is looked up in CastTools.defTypeRegistry under "MapItemDef."
					// followed by the defId. Items with any of the three listed types are skipped.
					if (((!string.Equals(global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.field(global::evtedor.CastTools.defTypeRegistry, global::haxe.lang.Runtime.concat("MapItemDef.", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(item, "defId", 1461859584, true))))), "ObstacleDef")) && (!string.Equals(global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.field(global::evtedor.CastTools.defTypeRegistry, global::haxe.lang.Runtime.concat("MapItemDef.", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(item, "defId", 1461859584, true))))), "HeroPlaceDef"))) && (!string.Equals(global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.field(global::evtedor.CastTools.defTypeRegistry, global::haxe.lang.Runtime.concat("MapItemDef.", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(item, "defId", 1461859584, true))))), "HeroTombDef"))) {
						#line 976 "src/evtedor/Commands.hx"
						this.applyBuildingDamage(item, damage);
					}
				}
			}
			}
			#line default
		}
		
		
		public virtual void test_test_test_SpawnTombs() {
			unchecked {
			#line 979 "src/evtedor/Commands.hx"
			// Creates one tomb at commandTime from a fixed two-field numeric object and the string
			// "rare".
			this.context.modules.map.createHeroTomb(this.commandTime, new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{120, 121}, new double[]{21.0, 12.0}), "rare");
			}
			#line default
		}
		
		
		public virtual void test_test_test_KillThemAll() {
			unchecked {
			#line 987 "src/evtedor/Commands.hx"
			this.context.modules.globalMap.test_test_test_KillThemAll(this.commandTime);
			}
			#line default
		}
		
		
		/// <summary>
		/// The add-hero, unlock-actions and free-chest test commands forward to test methods of the
		/// matching module.
		/// </summary>
		public virtual void test_test_test_AddHero(string heroId) {
			unchecked {
			#line 990 "src/evtedor/Commands.hx"
			this.context.modules.heroes.test_test_test_AddHero(heroId);
			}
			#line default
		}
		
		
		public virtual void test_test_test_UnlockAllActions() {
			unchecked {
			#line 993 "src/evtedor/Commands.hx"
			this.context.modules.research.test_test_test_UnlockAllActions();
			}
			#line default
		}
		
		
		public virtual void test_getFreeChestRightNow() {
			unchecked {
			#line 997 "src/evtedor/Commands.hx"
			this.context.modules.chests.test_getFreeChestRightNow(this.commandTime);
			}
			#line default
		}
		
		
		public virtual void test_test_test_VideoOfferSpawnNow() {
			unchecked {
			#line 1000 "src/evtedor/Commands.hx"
			this.context.modules.videoOffers.test_test_test_SpawnNow(this.commandTime);
			}
			#line default
		}
		
		
		public virtual void test_test_test_ForceStartTutorial(string name) {
			unchecked {
			#line 1003 "src/evtedor/Commands.hx"
			// Sets the tutorial stage directly by name.
			this.context.modules.tutorial.setTutorStage(name);
			}
			#line default
		}
		
		
		/// <summary>
		/// The three perk commands add one perk, remove one perk, or remove all perks through the
		/// perks module.
		/// </summary>
		public virtual void test_test_test_AddPerk(string id) {
			unchecked {
			#line 1006 "src/evtedor/Commands.hx"
			this.context.modules.perks.@add(id);
			}
			#line default
		}
		
		
		public virtual void test_test_test_RemovePerk(string id) {
			unchecked {
			#line 1009 "src/evtedor/Commands.hx"
			this.context.modules.perks.@remove(id);
			}
			#line default
		}
		
		
		public virtual void test_test_test_RemoveAllPerks() {
			unchecked {
			#line 1012 "src/evtedor/Commands.hx"
			this.context.modules.perks.removeAll();
			}
			#line default
		}
		
		
		public virtual void test_test_test_EndLocalOffer() {
			unchecked {
			#line 1015 "src/evtedor/Commands.hx"
			// Writes 0 to self/offers/local/endTime. Any check comparing the current time with
			// this end time then sees it as already passed.
			this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "offers", "local", "endTime"}), 0);
			}
			#line default
		}
		
		
		public virtual void test_test_test_ResetClanDonateResourcesLimit() {
			unchecked {
			#line 1018 "src/evtedor/Commands.hx"
			// Calls the plain reset, not the try or ForReal variants used by the client commands.
			this.context.modules.player.resetClanDonateResourcesLimit();
			}
			#line default
		}
		
		
		public virtual void test_test_test_SetClanDonateExp(int value) {
			unchecked {
			#line 1021 "src/evtedor/Commands.hx"
			// Both of these test commands write their value straight into storage without any
			// module logic.
			this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "player", "clanDonateExp"}), value);
			}
			#line default
		}
		
		
		public virtual void test_test_test_SetClanWarRewards(string resType, int value) {
			unchecked {
			#line 1024 "src/evtedor/Commands.hx"
			this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "clanWarRewards", resType}), value);
			}
			#line default
		}
		
		
		/// <summary>
		/// The clone count is passed through unchanged.
		/// </summary>
		public virtual void test_test_test_cloneLastBattleReport(int count) {
			unchecked {
			#line 1027 "src/evtedor/Commands.hx"
			this.context.modules.battleReports.test_cloneLastBattleReport(count);
			}
			#line default
		}
		
		
		public virtual void test_test_test_dropState() {
			unchecked {
			#line 1030 "src/evtedor/Commands.hx"
			// Overwrites self/authKey with an empty string. Nothing else in storage is touched.
			this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "authKey"}), string.Empty);
			}
			#line default
		}
		
		
		/// <summary>
		/// Adds every hero definition the player does not own yet. Owned heroes are matched by key,
		/// so existing heroes are never added twice. A null duplicate mode is passed.
		/// </summary>
		public virtual void test_test_test_addAllHeroes() {
			unchecked {
			#line 1033 "src/evtedor/Commands.hx"
			global::haxe.root.Array heroIds = new global::haxe.root.Array();
			#line 1034 "src/evtedor/Commands.hx"
			object heroesMap = ((object) (this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "heroes"}))) );
			#line 1035 "src/evtedor/Commands.hx"
			if (heroesMap != null) {
				#line 1037 "src/evtedor/Commands.hx"
				// Without a heroes map the owned list stays empty, and every defined hero is
				// added.
				heroIds = global::haxe.root.Reflect.fields(heroesMap);
			}
			#line 1040 "src/evtedor/Commands.hx"
			object heroDefIdMap = this.context.defs._get(new global::haxe.root.Array(new object[]{"heroes"}));
			#line 1041 "src/evtedor/Commands.hx"
			{
				#line 1041 "src/evtedor/Commands.hx"
				int _g = 0;
				#line 1041 "src/evtedor/Commands.hx"
				global::haxe.root.Array _g1 = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(heroDefIdMap);
				#line 1041 "src/evtedor/Commands.hx"
				while (_g < _g1.length) {
					#line 1041 "src/evtedor/Commands.hx"
					string heroDefId = global::haxe.lang.Runtime.toString(_g1.__get(_g));
					#line 1041 "src/evtedor/Commands.hx"
					_g++;
					#line 1042 "src/evtedor/Commands.hx"
					if (heroIds.indexOf(heroDefId, null) == -1) {
						#line 1044 "src/evtedor/Commands.hx"
						this.context.modules.heroes.addHero(heroDefId, default(object), null);
					}
				}
			}
			}
			#line default
		}
		
		
		/// <summary>
		/// Raises each owned hero by exactly one level per call, up to the maximum level for its
		/// rarity. With a level of 3 and a maximum of 10, the stored level becomes 4. A hero
		/// already at or above the maximum is skipped.
		/// </summary>
		public virtual void test_test_test_levelUpAllHeroes() {
			unchecked {
			#line 1047 "src/evtedor/Commands.hx"
			global::haxe.root.Array heroes = new global::haxe.root.Array();
			#line 1048 "src/evtedor/Commands.hx"
			object heroesMap = ((object) (this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "heroes"}))) );
			#line 1049 "src/evtedor/Commands.hx"
			if (heroesMap != null) {
				#line 1052 "src/evtedor/Commands.hx"
				heroes = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(heroesMap);
			}
			#line 1055 "src/evtedor/Commands.hx"
			{
				#line 1055 "src/evtedor/Commands.hx"
				int _g = 0;
				#line 1055 "src/evtedor/Commands.hx"
				while (_g < heroes.length) {
					#line 1055 "src/evtedor/Commands.hx"
					string hero = global::haxe.lang.Runtime.toString(heroes.__get(_g));
					#line 1055 "src/evtedor/Commands.hx"
					_g++;
					#line 1056 "src/evtedor/Commands.hx"
					object heroDef = this.context.defs._get(new global::haxe.root.Array(new object[]{"heroes", hero}));
					#line 1058 "src/evtedor/Commands.hx"
					if (heroDef != null) {
						#line 1061 "src/evtedor/Commands.hx"
					}
					else {
						#line 1061 "src/evtedor/Commands.hx"
						throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/Commands.hx:864: characters 22-57)");
					}
					#line 1063 "src/evtedor/Commands.hx"
					int maxLevel = ((int) (global::haxe.lang.Runtime.getField_f(this.context.modules.heroes.getMaxHeroLevel(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(heroDef, "rarity", 976735275, true))), "level", 1919096196, true)) );
					#line 1065 "src/evtedor/Commands.hx"
					object _g2 = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "heroes", hero, "level"}));
					#line 1066 "src/evtedor/Commands.hx"
					int heroLevel = 0;
					#line 1068 "src/evtedor/Commands.hx"
					if (_g2 != null) {
						#line 1066 "src/evtedor/Commands.hx"
						heroLevel = global::haxe.lang.Runtime.toInt(_g2);
					}
					else {
						#line 1070 "src/evtedor/Commands.hx"
						// A hero entry without a level throws a null-value error and stops the
						// loop. Heroes handled earlier in this call keep their new level.
						throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/Commands.hx:866: characters 24-73)");
					}
					#line 1072 "src/evtedor/Commands.hx"
					if (heroLevel >= maxLevel) {
						#line 1074 "src/evtedor/Commands.hx"
						continue;
					}
					#line 1077 "src/evtedor/Commands.hx"
					this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "heroes", hero, "level"}), heroLevel + 1);
				}
			}
			}
			#line default
		}
		
		
		/// <summary>
		/// Fuses one duplicate into each owned hero whose fusion counter is below maxFusionCount
		/// for its rarity in heroBoost. A missing counter counts as 0. One call adds at most one
		/// fusion per hero.
		/// </summary>
		public virtual void test_test_test_fuseAllHeroes() {
			unchecked {
			#line 1080 "src/evtedor/Commands.hx"
			global::evtedor.Commands _gthis = this;
			#line 1081 "src/evtedor/Commands.hx"
			global::haxe.root.Array heroes = new global::haxe.root.Array();
			#line 1082 "src/evtedor/Commands.hx"
			object heroesMap = ((object) (this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "heroes"}))) );
			#line 1083 "src/evtedor/Commands.hx"
			if (heroesMap != null) {
				#line 1086 "src/evtedor/Commands.hx"
				heroes = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(heroesMap);
			}
			#line 1089 "src/evtedor/Commands.hx"
			object boostDefMap = this.context.defs._get(new global::haxe.root.Array(new object[]{"heroBoost"}));
			#line 1090 "src/evtedor/Commands.hx"
			{
				#line 1090 "src/evtedor/Commands.hx"
				int _g = 0;
				#line 1090 "src/evtedor/Commands.hx"
				while (_g < heroes.length) {
					#line 1090 "src/evtedor/Commands.hx"
					string hero = global::haxe.lang.Runtime.toString(heroes.__get(_g));
					#line 1090 "src/evtedor/Commands.hx"
					_g++;
					#line 1091 "src/evtedor/Commands.hx"
					object heroDef = _gthis.context.defs._get(new global::haxe.root.Array(new object[]{"heroes", hero}));
					#line 1093 "src/evtedor/Commands.hx"
					if (heroDef != null) {
						#line 1096 "src/evtedor/Commands.hx"
					}
					else {
						#line 1096 "src/evtedor/Commands.hx"
						throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/Commands.hx:880: characters 22-57)");
					}
					#line 1098 "src/evtedor/Commands.hx"
					int maxFusionCount = ((int) (global::haxe.lang.Runtime.getField_f(global::haxe.root.Reflect.field(boostDefMap, global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(heroDef, "rarity", 976735275, true))), "maxFusionCount", 1528130023, true)) );
					#line 1100 "src/evtedor/Commands.hx"
					object fusionCounter = ((object) (_gthis.context.storage._get(new global::haxe.root.Array(new object[]{"self", "heroes", hero, "fusionCounter"}))) );
					#line 1101 "src/evtedor/Commands.hx"
					if (global::haxe.lang.Runtime.toInt((((object) (fusionCounter) ) != null) ? (fusionCounter) : (0)) >= maxFusionCount) {
						#line 1103 "src/evtedor/Commands.hx"
						continue;
					}
					#line 1106 "src/evtedor/Commands.hx"
					// The hero's own definition id is added again in Fuse mode, which is what
					// raises its fusion count.
					_gthis.context.modules.heroes.addHero(hero, default(object), global::evtedor.modules.heroModule.AddHeroDuplicateMode.Fuse);
				}
			}
			}
			#line default
		}
		
		
		public virtual object _execute(string name, global::haxe.root.Array args) {
			// To add a command, write its method and add a case here with the same argument order.
			// A name that is not listed here and not claimed by the tutorial ends in the default
			// error.
			switch (name) {
				case "AddTutorialBattleCoins":
				{
					this.AddTutorialBattleCoins();
					return default(object);
				}
				
				
				case "AddTutorialOpenCellCoins":
				{
					this.AddTutorialOpenCellCoins();
					return default(object);
				}
				
				
				case "abortActionUpgrade":
				{
					this.abortActionUpgrade(global::haxe.lang.Runtime.toString(args.__get(0)));
					return default(object);
				}
				
				
				case "abortMapItemBuilding":
				{
					this.abortMapItemBuilding(global::haxe.lang.Runtime.toInt(args.__get(0)));
					return default(object);
				}
				
				
				case "abortMapItemUpgrade":
				{
					this.abortMapItemUpgrade(global::haxe.lang.Runtime.toInt(args.__get(0)));
					return default(object);
				}
				
				
				case "abortMineUpgrade":
				{
					this.abortMineUpgrade(global::haxe.lang.Runtime.toString(args.__get(0)));
					return default(object);
				}
				
				
				case "abortTraining":
				{
					this.abortTraining(global::haxe.lang.Runtime.toInt(args.__get(0)));
					return default(object);
				}
				
				
				case "abortUnitUpgrade":
				{
					this.abortUnitUpgrade(global::haxe.lang.Runtime.toString(args.__get(0)));
					return default(object);
				}
				
				
				case "activateBuff":
				{
					this.activateBuff(global::haxe.lang.Runtime.toString(args.__get(0)), global::haxe.lang.Runtime.toBool(args.__get(1)));
					return default(object);
				}
				
				
				case "addHeroToTrainingGround":
				{
					this.addHeroToTrainingGround(global::haxe.lang.Runtime.toInt(args.__get(0)), global::haxe.lang.Runtime.toString(args.__get(1)));
					return default(object);
				}
				
				
				case "applyFacebookReward":
				{
					this.applyFacebookReward(global::haxe.lang.Runtime.toBool(args.__get(0)));
					return default(object);
				}
				
				
				case "applyMineCapture":
				{
					this.applyMineCapture();
					return default(object);
				}
				
				
				case "battleEnd":
				{
					// One of the few cases that return a value. The others are boostHero,
					// claimInboxMessageRewards, collectDailyQuestReward, openChest and
					// receiveTournamentReward.
					return this.battleEnd(((global::haxe.root.Array) (args.__get(0)) ), global::haxe.lang.Runtime.toInt(args.__get(1)));
				}
				
				
				case "battleRetreat":
				{
					this.battleRetreat();
					return default(object);
				}
				
				
				case "boostHero":
				{
					// The second argument, consumables, is passed without any conversion.
					return this.boostHero(global::haxe.lang.Runtime.toString(args.__get(0)), args.__get(1), ((global::haxe.root.Array) (args.__get(2)) ), global::haxe.lang.Runtime.toBool(args.__get(3)));
				}
				
				
				case "buyChest":
				{
					this.buyChest(global::haxe.lang.Runtime.toString(args.__get(0)));
					return default(object);
				}
				
				
				case "buyChestPack":
				{
					this.buyChestPack(global::haxe.lang.Runtime.toString(args.__get(0)));
					return default(object);
				}
				
				
				case "buyMapItem":
				{
					this.buyMapItem(global::haxe.lang.Runtime.toString(args.__get(0)), global::haxe.lang.Runtime.toInt(args.__get(1)), global::haxe.lang.Runtime.toInt(args.__get(2)), global::haxe.lang.Runtime.toBool(args.__get(3)));
					return default(object);
				}
				
				
				case "buyMapItemInSlot":
				{
					this.buyMapItemInSlot(global::haxe.lang.Runtime.toString(args.__get(0)), global::haxe.lang.Runtime.toString(args.__get(1)), global::haxe.lang.Runtime.toBool(args.__get(2)));
					return default(object);
				}
				
				
				case "changeEnemy":
				{
					this.changeEnemy(global::haxe.lang.Runtime.toString(args.__get(0)));
					return default(object);
				}
				
				
				case "claimFreeChest":
				{
					this.claimFreeChest();
					return default(object);
				}
				
				
				case "claimInboxMessageRewards":
				{
					return this.claimInboxMessageRewards(global::haxe.lang.Runtime.toString(args.__get(0)));
				}
				
				
				case "claimLevelReward":
				{
					this.claimLevelReward(global::haxe.lang.Runtime.toString(args.__get(0)));
					return default(object);
				}
				
				
				case "claimRegisterReward":
				{
					this.claimRegisterReward(global::haxe.lang.Runtime.toInt(args.__get(0)));
					return default(object);
				}
				
				
				case "claimUniqueFreeChest":
				{
					this.claimUniqueFreeChest(global::haxe.lang.Runtime.toInt(args.__get(0)));
					return default(object);
				}
				
				
				case "clearCurrentAdviceId":
				{
					this.clearCurrentAdviceId();
					return default(object);
				}
				
				
				case "clearLastPackBought":
				{
					this.clearLastPackBought(global::haxe.lang.Runtime.toString(args.__get(0)));
					return default(object);
				}
				
				
				case "clearMapItemDamage":
				{
					this.clearMapItemDamage(global::haxe.lang.Runtime.toInt(args.__get(0)));
					return default(object);
				}
				
				
				case "clearObstacle":
				{
					this.clearObstacle(global::haxe.lang.Runtime.toInt(args.__get(0)), global::haxe.lang.Runtime.toBool(args.__get(1)));
					return default(object);
				}
				
				
				case "collectAchievementReward":
				{
					this.collectAchievementReward(global::haxe.lang.Runtime.toString(args.__get(0)));
					return default(object);
				}
				
				
				case "collectClanWarReward":
				{
					this.collectClanWarReward();
					return default(object);
				}
				
				
				case "collectDailyQuestReward":
				{
					return this.collectDailyQuestReward(global::haxe.lang.Runtime.toString(args.__get(0)));
				}
				
				
				case "collectHeroTombs":
				{
					this.collectHeroTombs();
					return default(object);
				}
				
				
				case "collectResource":
				{
					this.collectResource(global::haxe.lang.Runtime.toInt(args.__get(0)));
					return default(object);
				}
				
				
				case "collectTribute":
				{
					this.collectTribute(global::haxe.lang.Runtime.toString(args.__get(0)));
					return default(object);
				}
				
				
				case "createClan":
				{
					// createClan reads seven positional arguments, more than any other command:
					// name, description, open flag, minimum level, minimum rating, logo and
					// spendReal.
					this.createClan(global::haxe.lang.Runtime.toString(args.__get(0)), global::haxe.lang.Runtime.toString(args.__get(1)), global::haxe.lang.Runtime.toBool(args.__get(2)), global::haxe.lang.Runtime.toInt(args.__get(3)), global::haxe.lang.Runtime.toInt(args.__get(4)), global::haxe.lang.Runtime.toInt(args.__get(5)), global::haxe.lang.Runtime.toBool(args.__get(6)));
					return default(object);
				}
				
				
				case "deactivateBuff":
				{
					this.deactivateBuff(global::haxe.lang.Runtime.toString(args.__get(0)));
					return default(object);
				}
				
				
				case "deleteInboxMessage":
				{
					this.deleteInboxMessage(global::haxe.lang.Runtime.toString(args.__get(0)));
					return default(object);
				}
				
				
				case "finishActionUpgrade":
				{
					this.finishActionUpgrade(global::haxe.lang.Runtime.toString(args.__get(0)));
					return default(object);
				}
				
				
				case "finishKeyMapItemRepair":
				{
					this.finishKeyMapItemRepair(global::haxe.lang.Runtime.toString(args.__get(0)));
					return default(object);
				}
				
				
				case "finishMapItemBuilding":
				{
					this.finishMapItemBuilding(global::haxe.lang.Runtime.toInt(args.__get(0)));
					return default(object);
				}
				
				
				case "finishMapItemUpgrade":
				{
					this.finishMapItemUpgrade(global::haxe.lang.Runtime.toInt(args.__get(0)));
					return default(object);
				}
				
				
				case "finishMineUpgrade":
				{
					this.finishMineUpgrade(global::haxe.lang.Runtime.toString(args.__get(0)));
					return default(object);
				}
				
				
				case "finishUnitUpgrade":
				{
					this.finishUnitUpgrade(global::haxe.lang.Runtime.toString(args.__get(0)));
					return default(object);
				}
				
				
				case "inviteFbFriends":
				{
					this.inviteFbFriends(global::haxe.lang.Runtime.toString(args.__get(0)), ((global::haxe.root.Array) (args.__get(1)) ));
					return default(object);
				}
				
				
				case "markDailyQuestsAsSeen":
				{
					this.markDailyQuestsAsSeen();
					return default(object);
				}
				
				
				case "markInboxMessageAsViewed":
				{
					this.markInboxMessageAsViewed(global::haxe.lang.Runtime.toString(args.__get(0)));
					return default(object);
				}
				
				
				case "markReportsAsViewed":
				{
					this.markReportsAsViewed(((global::haxe.root.Array) (args.__get(0)) ));
					return default(object);
				}
				
				
				case "moveHeroToStorage":
				{
					this.moveHeroToStorage(global::haxe.lang.Runtime.toString(args.__get(0)));
					return default(object);
				}
				
				
				case "moveMapItem":
				{
					this.moveMapItem(global::haxe.lang.Runtime.toInt(args.__get(0)), global::haxe.lang.Runtime.toInt(args.__get(1)), global::haxe.lang.Runtime.toInt(args.__get(2)));
					return default(object);
				}
				
				
				case "openChest":
				{
					return this.openChest(global::haxe.lang.Runtime.toString(args.__get(0)));
				}
				
				
				case "openGlobalMapCell":
				{
					this.openGlobalMapCell(global::haxe.lang.Runtime.toString(args.__get(0)), global::haxe.lang.Runtime.toBool(args.__get(1)));
					return default(object);
				}
				
				
				case "placeHero":
				{
					this.placeHero(global::haxe.lang.Runtime.toString(args.__get(0)), global::haxe.lang.Runtime.toInt(args.__get(1)), global::haxe.lang.Runtime.toInt(args.__get(2)));
					return default(object);
				}
				
				
				case "preprocessPrizePack":
				{
					this.preprocessPrizePack(global::haxe.lang.Runtime.toString(args.__get(0)));
					return default(object);
				}
				
				
				case "receiveAdReward":
				{
					// The second argument is passed untyped to receiveAdReward.
					this.receiveAdReward(global::haxe.lang.Runtime.toString(args.__get(0)), args.__get(1));
					return default(object);
				}
				
				
				case "receiveTournamentReward":
				{
					return this.receiveTournamentReward();
				}
				
				
				case "receiveVideoOfferReward":
				{
					this.receiveVideoOfferReward(global::haxe.lang.Runtime.toString(args.__get(0)));
					return default(object);
				}
				
				
				case "recruitUnits":
				{
					this.recruitUnits(global::haxe.lang.Runtime.toInt(args.__get(0)), global::haxe.lang.Runtime.toString(args.__get(1)), global::haxe.lang.Runtime.toBool(args.__get(2)), global::haxe.lang.Runtime.toBool(args.__get(3)));
					return default(object);
				}
				
				
				case "recruitUnitsToAllSquads":
				{
					this.recruitUnitsToAllSquads(global::haxe.lang.Runtime.toBool(args.__get(0)), global::haxe.lang.Runtime.toBool(args.__get(1)));
					return default(object);
				}
				
				
				case "removeBattleReports":
				{
					this.removeBattleReports(((global::haxe.root.Array) (args.__get(0)) ));
					return default(object);
				}
				
				
				case "removeFinishedQuest":
				{
					this.removeFinishedQuest(global::haxe.lang.Runtime.toString(args.__get(0)));
					return default(object);
				}
				
				
				case "repairKeyMapItem":
				{
					this.repairKeyMapItem(global::haxe.lang.Runtime.toString(args.__get(0)), global::haxe.lang.Runtime.toBool(args.__get(1)));
					return default(object);
				}
				
				
				case "replaceDailyQuest":
				{
					this.replaceDailyQuest(global::haxe.lang.Runtime.toString(args.__get(0)));
					return default(object);
				}
				
				
				case "resetClanDonateResourcesLimitForReal":
				{
					this.resetClanDonateResourcesLimitForReal();
					return default(object);
				}
				
				
				case "sellMapItem":
				{
					this.sellMapItem(global::haxe.lang.Runtime.toInt(args.__get(0)));
					return default(object);
				}
				
				
				case "sessionStart":
				{
					// Starting a session also goes through execute, so quests, achievements and
					// the event reset run after it too.
					this.sessionStart(global::haxe.lang.Runtime.toInt(args.__get(0)));
					return default(object);
				}
				
				
				case "setBattleReportBattleReward":
				{
					this.setBattleReportBattleReward(global::haxe.lang.Runtime.toInt(args.__get(0)));
					return default(object);
				}
				
				
				case "setCellBattleReward":
				{
					this.setCellBattleReward(global::haxe.lang.Runtime.toString(args.__get(0)));
					return default(object);
				}
				
				
				case "setClanWarHero":
				{
					this.setClanWarHero(global::haxe.lang.Runtime.toInt(args.__get(0)), global::haxe.lang.Runtime.toInt(args.__get(1)), global::haxe.lang.Runtime.toString(args.__get(2)));
					return default(object);
				}
				
				
				case "setClanWarUnits":
				{
					this.setClanWarUnits(global::haxe.lang.Runtime.toInt(args.__get(0)), global::haxe.lang.Runtime.toInt(args.__get(1)), global::haxe.lang.Runtime.toString(args.__get(2)), global::haxe.lang.Runtime.toBool(args.__get(3)));
					return default(object);
				}
				
				
				case "setCurrentAdviceId":
				{
					this.setCurrentAdviceId(global::haxe.lang.Runtime.toInt(args.__get(0)), global::haxe.lang.Runtime.toString(args.__get(1)));
					return default(object);
				}
				
				
				case "setFlag":
				{
					this.setFlag(global::haxe.lang.Runtime.toString(args.__get(0)), global::haxe.lang.Runtime.toBool(args.__get(1)));
					return default(object);
				}
				
				
				case "setMellanoId":
				{
					this.setMellanoId(global::haxe.lang.Runtime.toString(args.__get(0)));
					return default(object);
				}
				
				
				case "setPlayerName":
				{
					this.setPlayerName(global::haxe.lang.Runtime.toString(args.__get(0)), global::haxe.lang.Runtime.toBool(args.__get(1)));
					return default(object);
				}
				
				
				case "setRegion":
				{
					this.setRegion(global::haxe.lang.Runtime.toString(args.__get(0)));
					return default(object);
				}
				
				
				case "setTrackingId":
				{
					this.setTrackingId(global::haxe.lang.Runtime.toString(args.__get(0)), global::haxe.lang.Runtime.toString(args.__get(1)));
					return default(object);
				}
				
				
				case "skipTutorStage":
				{
					this.skipTutorStage();
					return default(object);
				}
				
				
				case "spawnEnemy":
				{
					this.spawnEnemy();
					return default(object);
				}
				
				
				case "speedUpActionUpgrade":
				{
					this.speedUpActionUpgrade(global::haxe.lang.Runtime.toString(args.__get(0)));
					return default(object);
				}
				
				
				case "speedUpHeroDeath":
				{
					this.speedUpHeroDeath(global::haxe.lang.Runtime.toString(args.__get(0)));
					return default(object);
				}
				
				
				case "speedUpKeyMapItemRepair":
				{
					this.speedUpKeyMapItemRepair(global::haxe.lang.Runtime.toString(args.__get(0)));
					return default(object);
				}
				
				
				case "speedUpMapItemBuilding":
				{
					this.speedUpMapItemBuilding(global::haxe.lang.Runtime.toInt(args.__get(0)));
					return default(object);
				}
				
				
				case "speedUpMapItemUpgrade":
				{
					this.speedUpMapItemUpgrade(global::haxe.lang.Runtime.toInt(args.__get(0)));
					return default(object);
				}
				
				
				case "speedUpMineUpgrade":
				{
					this.speedUpMineUpgrade(global::haxe.lang.Runtime.toString(args.__get(0)));
					return default(object);
				}
				
				
				case "speedUpTraining":
				{
					this.speedUpTraining(global::haxe.lang.Runtime.toInt(args.__get(0)));
					return default(object);
				}
				
				
				case "speedUpUnitUpgrade":
				{
					this.speedUpUnitUpgrade(global::haxe.lang.Runtime.toString(args.__get(0)));
					return default(object);
				}
				
				
				case "startActionUpgrade":
				{
					this.startActionUpgrade(global::haxe.lang.Runtime.toString(args.__get(0)), global::haxe.lang.Runtime.toBool(args.__get(1)), global::haxe.lang.Runtime.toBool(args.__get(2)));
					return default(object);
				}
				
				
				case "startBattleReportBattle":
				{
					this.startBattleReportBattle(global::haxe.lang.Runtime.toInt(args.__get(0)), global::haxe.lang.Runtime.toBool(args.__get(1)));
					return default(object);
				}
				
				
				case "startCellBattle":
				{
					this.startCellBattle(global::haxe.lang.Runtime.toString(args.__get(0)), global::haxe.lang.Runtime.toBool(args.__get(1)));
					return default(object);
				}
				
				
				case "startMapItemUpgrade":
				{
					this.startMapItemUpgrade(global::haxe.lang.Runtime.toInt(args.__get(0)), global::haxe.lang.Runtime.toBool(args.__get(1)), global::haxe.lang.Runtime.toBool(args.__get(2)));
					return default(object);
				}
				
				
				case "startMineUpgrade":
				{
					this.startMineUpgrade(global::haxe.lang.Runtime.toString(args.__get(0)), global::haxe.lang.Runtime.toBool(args.__get(1)), global::haxe.lang.Runtime.toBool(args.__get(2)));
					return default(object);
				}
				
				
				case "startUnitUpgrade":
				{
					this.startUnitUpgrade(global::haxe.lang.Runtime.toString(args.__get(0)), global::haxe.lang.Runtime.toBool(args.__get(1)), global::haxe.lang.Runtime.toBool(args.__get(2)));
					return default(object);
				}
				
				
				case "startWatchVideo":
				{
					this.startWatchVideo(global::haxe.lang.Runtime.toString(args.__get(0)));
					return default(object);
				}
				
				
				case "storeServices":
				{
					this.storeServices();
					return default(object);
				}
				
				
				case "swapMapItems":
				{
					// Six integers in order: first item id, x and y, then second item id, x and y.
					this.swapMapItems(global::haxe.lang.Runtime.toInt(args.__get(0)), global::haxe.lang.Runtime.toInt(args.__get(1)), global::haxe.lang.Runtime.toInt(args.__get(2)), global::haxe.lang.Runtime.toInt(args.__get(3)), global::haxe.lang.Runtime.toInt(args.__get(4)), global::haxe.lang.Runtime.toInt(args.__get(5)));
					return default(object);
				}
				
				
				case "testAddReport":
				{
					// timeDelta is the only argument in the switch read as a double.
					this.testAddReport(global::haxe.lang.Runtime.toString(args.__get(0)), global::haxe.lang.Runtime.toDouble(args.__get(1)), global::haxe.lang.Runtime.toBool(args.__get(2)));
					return default(object);
				}
				
				
				case "testInboxMessage":
				{
					this.testInboxMessage();
					return default(object);
				}
				
				
				case "test_getFreeChestRightNow":
				{
					this.test_getFreeChestRightNow();
					return default(object);
				}
				
				
				case "test_test_test_AddHero":
				{
					this.test_test_test_AddHero(global::haxe.lang.Runtime.toString(args.__get(0)));
					return default(object);
				}
				
				
				case "test_test_test_AddPerk":
				{
					this.test_test_test_AddPerk(global::haxe.lang.Runtime.toString(args.__get(0)));
					return default(object);
				}
				
				
				case "test_test_test_EndLocalOffer":
				{
					this.test_test_test_EndLocalOffer();
					return default(object);
				}
				
				
				case "test_test_test_ForceStartTutorial":
				{
					this.test_test_test_ForceStartTutorial(global::haxe.lang.Runtime.toString(args.__get(0)));
					return default(object);
				}
				
				
				case "test_test_test_KillThemAll":
				{
					this.test_test_test_KillThemAll();
					return default(object);
				}
				
				
				case "test_test_test_Plundering":
				{
					this.test_test_test_Plundering();
					return default(object);
				}
				
				
				case "test_test_test_RemoveAllPerks":
				{
					this.test_test_test_RemoveAllPerks();
					return default(object);
				}
				
				
				case "test_test_test_RemovePerk":
				{
					this.test_test_test_RemovePerk(global::haxe.lang.Runtime.toString(args.__get(0)));
					return default(object);
				}
				
				
				case "test_test_test_ResetClanDonateResourcesLimit":
				{
					this.test_test_test_ResetClanDonateResourcesLimit();
					return default(object);
				}
				
				
				case "test_test_test_SetClanDonateExp":
				{
					this.test_test_test_SetClanDonateExp(global::haxe.lang.Runtime.toInt(args.__get(0)));
					return default(object);
				}
				
				
				case "test_test_test_SetClanWarRewards":
				{
					this.test_test_test_SetClanWarRewards(global::haxe.lang.Runtime.toString(args.__get(0)), global::haxe.lang.Runtime.toInt(args.__get(1)));
					return default(object);
				}
				
				
				case "test_test_test_SetExp":
				{
					this.test_test_test_SetExp(global::haxe.lang.Runtime.toInt(args.__get(0)));
					return default(object);
				}
				
				
				case "test_test_test_SetNpcRating":
				{
					this.test_test_test_SetNpcRating(global::haxe.lang.Runtime.toInt(args.__get(0)));
					return default(object);
				}
				
				
				case "test_test_test_SetRating":
				{
					this.test_test_test_SetRating(global::haxe.lang.Runtime.toInt(args.__get(0)));
					return default(object);
				}
				
				
				case "test_test_test_SetResource":
				{
					this.test_test_test_SetResource(global::haxe.lang.Runtime.toString(args.__get(0)), global::haxe.lang.Runtime.toInt(args.__get(1)));
					return default(object);
				}
				
				
				case "test_test_test_SkipAllTutorials":
				{
					this.test_test_test_SkipAllTutorials();
					return default(object);
				}
				
				
				case "test_test_test_SkipTutor":
				{
					this.test_test_test_SkipTutor();
					return default(object);
				}
				
				
				case "test_test_test_SpawnBase":
				{
					this.test_test_test_SpawnBase();
					return default(object);
				}
				
				
				case "test_test_test_SpawnTombs":
				{
					this.test_test_test_SpawnTombs();
					return default(object);
				}
				
				
				case "test_test_test_UnlockAllActions":
				{
					this.test_test_test_UnlockAllActions();
					return default(object);
				}
				
				
				case "test_test_test_UpgradeAll":
				{
					// The target headquarters level is read first, then the flag that controls
					// whether free training ground slots are built.
					this.test_test_test_UpgradeAll(global::haxe.lang.Runtime.toInt(args.__get(0)), global::haxe.lang.Runtime.toBool(args.__get(1)));
					return default(object);
				}
				
				
				case "test_test_test_VideoOfferSpawnNow":
				{
					this.test_test_test_VideoOfferSpawnNow();
					return default(object);
				}
				
				
				case "test_test_test_addAllHeroes":
				{
					this.test_test_test_addAllHeroes();
					return default(object);
				}
				
				
				case "test_test_test_addRating":
				{
					this.test_test_test_addRating();
					return default(object);
				}
				
				
				case "test_test_test_changeOwner":
				{
					this.test_test_test_changeOwner(global::haxe.lang.Runtime.toString(args.__get(0)));
					return default(object);
				}
				
				
				case "test_test_test_cloneLastBattleReport":
				{
					this.test_test_test_cloneLastBattleReport(global::haxe.lang.Runtime.toInt(args.__get(0)));
					return default(object);
				}
				
				
				case "test_test_test_dropState":
				{
					this.test_test_test_dropState();
					return default(object);
				}
				
				
				case "test_test_test_fuckUpBuildings":
				{
					this.test_test_test_fuckUpBuildings(global::haxe.lang.Runtime.toInt(args.__get(0)));
					return default(object);
				}
				
				
				case "test_test_test_fuseAllHeroes":
				{
					this.test_test_test_fuseAllHeroes();
					return default(object);
				}
				
				
				case "test_test_test_killheroes":
				{
					this.test_test_test_killheroes();
					return default(object);
				}
				
				
				case "test_test_test_levelUpAllHeroes":
				{
					this.test_test_test_levelUpAllHeroes();
					return default(object);
				}
				
				
				case "test_test_test_openAllCells":
				{
					this.test_test_test_openAllCells();
					return default(object);
				}
				
				
				case "test_test_test_rebuildIndexes":
				{
					this.test_test_test_rebuildIndexes();
					return default(object);
				}
				
				
				case "test_test_test_upgradeMine":
				{
					this.test_test_test_upgradeMine();
					return default(object);
				}
				
				
				case "tickHeroDeath":
				{
					this.tickHeroDeath(global::haxe.lang.Runtime.toString(args.__get(0)));
					return default(object);
				}
				
				
				case "tickTournamentEnd":
				{
					this.tickTournamentEnd();
					return default(object);
				}
				
				
				case "tryResetClanDonateResourcesLimit":
				{
					this.tryResetClanDonateResourcesLimit();
					return default(object);
				}
				
				
				case "tryStartTutorialShieldOff":
				{
					this.tryStartTutorialShieldOff();
					return default(object);
				}
				
				
				case "updateAllSquads":
				{
					this.updateAllSquads();
					return default(object);
				}
				
				
				case "updateCellLevel":
				{
					this.updateCellLevel(global::haxe.lang.Runtime.toString(args.__get(0)));
					return default(object);
				}
				
				
				case "updateDailyQuests":
				{
					this.updateDailyQuests();
					return default(object);
				}
				
				
				case "updateMineLevel":
				{
					this.updateMineLevel(global::haxe.lang.Runtime.toString(args.__get(0)));
					return default(object);
				}
				
				
				case "updateUnits":
				{
					this.updateUnits(global::haxe.lang.Runtime.toInt(args.__get(0)));
					return default(object);
				}
				
				
				case "useServiceResult":
				{
					this.useServiceResult(global::haxe.lang.Runtime.toString(args.__get(0)));
					return default(object);
				}
				
				
				default:
				{
					// The thrown error includes the requested name, and nothing has been changed
					// at that point.
					throw global::haxe.lang.HaxeException.wrap(global::haxe.lang.Runtime.concat("Unknown command ", name));
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Shared access to storage, definitions, services and the game modules. Every command
		/// reaches state only through it.
		/// </summary>
		public global::evtedor.Context context;
		
		/// <summary>
		/// Time used by every command in this class. No method here assigns it; it is read as the
		/// current time for one command and all its follow-up processing.
		/// </summary>
		public double commandTime;
	}
}

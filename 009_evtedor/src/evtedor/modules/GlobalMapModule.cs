/*
 * Keeps the player's global-map state under self.globalMap.openCells in context.storage, and reads
 * the static cell definitions from context.defs under globalMap.cells. A cell is opened by
 * openCell, which checks restrictions, an open neighbour and the cost. It then calls setOpenCell,
 * which stores the initial state and either queues a matchmaking request through changeEnemy or
 * seeds an NPC base through chooseNpcMap. spawnBase and spawnBases periodically fill the player's
 * own zones with enemies, choosing by random rolls between a real-player request and an NPC base
 * (spawnNpcBase). Tribute collection walks the player's own cells through doForOwnCells with
 * callback objects and credits the result through the player module. Key cells move through idle,
 * ruined and repairing states, and __hx_getField and __hx_invokeField expose the instance methods
 * to dynamic callers by hash.
 */
using System;
using Haxe = global::haxe;
using HaxeLang = global::haxe.lang;

namespace evtedor.modules {
	/// <summary>
	/// The only instance field is context, through which every method reaches storage, defs, the
	/// other modules, the change list and the command events. The module keeps no cached map state,
	/// so each call reads the stored state fresh.
	/// </summary>
	public class GlobalMapModule : global::haxe.lang.HxObject {
		
		/// <summary>
		/// Creates an instance without running the initialising constructor, so context stays null
		/// until it is assigned, for example through __hx_setField. Any method called before that
		/// fails on its first this.context access.
		/// </summary>
		public GlobalMapModule(global::haxe.lang.EmptyObject empty) {
		}
		
		
		/// <summary>
		/// Delegates to the static constructor body, which does the actual initialisation.
		/// </summary>
		public GlobalMapModule(Context context) {
			unchecked {
				global::evtedor.modules.GlobalMapModule.__hx_ctor_evtedor_modules_GlobalMapModule(this, context);
			}
		}
		
		
		/// <summary>
		/// Only stores the context reference. It does not validate it, so a null context is
		/// accepted here and fails later, on first use by any method.
		/// </summary>
		public static void __hx_ctor_evtedor_modules_GlobalMapModule(global::evtedor.modules.GlobalMapModule __hx_this, Context context) {
			unchecked {
				__hx_this.context = context;
			}
		}
		
		
		/// <summary>
		/// Builds a matchmaking request for cellId and appends it to storage.changes. It never
		/// writes to openCells itself. newSpawn and needCheck are boxed booleans where null means
		/// true. If excludeIds is given, it is used as the exclusion list; otherwise the list is
		/// computed from the open cells. Mines and other cells carry different parameters: a mine
		/// preset and exclude list for mines, and an experience window or defence cohort for the
		/// rest.
		/// </summary>
		public virtual void changeEnemy(double commandTime, string cellId, object newSpawn, object needCheck, global::haxe.root.Array excludeIds) {
			unchecked {
				// A null needCheck means true, so callers that pass nothing, such as setOpenCell,
				// always get the cooldown check.
				bool possibleSpawn = ( ( needCheck == null ) ? (true) : (global::haxe.lang.Runtime.toBool(needCheck)) );
				bool newSpawn1 = ( ( newSpawn == null ) ? (true) : (global::haxe.lang.Runtime.toBool(newSpawn)) );
				global::evtedor.modules.GlobalMapModule self = this;
				// The cell must have a definition; an unknown cellId throws before any state is
				// read.
				object cell = this.context.defs._get(new global::haxe.root.Array(new object[]{"globalMap", "cells", cellId}));
				if (( cell != null )) {
					;
				}
				else {
					throw HaxeLang.HaxeException.wrap(("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:37: characters 22-70)"));
				}
				
				// Cooldown check. It applies only when the cell's stored state has a time field.
				// The request is rejected unless time + period < commandTime, where mines use
				// changeEnemyPeriodForMines and other cells use changeEnemyPeriod. Example: time
				// 1000 and period 500 throw at commandTime 1500 and pass at 1501. A cell with no
				// stored time, for example one not yet written by setOpenCell, skips the check.
				if (possibleSpawn) {
					object openCellTime = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "globalMap", "openCells", cellId, "time"}));
					if (( openCellTime != null )) {
						if (( ( global::haxe.lang.Runtime.toDouble(openCellTime) + ( global::System.String.Equals(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(cell, "type", 1292432058, true)), "mine") ? (global::haxe.lang.Runtime.toDouble(self.context.defs._get(new global::haxe.root.Array(new object[]{"commonVariables", "changeEnemyPeriodForMines"})))) : (global::haxe.lang.Runtime.toDouble(self.context.defs._get(new global::haxe.root.Array(new object[]{"commonVariables", "changeEnemyPeriod"})))) ) ) >= commandTime )) {
							throw HaxeLang.HaxeException.wrap(("Прошло недостаточно времени для смены соперника"));
						}
						
					}
					
				}
				
				// Two lists are kept: excludes is used for mines (opponent map ids) and
				// zoneExcludes for other cells (player ids). When the caller supplies excludeIds,
				// both names refer to that same array, and it is placed into the request
				// unchanged.
				global::haxe.root.Array excludes = new global::haxe.root.Array(new object[]{});
				global::haxe.root.Array zoneExcludes = new global::haxe.root.Array(new object[]{});
				if (( excludeIds != null )) {
					excludes = excludeIds;
					zoneExcludes = excludeIds;
				}
				else {
					// Without caller excludes, every open cell contributes. Its playerMapId is
					// added for a mine target and its playerId for a zone target, and the indexOf
					// check keeps each id once. The branch tests the target cell's type, not each
					// open cell's type. For any other target type both lists stay empty.
					object openCells = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "globalMap", "openCells"}));
					if (( openCells != null )) {
						;
					}
					else {
						throw HaxeLang.HaxeException.wrap(("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:61: characters 28-80)"));
					}
					
					int keyIndex = 0;
					global::haxe.root.Array childCellIds = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(openCells);
					while (( keyIndex < childCellIds.length )) {
						string childCellId = global::haxe.lang.Runtime.toString(childCellIds.__get(keyIndex));
						keyIndex++;
						object stateValue = global::haxe.root.Reflect.field(openCells, childCellId);
						if (global::System.String.Equals(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(cell, "type", 1292432058, true)), "mine")) {
							if (global::haxe.root.Reflect.hasField(stateValue, "playerMapId")) {
								string neighbourPlayerMapId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(stateValue, "playerMapId", 167693942, true));
								if (( excludes.indexOf(neighbourPlayerMapId, null) == -1 )) {
									excludes.push(neighbourPlayerMapId);
								}
								
							}
							
						}
						else {
							if (( global::System.String.Equals(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(cell, "type", 1292432058, true)), "zone") && global::haxe.root.Reflect.hasField(stateValue, "playerId") )) {
								string neighbourPlayerId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(stateValue, "playerId", 1213433244, true));
								if (( zoneExcludes.indexOf(neighbourPlayerId, null) == -1 )) {
									zoneExcludes.push(neighbourPlayerId);
								}
								
							}
							
						}
						
					}
					
				}
				
				// userId, player rating and player exp must all be present in storage; each
				// missing value throws before the request is built.
				string userId = global::haxe.lang.Runtime.toString(this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "userId"})));
				if (!global::System.String.Equals(userId, default(string))) {
					;
				}
				else {
					throw HaxeLang.HaxeException.wrap(("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:81: characters 21-60)"));
				}
				
				object playerRating = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "player", "rating"}));
				int rating = 0;
				if (( playerRating != null )) {
					rating = global::haxe.lang.Runtime.toInt(playerRating);
				}
				else {
					throw HaxeLang.HaxeException.wrap(("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:86: characters 21-67)"));
				}
				
				object playerExpValue = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "player", "exp"}));
				int playerExp = 0;
				if (( playerExpValue != null )) {
					playerExp = global::haxe.lang.Runtime.toInt(playerExpValue);
				}
				else {
					throw HaxeLang.HaxeException.wrap(("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:87: characters 18-61)"));
				}
				
				// The base request holds the spawn flag, zoneExcludes, cellId, the type
				// "opponent", and the player's exp and rating as numbers. Mines overwrite type
				// with "mine" and replace the exclude field with the mine exclude list, because
				// both setField calls use the same hashes as those entries.
				object newCell = new global::haxe.lang.DynamicObject(new int[]{25625295, 557072473, 1126600993, 1292432058}, new object[]{newSpawn1, zoneExcludes, cellId, "opponent"}, new int[]{5049501, 998913053}, new double[]{((double) (playerExp) ), ((double) (rating) )});
				if (global::System.String.Equals(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(cell, "type", 1292432058, true)), "mine")) {
					global::haxe.lang.Runtime.setField(newCell, "type", 1292432058, ((object) ("mine") ));
					object defMine = CastTools.to_GlobalMapCellMineDef(cell);
					// selfMine is true only when the mine definition has isSelfMine and it is
					// truthy; a missing field gives false.
					global::haxe.lang.Runtime.setField(newCell, "selfMine", 910212159, ((object) (( global::haxe.root.Reflect.hasField(defMine, "isSelfMine") && global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(defMine, "isSelfMine", 821022281, true)) )) ));
					global::haxe.lang.Runtime.setField(newCell, "minePreset", 1135814226, ((object) (((int) (global::haxe.lang.Runtime.getField_f(CastTools.to_GlobalMapCellMineDef(cell), "mineLevel", 206537201, true)) )) ));
					global::haxe.lang.Runtime.setField(newCell, "excludes", 557072473, ((object) (excludes) ));
					// When this is not a new spawn, the map id of the mine's previous occupant is
					// carried as prevMapId, if one is stored. A first spawn never sends it.
					if (( ! (newSpawn1) )) {
						string previousMapId = global::haxe.lang.Runtime.toString(this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "globalMap", "openCells", cellId, "playerMapId"})));
						if (!global::System.String.Equals(previousMapId, default(string))) {
							global::haxe.lang.Runtime.setField(newCell, "prevMapId", 1853278628, ((object) (previousMapId) ));
						}
						
					}
					
				}
				else {
					// Non-mine cells request an opponent by experience window. The player level is
					// derived from stored exp, with a missing exp treated as 0.
					PlayerModule playerModule = this.context.modules.player;
					object playerExpValue1 = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "player", "exp"}));
					int level = playerModule.getLevel(global::haxe.lang.Runtime.toInt(( ( playerExpValue1 != null ) ? (playerExpValue1) : ((object) (0) ) )));
					global::haxe.root.Array matchmakingSettings = ((global::haxe.root.Array) (this.context.defs._get(new global::haxe.root.Array(new object[]{"spawnSettings", "matchmakingSettings"}))) );
					int minOffset = 0;
					int maxOffset = 0;
					bool foundMatchmakingDef = false;
					int settingIndex = 0;
					// Takes the first matchmaking setting whose maxPlayerLevel is at least the
					// player's level, so the table is read as ordered by maxPlayerLevel. Example:
					// settings with maxPlayerLevel 5 and 10 and a level of 7 select the second
					// entry. minExp is then the exp needed for level 7 + minEnemyOffset, and
					// maxExp the exp needed for level 7 + maxEnemyOffset.
					while (( settingIndex < matchmakingSettings.length )) {
						object settingDef = matchmakingSettings.__get(settingIndex);
						settingIndex++;
						if (( global::haxe.lang.Runtime.compare(((object) (level) ), ((object) (((int) (global::haxe.lang.Runtime.getField_f(settingDef, "maxPlayerLevel", 15450655, true)) )) )) <= 0 )) {
							minOffset = ((int) (global::haxe.lang.Runtime.getField_f(settingDef, "minEnemyOffset", 1814409097, true)) );
							maxOffset = ((int) (global::haxe.lang.Runtime.getField_f(settingDef, "maxEnemyOffset", 1335626679, true)) );
							foundMatchmakingDef = true;
							break;
						}
						
					}
					
					// minExp is always set. If no setting matched, both offsets are still 0, so
					// minExp is the exp for the player's own level, and the request gets no
					// maxExp.
					global::haxe.lang.Runtime.setField(newCell, "minExp", 1390639659, ((object) (this.context.modules.player.getExpToLevel(( level + minOffset ))) ));
					if (foundMatchmakingDef) {
						global::haxe.lang.Runtime.setField(newCell, "maxExp", 1045100633, ((object) (this.context.modules.player.getExpToLevel(( level + maxOffset ))) ));
					}
					else {
						// With no matching setting, the request falls back to a defence cohort
						// derived from the stored attack cohort. If there is no attack cohort
						// either, the request carries only minExp.
						object attackCohort = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "attackCohort"}));
						if (( attackCohort != null )) {
							global::haxe.lang.Runtime.setField(newCell, "defenceCohort", 140691173, ((object) (self.selectCohort(global::haxe.lang.Runtime.toInt(attackCohort))) ));
						}
						
					}
					
				}
				
				// The request goes out as a service change addressed to matchmaking for this user.
				// Storage only queues it here, so nothing on the map changes until a response
				// arrives elsewhere.
				this.context.storage.changes.push(global::elravan.core.Change.CreateService("matchmaking", "user", userId, newCell));
			}
		}
		
		
		/// <summary>
		/// Picks a defence cohort near attackCohort. It draws one entry of cohortSelectionSettings
		/// through the random module's weightedRandom, adds that entry's cohortChange, and clamps
		/// the result to a valid index of defenceCohorts. Example: attack cohort 2 with 4 cohorts
		/// gives 3 for a change of +3 (5 clamped) and 0 for a change of -5 (-3 clamped).
		/// </summary>
		public virtual int selectCohort(int attackCohort) {
			unchecked {
				global::haxe.root.Array cohorts = ((global::haxe.root.Array) (this.context.defs._get(new global::haxe.root.Array(new object[]{"matchmakingCohorts", "defenceCohorts"}))) );
				global::haxe.root.Array cohortsSettings = ((global::haxe.root.Array) (this.context.defs._get(new global::haxe.root.Array(new object[]{"matchmakingCohorts", "cohortSelectionSettings"}))) );
				int defenceCohort = attackCohort;
				RandomModule randomModule = this.context.modules.random;
				GlobalMapModule_selectCohort_131__Fun weightFunction;
				// The weight function object is created once and cached in a static field, so
				// later calls reuse the same instance.
				if (( GlobalMapModule_selectCohort_131__Fun.__hx_current != null )) {
					weightFunction = GlobalMapModule_selectCohort_131__Fun.__hx_current;
				}
				else {
					weightFunction = new GlobalMapModule_selectCohort_131__Fun();
					GlobalMapModule_selectCohort_131__Fun.__hx_current = weightFunction;
				}
				
				defenceCohort += ((int) (global::haxe.lang.Runtime.getField_f(randomModule.weightedRandom(cohortsSettings, weightFunction), "cohortChange", 513590917, true)) );
				if (( defenceCohort < 0 )) {
					defenceCohort = 0;
				}
				else {
					if (( defenceCohort >= cohorts.length )) {
						defenceCohort = ( cohorts.length - 1 );
					}
					
				}
				
				return defenceCohort;
			}
		}
		
		
		/// <summary>
		/// Periodic entry point for enemy spawning. The first call, when lastSpawnTime is missing
		/// or 0, only records the time and spawns nothing. Later calls convert the elapsed
		/// milliseconds into a whole number of spawn attempts.
		/// </summary>
		public virtual void spawnBase(double time) {
			unchecked {
				object lastSpawnTimeValue = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "globalMap", "lastSpawnTime"}));
				double lastSpawnTime = global::haxe.lang.Runtime.toDouble(( ( lastSpawnTimeValue != null ) ? (lastSpawnTimeValue) : ((object) (0) ) ));
				if (( lastSpawnTime == 0d )) {
					global::haxe.Log.trace.__hx_invoke2_o(0d, ((object) ("first time skip") ), 0d, ((object) (new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"spawnBase", "evtedor.modules.GlobalMapModule", "GlobalMapModule.hx"}, new int[]{1981972957}, new double[]{144d})) ));
					this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "globalMap", "lastSpawnTime"}), ((object) (time) ));
					return;
				}
				
				// Worked example: lastSpawnTime 1,000,000, time 1,130,500 and secondsToSpawn 60
				// give timeDelta 130 s, 2 attempts (130/60 truncated) and an interval start of
				// 1,060,000. spawnBases then stores time as the new lastSpawnTime, so the leftover
				// 10.5 s does not carry over to the next call.
				int timeDelta = ((int) (( ( time - lastSpawnTime ) / 1000d )) );
				double secondsToSpawn = global::haxe.lang.Runtime.toDouble(this.context.defs._get(new global::haxe.root.Array(new object[]{"spawnSettings", "secondsToSpawn"})));
				this.spawnBases(time, ( lastSpawnTime + ( secondsToSpawn * 1000d ) ), ((int) (( timeDelta / secondsToSpawn )) ));
			}
		}
		
		
		/// <summary>
		/// Forces exactly one spawn attempt with the interval start equal to commandTime. Any NPC
		/// battle report therefore gets commandTime as its time, because the random spread in
		/// spawnNpcBase is over a zero-length interval.
		/// </summary>
		public virtual void test_spawnBase(double commandTime) {
			unchecked {
				this.spawnBases(commandTime, commandTime, 1);
			}
		}
		
		
		/// <summary>
		/// Classifies every open cell, then makes up to spawnCount attempts to place an enemy. Each
		/// attempt rolls against a chance that falls as the map fills, then chooses between a
		/// real-player matchmaking request on a free zone and an NPC base on a free zone, city or
		/// idle key cell. Counters are updated after each spawn, so later attempts in the same call
		/// see the new totals.
		/// </summary>
		public virtual void spawnBases(double time, double npcSpawnIntervalStartTime, int spawnCount) {
			unchecked {
				// lastSpawnTime is written before anything else, so the next spawnBase measures
				// from this call no matter how many attempts succeed or stop early.
				this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "globalMap", "lastSpawnTime"}), ((object) (time) ));
				// freeZones holds own zone cells, the only candidates for a real-player spawn.
				// freeNpcZones holds own zone and city cells plus idle key cells, the candidates
				// for an NPC base.
				global::haxe.root.Array freeZones = new global::haxe.root.Array();
				global::haxe.root.Array freeNpcZones = new global::haxe.root.Array();
				int enemiesNow = 0;
				int npcNow = 0;
				int captureZoneNow = 0;
				// spawnRnd is the base spawn chance in percent; it is scaled down below by how
				// full the map is.
				int magicGdNumber = global::haxe.lang.Runtime.toInt(this.context.defs._get(new global::haxe.root.Array(new object[]{"spawnSettings", "spawnRnd"})));
				PlayerModule playerModule = this.context.modules.player;
				object playerExpValue = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "player", "exp"}));
				int level = playerModule.getLevel(global::haxe.lang.Runtime.toInt(( ( playerExpValue != null ) ? (playerExpValue) : ((object) (0) ) )));
				string userId = global::haxe.lang.Runtime.toString(this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "userId"})));
				if (!global::System.String.Equals(userId, default(string))) {
					;
				}
				else {
					throw HaxeLang.HaxeException.wrap(("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:172: characters 21-60)"));
				}
				
				object openCells = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "globalMap", "openCells"}));
				if (( openCells != null )) {
					;
				}
				else {
					throw HaxeLang.HaxeException.wrap(("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:174: characters 20-72)"));
				}
				
				int cellIndex = 0;
				global::haxe.root.Array mapIds = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(openCells);
				// Classification pass. The definition is looked up by the openCells key, and a
				// cell with no definition throws and aborts the whole spawn.
				while (( cellIndex < mapIds.length )) {
					string mapId = global::haxe.lang.Runtime.toString(mapIds.__get(cellIndex));
					cellIndex++;
					object defCell = this.context.defs._get(new global::haxe.root.Array(new object[]{"globalMap", "cells", mapId}));
					if (( defCell != null )) {
						;
					}
					else {
						throw HaxeLang.HaxeException.wrap(("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:176: characters 23-71)"));
					}
					
					// Zone and city cells owned by the user become free candidates. A cell owned
					// by someone else counts as an enemy. A cell with no playerId counts as an
					// enemy only when it holds an npcMapId, so an unowned, empty cell counts as
					// neither.
					if (( global::System.String.Equals(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(defCell, "type", 1292432058, true)), "zone") || global::System.String.Equals(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(defCell, "type", 1292432058, true)), "city") )) {
						bool ownCell = false;
						if (global::haxe.root.Reflect.hasField(global::haxe.root.Reflect.field(openCells, mapId), "playerId")) {
							object stateValue = global::haxe.root.Reflect.field(openCells, mapId);
							string cellPlayerId = null;
							if (global::haxe.root.Reflect.hasField(stateValue, "playerId")) {
								cellPlayerId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(stateValue, "playerId", 1213433244, true));
							}
							else {
								throw HaxeLang.HaxeException.wrap("Field \"playerId\" is missing");
							}
							ownCell = global::System.String.Equals(cellPlayerId, userId);
						}
						else {
							ownCell = false;
						}
						if (ownCell) {
							freeNpcZones.push(mapId);
							if (global::System.String.Equals(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(defCell, "type", 1292432058, true)), "zone")) {
								freeZones.push(mapId);
							}
							
						}
						else {
							bool enemyCell = false;
							bool foreignPlayer = false;
							if (global::haxe.root.Reflect.hasField(global::haxe.root.Reflect.field(openCells, mapId), "playerId")) {
								object stateValue1 = global::haxe.root.Reflect.field(openCells, mapId);
								string cellPlayerId1 = null;
								if (global::haxe.root.Reflect.hasField(stateValue1, "playerId")) {
									cellPlayerId1 = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(stateValue1, "playerId", 1213433244, true));
								}
								else {
									throw HaxeLang.HaxeException.wrap("Field \"playerId\" is missing");
								}
								foreignPlayer = ! (global::System.String.Equals(cellPlayerId1, userId));
							}
							else {
								foreignPlayer = false;
							}
							if (!( foreignPlayer )) {
								enemyCell = global::haxe.root.Reflect.hasField(global::haxe.root.Reflect.field(openCells, mapId), "npcMapId");
							}
							else {
								enemyCell = true;
							}
							
							if (enemyCell) {
								// enemiesNow counts every enemy cell. npcNow counts those that
								// also hold an npcMapId, so a foreign-owned cell with an npcMapId
								// is counted in both.
								enemiesNow++;
								if (global::haxe.root.Reflect.hasField(global::haxe.root.Reflect.field(openCells, mapId), "npcMapId")) {
									npcNow++;
								}
								
							}
							
						}
						
					}
					
					// Key cells are NPC candidates only while their state id is "idle". Repairing
					// and ruined key cells are skipped, and so are those in the occupied state
					// that setOpenCell writes.
					if (global::System.String.Equals(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(defCell, "type", 1292432058, true)), "key")) {
						object keyStateValue = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "globalMap", "openCells", mapId}));
						if (( keyStateValue != null )) {
							;
						}
						else {
							throw HaxeLang.HaxeException.wrap(("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:193: characters 30-90)"));
						}
						
						if (global::System.String.Equals(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(CastTools.as_KeyMapCell(keyStateValue), "state", 67859985, true), "id", 23515, true)), "idle")) {
							freeNpcZones.push(mapId);
						}
						
					}
					
					object cell = this.context.defs._get(new global::haxe.root.Array(new object[]{"globalMap", "cells", mapId}));
					if (( cell != null )) {
						;
					}
					else {
						throw HaxeLang.HaxeException.wrap(("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:197: characters 15-63)"));
					}
					
					// Cities with takenCount > 0 raise captureZoneNow, which then selects the row
					// of both limit tables. A city without takenCount, or with 0, is not counted.
					if (global::System.String.Equals(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(cell, "type", 1292432058, true)), "city")) {
						bool hasCapturedZones = false;
						if (global::haxe.root.Reflect.hasField(global::haxe.root.Reflect.field(openCells, mapId), "takenCount")) {
							object stateValue2 = global::haxe.root.Reflect.field(openCells, mapId);
							int takenCount = 0;
							if (global::haxe.root.Reflect.hasField(stateValue2, "takenCount")) {
								takenCount = global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(stateValue2, "takenCount", 941034760, true));
							}
							else {
								throw HaxeLang.HaxeException.wrap("Field \"takenCount\" is missing");
							}
							hasCapturedZones = takenCount > 0;
						}
						else {
							hasCapturedZones = false;
						}
						if (hasCapturedZones) {
							captureZoneNow++;
						}
						
					}
					
				}
				
				// Both limit tables are indexed by the number of captured cities. Example: 2 such
				// cities use the third entry of enemiesLimit and of enemiesLimitInSession.
				int enemiesLimit = global::haxe.lang.Runtime.toInt(((global::haxe.root.Array) (this.context.defs._get(new global::haxe.root.Array(new object[]{"spawnSettings", "enemiesLimit"}))) ).__get(captureZoneNow));
				int enemiesLimitInSession = global::haxe.lang.Runtime.toInt(((global::haxe.root.Array) (this.context.defs._get(new global::haxe.root.Array(new object[]{"spawnSettings", "enemiesLimitInSession"}))) ).__get(captureZoneNow));
				global::haxe.Log.trace.__hx_invoke2_o(0d, ((object) (( "enemiesNow: " + global::haxe.lang.Runtime.toString(((object) (enemiesNow) )) + " | enemiesLimitInSession: " + global::haxe.lang.Runtime.toString(((object) (enemiesLimitInSession) )) + " | enemiesLimit: " + global::haxe.lang.Runtime.toString(((object) (enemiesLimit) )) + " | magicGdNumber: " + global::haxe.lang.Runtime.toString(((object) (magicGdNumber) )) + " | spawnForPlayers: " + global::haxe.lang.Runtime.toString(((object) (freeZones.length) )) + " | spawnForNpc: " + global::haxe.lang.Runtime.toString(((object) (freeNpcZones.length) )) )) ), 0d, ((object) (new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"spawnBases", "evtedor.modules.GlobalMapModule", "GlobalMapModule.hx"}, new int[]{1981972957}, new double[]{203d})) ));
				global::haxe.Log.trace.__hx_invoke2_o(0d, ((object) (( "count to spawn:" + global::haxe.lang.Runtime.toString(((object) (spawnCount) )) )) ), 0d, ((object) (new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"spawnBases", "evtedor.modules.GlobalMapModule", "GlobalMapModule.hx"}, new int[]{1981972957}, new double[]{209d})) ));
				// spawned is a snapshot of enemiesNow before the loop, so enemiesNow - spawned is
				// the number of enemies added in this call. The loop stops once that reaches
				// enemiesLimitInSession.
				int spawned = enemiesNow;
				int spawnCounter = 0;
				// Every iteration uses up one attempt, including ones whose roll fails, so
				// spawnCount bounds the rolls and not the successes.
				while (( spawnCounter < spawnCount )) {
					spawnCounter++;
					if (( ( enemiesNow - spawned ) >= enemiesLimitInSession )) {
						break;
					}
					
					if (( ( freeZones.length == 0 ) && ( freeNpcZones.length == 0 ) )) {
						global::haxe.Log.trace.__hx_invoke2_o(0d, ((object) ("no free zones") ), 0d, ((object) (new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"spawnBases", "evtedor.modules.GlobalMapModule", "GlobalMapModule.hx"}, new int[]{1981972957}, new double[]{216d})) ));
						break;
					}
					
					// The chance shrinks linearly with fill: spawnRnd × (1 -
					// enemiesNow/enemiesLimit), truncated. Example: spawnRnd 80, 3 enemies and a
					// limit of 10 give 56, and the attempt succeeds when 56 ≥ (int)(random()*100).
					// Once enemiesNow reaches enemiesLimit the value is 0 or less and the loop
					// ends.
					int needSpawnRnd = ((int) (( magicGdNumber * ( 1d - ( ((double) (enemiesNow) ) / ((double) (enemiesLimit) ) ) ) )) );
					global::haxe.Log.trace.__hx_invoke2_o(0d, ((object) (( "needSpawnRnd: " + global::haxe.lang.Runtime.toString(((object) (needSpawnRnd) )) )) ), 0d, ((object) (new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"spawnBases", "evtedor.modules.GlobalMapModule", "GlobalMapModule.hx"}, new int[]{1981972957}, new double[]{220d})) ));
					if (( needSpawnRnd <= 0 )) {
						break;
					}
					
					if (( needSpawnRnd >= ((int) (( this.context.modules.random.random() * 100d )) ) )) {
						global::haxe.Log.trace.__hx_invoke2_o(0d, ((object) ("one spawn going...") ), 0d, ((object) (new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"spawnBases", "evtedor.modules.GlobalMapModule", "GlobalMapModule.hx"}, new int[]{1981972957}, new double[]{225d})) ));
						// The pvp and pve weights come from the last spawnPerLevel entry whose
						// minLevel is at most the player level. The loop breaks at the first entry
						// above the level, so the table is read as sorted by minLevel. Both
						// weights are 1 if no entry applies.
						global::haxe.root.Array spawnPerLevel = ((global::haxe.root.Array) (this.context.defs._get(new global::haxe.root.Array(new object[]{"spawnSettings", "spawnPerLevel"}))) );
						int pvpLevel = 1;
						int pveLevel = 1;
						int spawnDefIndex = 0;
						while (( spawnDefIndex < spawnPerLevel.length )) {
							object spawnDef = spawnPerLevel.__get(spawnDefIndex);
							spawnDefIndex++;
							if (( global::haxe.lang.Runtime.compare(((object) (level) ), ((object) (((int) (global::haxe.lang.Runtime.getField_f(spawnDef, "minLevel", 1771733650, true)) )) )) >= 0 )) {
								pvpLevel = ((int) (global::haxe.lang.Runtime.getField_f(spawnDef, "pvp", 5596074, true)) );
								pveLevel = ((int) (global::haxe.lang.Runtime.getField_f(spawnDef, "pve", 5596063, true)) );
							}
							else {
								break;
							}
							
						}
						
						int realSpawn = 0;
						if (( enemiesNow > 0 )) {
							// The real-player chance grows with the share of NPC enemies:
							// pvp/(pvp+pve) × (2·npcNow/enemiesNow) × 100, truncated. Example: pvp
							// 1, pve 1, 2 NPCs among 4 enemies give 0.5 × 1 × 100 = 50. With no
							// enemies it stays 0, so the first spawn on an empty map is always an
							// NPC.
							realSpawn = ((int) (( ( ((double) (pvpLevel) ) / ((double) (( pvpLevel + pveLevel )) ) ) * ( ((double) (( 2 * npcNow )) ) / ((double) (enemiesNow) ) ) * 100d )) );
						}
						
						global::haxe.Log.trace.__hx_invoke2_o(0d, ((object) (( "realPlayerRnd: " + global::haxe.lang.Runtime.toString(((object) (realSpawn) )) + " | pvp: " + global::haxe.lang.Runtime.toString(((object) (pvpLevel) )) + " | pve: " + global::haxe.lang.Runtime.toString(((object) (pveLevel) )) + " | enemiesNpcNow: " + global::haxe.lang.Runtime.toString(((object) (npcNow) )) + " | enemiesNow: " + global::haxe.lang.Runtime.toString(((object) (enemiesNow) )) + " | (2*enemiesNpcNow/enemiesNow): " + global::haxe.lang.Runtime.toString(((object) (( ((double) (( 2 * npcNow )) ) / ((double) (enemiesNow) ) )) )) + " | (pvp/(pvp + pve)" + global::haxe.lang.Runtime.toString(((object) (( ((double) (pvpLevel) ) / ((double) (( pvpLevel + pveLevel )) ) )) )) )) ), 0d, ((object) (new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"spawnBases", "evtedor.modules.GlobalMapModule", "GlobalMapModule.hx"}, new int[]{1981972957}, new double[]{245d})) ));
						// Below levelToRealSpawn, the chance is set to -1, which never exceeds a
						// roll of 0 or more, so only NPC spawns happen.
						if (( level < global::haxe.lang.Runtime.toInt(this.context.defs._get(new global::haxe.root.Array(new object[]{"spawnSettings", "levelToRealSpawn"}))) )) {
							global::haxe.Log.trace.__hx_invoke2_o(0d, ((object) ("level less then 5") ), 0d, ((object) (new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"spawnBases", "evtedor.modules.GlobalMapModule", "GlobalMapModule.hx"}, new int[]{1981972957}, new double[]{255d})) ));
							realSpawn = -1;
						}
						
						global::haxe.Log.trace.__hx_invoke2_o(0d, ((object) (( "real player rnd : " + global::haxe.lang.Runtime.toString(((object) (realSpawn) )) )) ), 0d, ((object) (new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"spawnBases", "evtedor.modules.GlobalMapModule", "GlobalMapModule.hx"}, new int[]{1981972957}, new double[]{258d})) ));
						string zoneId = default(string);
						// Real-player spawn: a random free zone is taken out of both candidate
						// lists so no cell is chosen twice. changeEnemy is called with newSpawn
						// true and needCheck false, skipping the cooldown and computing excludes
						// afresh, and any npcMapId on that cell is then deleted.
						if (( ( realSpawn > ((int) (( this.context.modules.random.random() * 100d )) ) ) && ( freeZones.length > 0 ) )) {
							int z = freeZones.length;
							zoneId = global::haxe.lang.Runtime.toString(freeZones.__get(((int) (( this.context.modules.random.random() * z )) )));
							freeZones.@remove(((object) (zoneId) ));
							freeNpcZones.@remove(((object) (zoneId) ));
							global::haxe.Log.trace.__hx_invoke2_o(0d, ((object) (( "spawn real player on " + zoneId )) ), 0d, ((object) (new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"spawnBases", "evtedor.modules.GlobalMapModule", "GlobalMapModule.hx"}, new int[]{1981972957}, new double[]{265d})) ));
							this.changeEnemy(time, zoneId, ((object) (true) ), ((object) (false) ), null);
							this.context.storage._delete(new global::haxe.root.Array(new object[]{"self", "globalMap", "openCells", zoneId, "npcMapId"}));
						}
						else {
							// NPC spawn: a random candidate is removed from both lists and
							// spawnNpcBase writes the NPC base with a battle report whose
							// lostRating is -1. The player's rating drops by 1 and a LoseCell
							// event is emitted. npcNow rises so the next real-player chance
							// reflects the new NPC.
							if (( freeNpcZones.length > 0 )) {
								int z = freeNpcZones.length;
								zoneId = global::haxe.lang.Runtime.toString(freeNpcZones.__get(((int) (( this.context.modules.random.random() * z )) )));
								freeNpcZones.@remove(((object) (zoneId) ));
								freeZones.@remove(((object) (zoneId) ));
								global::haxe.Log.trace.__hx_invoke2_o(0d, ((object) (( "spawn npc on " + zoneId )) ), 0d, ((object) (new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"spawnBases", "evtedor.modules.GlobalMapModule", "GlobalMapModule.hx"}, new int[]{1981972957}, new double[]{274d})) ));
								this.spawnNpcBase(time, npcSpawnIntervalStartTime, zoneId, true, ((object) (-1) ));
								this.context.modules.player.changeRating(-1);
								this.context.commandEvents.events.push(Event.LoseCell(zoneId));
								npcNow++;
							}
							
						}
						
						// enemiesNow rises only when a cell was actually chosen. That lowers the
						// next spawn chance and counts toward the per-call limit.
						if (!global::System.String.Equals(zoneId, default(string))) {
							enemiesNow++;
						}
						
					}
					
				}
				
			}
		}
		
		
		/// <summary>
		/// Turns an open cell into an NPC base. It picks an NPC map by the player's npcRating,
		/// where a missing rating means 0, writes npcMapId, level and name from the npcBases
		/// definition, and removes playerMapId, playerId and time. lostRating is a boxed int where
		/// null means 0, and it is passed into the optional battle report.
		/// </summary>
		public virtual void spawnNpcBase(double time, double intervalStartTime, string cellId, bool createReport, object lostRating) {
			unchecked {
				int lostRating1 = ( ( lostRating == null ) ? (0) : (global::haxe.lang.Runtime.toInt(lostRating)) );
				global::haxe.Log.trace.__hx_invoke2_o(time, global::haxe.lang.Runtime.undefined, 0d, ((object) (new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351, 1830310359}, new object[]{"spawnNpcBase", "evtedor.modules.GlobalMapModule", "GlobalMapModule.hx", new global::haxe.root.Array(new object[]{((object) (intervalStartTime) )})}, new int[]{1981972957}, new double[]{288d})) ));
				object npcRatingValue = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "player", "npcRating"}));
				string newMapId = this.chooseNpcMap(cellId, global::haxe.lang.Runtime.toInt(( ( npcRatingValue != null ) ? (npcRatingValue) : ((object) (0) ) )));
				global::haxe.Log.trace.__hx_invoke2_o(0d, ((object) (( "new map ID : " + newMapId )) ), 0d, ((object) (new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"spawnNpcBase", "evtedor.modules.GlobalMapModule", "GlobalMapModule.hx"}, new int[]{1981972957}, new double[]{291d})) ));
				object oldCell = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "globalMap", "openCells", cellId}));
				// When the cell has a stored state, a copy is edited and written back in one _set.
				// When nothing is stored the copy is null, and each field is written by its own
				// path, which also creates the cell's entry.
				object newCell = global::elravan.core.CopyObject.copyObjectDynamic(( ( oldCell != null ) ? (oldCell) : (null) ));
				if (( newCell == null )) {
					this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "globalMap", "openCells", cellId, "npcMapId"}), ((object) (newMapId) ));
					global::elravan.core.DataStorage levelStorage = this.context.storage;
					object npcLevel = this.context.defs._get(new global::haxe.root.Array(new object[]{"npcBases", newMapId, "level"}));
					int npcLevelValue = 0;
					if (( npcLevel != null )) {
						npcLevelValue = global::haxe.lang.Runtime.toInt(npcLevel);
					}
					else {
						throw HaxeLang.HaxeException.wrap(("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:296: characters 72-121)"));
					}
					
					// The level and name must exist in the npcBases definition of the chosen map;
					// a missing one throws after npcMapId has already been written on this path.
					levelStorage._set(new global::haxe.root.Array(new object[]{"self", "globalMap", "openCells", cellId, "level"}), ((object) (npcLevelValue) ));
					global::elravan.core.DataStorage nameStorage = this.context.storage;
					string npcName = global::haxe.lang.Runtime.toString(this.context.defs._get(new global::haxe.root.Array(new object[]{"npcBases", newMapId, "name"})));
					if (!global::System.String.Equals(npcName, default(string))) {
						;
					}
					else {
						throw HaxeLang.HaxeException.wrap(("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:297: characters 71-119)"));
					}
					
					nameStorage._set(new global::haxe.root.Array(new object[]{"self", "globalMap", "openCells", cellId, "name"}), ((object) (npcName) ));
					this.context.storage._delete(new global::haxe.root.Array(new object[]{"self", "globalMap", "openCells", cellId, "playerMapId"}));
					this.context.storage._delete(new global::haxe.root.Array(new object[]{"self", "globalMap", "openCells", cellId, "playerId"}));
					this.context.storage._delete(new global::haxe.root.Array(new object[]{"self", "globalMap", "openCells", cellId, "time"}));
				}
				else {
					global::haxe.lang.Runtime.setField(newCell, "npcMapId", 1890799606, ((object) (newMapId) ));
					object npcLevel = this.context.defs._get(new global::haxe.root.Array(new object[]{"npcBases", newMapId, "level"}));
					int npcLevelValue = 0;
					if (( npcLevel != null )) {
						npcLevelValue = global::haxe.lang.Runtime.toInt(npcLevel);
					}
					else {
						throw HaxeLang.HaxeException.wrap(("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:306: characters 28-77)"));
					}
					
					global::haxe.lang.Runtime.setField(newCell, "level", 1919096196, ((object) (npcLevelValue) ));
					string npcName = global::haxe.lang.Runtime.toString(this.context.defs._get(new global::haxe.root.Array(new object[]{"npcBases", newMapId, "name"})));
					if (!global::System.String.Equals(npcName, default(string))) {
						;
					}
					else {
						throw HaxeLang.HaxeException.wrap(("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:307: characters 27-75)"));
					}
					
					global::haxe.lang.Runtime.setField(newCell, "name", 1224700491, ((object) (npcName) ));
					global::haxe.root.Reflect.deleteField(newCell, "playerMapId");
					global::haxe.root.Reflect.deleteField(newCell, "playerId");
					global::haxe.root.Reflect.deleteField(newCell, "time");
					this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "globalMap", "openCells", cellId}), newCell);
				}
				
				if (createReport) {
					// The report time is spread at random over the spawn interval:
					// intervalStartTime + floor(random × max(time - intervalStartTime, 0)).
					// Example: start 1,060,000 and time 1,130,500 place it somewhere from
					// 1,060,000 up to 1,130,500. A start at or after time gives the start itself.
					double endTime = global::System.Math.Max(( time - intervalStartTime ), 0d);
					object report = this.createBattleReport("npc", cellId, ( intervalStartTime + global::System.Math.Floor(( this.context.modules.random.random() * endTime )) ), true, ((object) (lostRating1) ));
					this.context.modules.battleReports.addReport(report);
				}
				
			}
		}
		
		
		/// <summary>
		/// Builds a battle-report object from the cell's stored state and definition. The cell must
		/// be open and defined, otherwise it throws. The opponent name prefers npcMapId over
		/// playerMapId and is empty when neither is set. The victim is the definition's type, the
		/// level is the stored level or 0, the reward list is empty, and several text fields stay
		/// empty. lostRating is a boxed int where null means 0.
		/// </summary>
		public virtual object createBattleReport(string type, string cellId, double commandTime, bool negative, object lostRating) {
			unchecked {
				int lostRating1 = ( ( lostRating == null ) ? (0) : (global::haxe.lang.Runtime.toInt(lostRating)) );
				object cell = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "globalMap", "openCells", cellId}));
				if (( cell != null )) {
					;
				}
				else {
					throw HaxeLang.HaxeException.wrap(("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:324: characters 19-79)"));
				}
				
				object defCell = this.context.defs._get(new global::haxe.root.Array(new object[]{"globalMap", "cells", cellId}));
				if (( defCell != null )) {
					;
				}
				else {
					throw HaxeLang.HaxeException.wrap(("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:325: characters 22-70)"));
				}
				
				string userName = string.Empty;
				if (global::haxe.root.Reflect.hasField(cell, "playerMapId")) {
					userName = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(cell, "playerMapId", 167693942, true));
				}
				
				if (global::haxe.root.Reflect.hasField(cell, "npcMapId")) {
					userName = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(cell, "npcMapId", 1890799606, true));
				}
				
				string victim = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(defCell, "type", 1292432058, true));
				int level = ( global::haxe.root.Reflect.hasField(cell, "level") ? (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(cell, "level", 1919096196, true))) : (0) );
				global::haxe.root.Array reward = new global::haxe.root.Array();
				return new global::haxe.lang.DynamicObject(new int[]{261674273, 326631558, 658083499, 785057890, 796387232, 944645571, 1090963534, 1178368890, 1292432058, 1492251769, 1716301316, 1839296050}, new object[]{lostRating1, ((object) (userName) ), ((object) (victim) ), ((object) (string.Empty) ), ((object) (string.Empty) ), ((object) (negative) ), ((object) (cellId) ), ((object) (false) ), ((object) (type) ), ((object) (reward) ), ((object) (false) ), ((object) (string.Empty) )}, new int[]{45804659, 515560333, 1291635725, 1543028212}, new double[]{((double) (level) ), 0d, commandTime, 0d});
			}
		}
		
		
		/// <summary>
		/// Records that the user now holds the mine. It sets playerId and mineLevel on a copy of
		/// the stored state and writes it back, then clears the current battle reward. The name is
		/// deleted only after the write, because the delete acts on the stored path and not on the
		/// copy.
		/// </summary>
		public virtual void captureMine(double commandTime, string cellId, int mineLevel) {
			unchecked {
				object mineCellValue = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "globalMap", "openCells", cellId}));
				if (( mineCellValue != null )) {
					;
				}
				else {
					throw HaxeLang.HaxeException.wrap(("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:352: characters 31-91)"));
				}
				
				object cell = global::elravan.core.CopyObject.copyObjectDynamic(CastTools.as_MineMapCell(mineCellValue));
				string userId = global::haxe.lang.Runtime.toString(this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "userId"})));
				if (!global::System.String.Equals(userId, default(string))) {
					;
				}
				else {
					throw HaxeLang.HaxeException.wrap(("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:354: characters 24-63)"));
				}
				
				global::haxe.lang.Runtime.setField(cell, "playerId", 1213433244, ((object) (userId) ));
				global::haxe.lang.Runtime.setField(cell, "mineLevel", 206537201, ((object) (mineLevel) ));
				this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "globalMap", "openCells", cellId}), cell);
				this.context.modules.battle.removeCurrentBattleReward();
				this.context.storage._delete(new global::haxe.root.Array(new object[]{"self", "globalMap", "openCells", cellId, "name"}));
			}
		}
		
		
		/// <summary>
		/// Returns heroLimit from the definition of the first open cell whose playerMapId equals
		/// mapId, read through the mine-definition cast. It returns 0 when no open cell carries
		/// that map id.
		/// </summary>
		public virtual int getHeroLimit(string mapId) {
			unchecked {
				object openCells = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "globalMap", "openCells"}));
				if (( openCells != null )) {
					;
				}
				else {
					throw HaxeLang.HaxeException.wrap(("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:363: characters 20-72)"));
				}
				
				int cellIndex = 0;
				global::haxe.root.Array cellIds = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(openCells);
				while (( cellIndex < cellIds.length )) {
					string mapId1 = global::haxe.lang.Runtime.toString(cellIds.__get(cellIndex));
					cellIndex++;
					bool cond = false;
					if (global::haxe.root.Reflect.hasField(global::haxe.root.Reflect.field(openCells, mapId1), "playerMapId")) {
						object stateValue = global::haxe.root.Reflect.field(openCells, mapId1);
						string playerMapId = null;
						if (global::haxe.root.Reflect.hasField(stateValue, "playerMapId")) {
							playerMapId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(stateValue, "playerMapId", 167693942, true));
						}
						else {
							throw HaxeLang.HaxeException.wrap("Field \"playerMapId\" is missing");
						}
						cond = global::System.String.Equals(playerMapId, mapId);
					}
					else {
						cond = false;
					}
					if (cond) {
						object defCell = this.context.defs._get(new global::haxe.root.Array(new object[]{"globalMap", "cells", mapId1}));
						if (( defCell != null )) {
							;
						}
						else {
							throw HaxeLang.HaxeException.wrap(("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:366: characters 30-78)"));
						}
						
						return ((int) (global::haxe.lang.Runtime.getField_f(CastTools.to_GlobalMapCellMineDef(defCell), "heroLimit", 827600097, true)) );
					}
					
				}
				
				return 0;
			}
		}
		
		
		/// <summary>
		/// Finds the first open cell whose definition casts to a player-base definition and sets
		/// its playerId to the user, but only if no playerId is stored. The loop stops at that
		/// first base either way, so later bases are never touched.
		/// </summary>
		public virtual void initOwnBasePlayerId() {
			unchecked {
				object openCells = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "globalMap", "openCells"}));
				if (( openCells != null )) {
					;
				}
				else {
					throw HaxeLang.HaxeException.wrap(("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:377: characters 20-72)"));
				}
				
				string userId = global::haxe.lang.Runtime.toString(this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "userId"})));
				if (!global::System.String.Equals(userId, default(string))) {
					;
				}
				else {
					throw HaxeLang.HaxeException.wrap(("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:378: characters 23-64)"));
				}
				
				int cellIndex = 0;
				global::haxe.root.Array mapIds = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(openCells);
				while (( cellIndex < mapIds.length )) {
					string mapId = global::haxe.lang.Runtime.toString(mapIds.__get(cellIndex));
					cellIndex++;
					object defCell = this.context.defs._get(new global::haxe.root.Array(new object[]{"globalMap", "cells", mapId}));
					if (( defCell != null )) {
						;
					}
					else {
						throw HaxeLang.HaxeException.wrap(("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:381: characters 26-74)"));
					}
					
					if (( CastTools.as_GlobalMapCellPlayerBaseDef(defCell) != null )) {
						if (( ! (global::haxe.root.Reflect.hasField(global::haxe.root.Reflect.field(openCells, mapId), "playerId")) )) {
							this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "globalMap", "openCells", mapId, "playerId"}), ((object) (userId) ));
						}
						
						break;
					}
					
				}
				
			}
		}
		
		
		/// <summary>
		/// Sets the level of the first open cell that the user owns and whose definition is a
		/// player base. Cells owned by others, or bases not yet owned, are skipped. Nothing is
		/// written if no such cell exists.
		/// </summary>
		public virtual void setOwnBaseLevel(int level) {
			unchecked {
				global::evtedor.modules.GlobalMapModule self = this;
				object openCells = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "globalMap", "openCells"}));
				if (( openCells != null )) {
					;
				}
				else {
					throw HaxeLang.HaxeException.wrap(("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:393: characters 20-72)"));
				}
				
				string userId = global::haxe.lang.Runtime.toString(this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "userId"})));
				if (!global::System.String.Equals(userId, default(string))) {
					;
				}
				else {
					throw HaxeLang.HaxeException.wrap(("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:394: characters 23-64)"));
				}
				
				bool stop = false;
				int cellIndex = 0;
				global::haxe.root.Array mapIds = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(openCells);
				while (( cellIndex < mapIds.length )) {
					string mapId = global::haxe.lang.Runtime.toString(mapIds.__get(cellIndex));
					cellIndex++;
					object mapStateValue = global::haxe.root.Reflect.field(openCells, mapId);
					if (global::haxe.root.Reflect.hasField(mapStateValue, "playerId")) {
						global::haxe.root.Reflect.field(openCells, mapId);
						if (global::System.String.Equals(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(mapStateValue, "playerId", 1213433244, true)), userId)) {
							object defCell = self.context.defs._get(new global::haxe.root.Array(new object[]{"globalMap", "cells", mapId}));
							if (( defCell != null )) {
								;
							}
							else {
								throw HaxeLang.HaxeException.wrap(("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:399: characters 34-82)"));
							}
							
							if (( CastTools.as_GlobalMapCellPlayerBaseDef(defCell) != null )) {
								self.context.storage._set(new global::haxe.root.Array(new object[]{"self", "globalMap", "openCells", mapId, "level"}), ((object) (level) ));
								stop = true;
							}
							
						}
						
					}
					
					if (stop) {
						break;
					}
					
				}
				
			}
		}
		
		
		/// <summary>
		/// Copies data from the current map into the cell's stored state: mine level from
		/// map.mineLevel, owner id from map.owner and owner name from owner.player.name. Each value
		/// is copied only when present, so missing ones leave the existing stored value in place.
		/// </summary>
		public virtual void updateMineLevel(string cellId) {
			unchecked {
				global::evtedor.modules.GlobalMapModule self = this;
				object mineLevel = this.context.storage._get(new global::haxe.root.Array(new object[]{"map", "mineLevel"}));
				if (( mineLevel != null )) {
					self.context.storage._set(new global::haxe.root.Array(new object[]{"self", "globalMap", "openCells", cellId, "mineLevel"}), mineLevel);
				}
				
				string ownerId = global::haxe.lang.Runtime.toString(this.context.storage._get(new global::haxe.root.Array(new object[]{"map", "owner"})));
				if (!global::System.String.Equals(ownerId, default(string))) {
					self.context.storage._set(new global::haxe.root.Array(new object[]{"self", "globalMap", "openCells", cellId, "playerId"}), ((object) (ownerId) ));
				}
				
				string ownerName = global::haxe.lang.Runtime.toString(this.context.storage._get(new global::haxe.root.Array(new object[]{"owner", "player", "name"})));
				if (!global::System.String.Equals(ownerName, default(string))) {
					self.context.storage._set(new global::haxe.root.Array(new object[]{"self", "globalMap", "openCells", cellId, "name"}), ((object) (ownerName) ));
				}
				
			}
		}
		
		
		/// <summary>
		/// Stores the level derived from the owner's exp and mirrors the owner's flagId. Unlike the
		/// level, a missing flagId deletes the cell's stored flagId, so the cell never keeps a
		/// stale flag.
		/// </summary>
		public virtual void updateCellLevel(string cellId) {
			unchecked {
				global::evtedor.modules.GlobalMapModule self = this;
				object level = this.context.storage._get(new global::haxe.root.Array(new object[]{"owner", "player", "exp"}));
				if (( level != null )) {
					self.context.storage._set(new global::haxe.root.Array(new object[]{"self", "globalMap", "openCells", cellId, "level"}), ((object) (self.context.modules.player.getLevel(global::haxe.lang.Runtime.toInt(level))) ));
				}
				
				if (!global::System.String.Equals(global::haxe.lang.Runtime.toString(this.context.storage._get(new global::haxe.root.Array(new object[]{"owner", "player", "flagId"}))), default(string))) {
					global::elravan.core.DataStorage flagStorage = this.context.storage;
					string ownerFlagId1 = global::haxe.lang.Runtime.toString(this.context.storage._get(new global::haxe.root.Array(new object[]{"owner", "player", "flagId"})));
					if (!global::System.String.Equals(ownerFlagId1, default(string))) {
						;
					}
					else {
						throw HaxeLang.HaxeException.wrap(("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:419: characters 73-120)"));
					}
					
					flagStorage._set(new global::haxe.root.Array(new object[]{"self", "globalMap", "openCells", cellId, "flagId"}), ((object) (ownerFlagId1) ));
				}
				else {
					this.context.storage._delete(new global::haxe.root.Array(new object[]{"self", "globalMap", "openCells", cellId, "flagId"}));
				}
				
			}
		}
		
		
		/// <summary>
		/// A cell counts as open exactly when any state is stored for it under openCells, whatever
		/// that state contains.
		/// </summary>
		public virtual bool isCellOpen(string cellId) {
			unchecked {
				return ! ((this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "globalMap", "openCells", cellId})) == null ));
			}
		}
		
		
		/// <summary>
		/// A cell is locked only when its definition has a fogRestriction that is not met. Cells
		/// without one are never locked, and an undefined cell throws.
		/// </summary>
		public virtual bool isCellLocked(string cellId) {
			unchecked {
				bool isLocked = false;
				object cell = this.context.defs._get(new global::haxe.root.Array(new object[]{"globalMap", "cells", cellId}));
				if (( cell != null )) {
					;
				}
				else {
					throw HaxeLang.HaxeException.wrap(("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:430: characters 22-70)"));
				}
				
				if (global::haxe.root.Reflect.hasField(cell, "fogRestriction")) {
					isLocked = ! (this.context.modules.restrictions.areRestrictionsMet(global::haxe.lang.Runtime.getField(cell, "fogRestriction", 1663583662, true)));
				}
				
				return isLocked;
			}
		}
		
		
		/// <summary>
		/// Decor cells are not buyable by default. If the definition has a buyRestriction, its
		/// result replaces that default, so a decor cell whose restriction is met becomes buyable.
		/// A buyable cell also needs an open orthogonal neighbour.
		/// </summary>
		public virtual bool isCellBuyable(string cellId) {
			unchecked {
				object cell = this.context.defs._get(new global::haxe.root.Array(new object[]{"globalMap", "cells", cellId}));
				if (( cell != null )) {
					;
				}
				else {
					throw HaxeLang.HaxeException.wrap(("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:438: characters 22-70)"));
				}
				
				bool buyable = ! (global::System.String.Equals(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(cell, "type", 1292432058, true)), "decor"));
				if (global::haxe.root.Reflect.hasField(cell, "buyRestriction")) {
					buyable = this.context.modules.restrictions.areRestrictionsMet(global::haxe.lang.Runtime.getField(cell, "buyRestriction", 443260518, true));
				}
				
				if (buyable) {
					return this.isNeighbourCellOpen(cellId);
				}
				
				return false;
			}
		}
		
		
		/// <summary>
		/// Checks a restriction object that names a cell id and, optionally, a state. It fails
		/// unless the cell is open and has a takeoverTime. When a state is required, the stored
		/// state id must equal it, and a cell with no stored state id throws.
		/// </summary>
		public virtual bool isCellRestrictionMet(object restriction) {
			unchecked {
				bool restrictionMet = true;
				if (( ! (this.isCellOpen(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(restriction, "id", 23515, true)))) )) {
					return false;
				}
				
				if (( this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "globalMap", "openCells", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(restriction, "id", 23515, true)), "takeoverTime"})) == null )) {
					return false;
				}
				
				if (global::haxe.root.Reflect.hasField(restriction, "state")) {
					string stateId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(restriction, "state", 67859985, true));
					string cellState = global::haxe.lang.Runtime.toString(this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "globalMap", "openCells", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(restriction, "id", 23515, true)), "state", "id"})));
					if (!global::System.String.Equals(cellState, default(string))) {
						;
					}
					else {
						throw HaxeLang.HaxeException.wrap(("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:455: characters 29-122)"));
					}
					
					if (( ! (global::System.String.Equals(stateId, cellState)) )) {
						restrictionMet = false;
					}
					
				}
				
				return restrictionMet;
			}
		}
		
		
		/// <summary>
		/// Looks up the four orthogonal neighbours through globalMapCellIndex, keyed as x + "x" +
		/// y. Example: coords (3,5) check "2x5", "4x5", "3x4" and "3x6"; diagonals and the cell
		/// itself are skipped. A neighbour counts only if it exists in the index, is open and is
		/// not of type carrier, and the first such neighbour returns true.
		/// </summary>
		public virtual bool isNeighbourCellOpen(string cellId) {
			unchecked {
				global::evtedor.modules.GlobalMapModule self = this;
				object cell = this.context.defs._get(new global::haxe.root.Array(new object[]{"globalMap", "cells", cellId}));
				if (( cell != null )) {
					;
				}
				else {
					throw HaxeLang.HaxeException.wrap(("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:463: characters 22-70)"));
				}
				
				int xCounter = -1;
				while (( xCounter < 2 )) {
					// The postfix increment gives dx -1, 0 and 1 while the counter moves on; the
					// inner loop does the same for dy.
					int dx = xCounter++;
					int yCounter = -1;
					while (( yCounter < 2 )) {
						int dy = yCounter++;
						if (( ( ( dx == 0 ) && ( dy == 0 ) ) || ( ( dx != 0 ) && ( dy != 0 ) ) )) {
							continue;
						}
						
						bool anyPos = false;
						string neighbourCellId = global::haxe.lang.Runtime.toString(this.context.defs._get(new global::haxe.root.Array(new object[]{"globalMapCellIndex", ( ( global::haxe.lang.Runtime.toString(((object) (( ((int) (global::haxe.lang.Runtime.getField_f(global::haxe.lang.Runtime.getField(cell, "coords", 1216652318, true), "x", 120, true)) ) + dx )) )) + "x" ) + global::haxe.lang.Runtime.toString(((object) (( ((int) (global::haxe.lang.Runtime.getField_f(global::haxe.lang.Runtime.getField(cell, "coords", 1216652318, true), "y", 121, true)) ) + dy )) )) )})));
						if (( ( ! (global::System.String.Equals(neighbourCellId, default(string))) ) && ( self.context.storage._get(new global::haxe.root.Array(new object[]{"self", "globalMap", "openCells", neighbourCellId})) != null ) )) {
							string cellType = global::haxe.lang.Runtime.toString(self.context.defs._get(new global::haxe.root.Array(new object[]{"globalMap", "cells", neighbourCellId, "type"})));
							if (!global::System.String.Equals(cellType, default(string))) {
								;
							}
							else {
								throw HaxeLang.HaxeException.wrap(("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:471: characters 33-82)"));
							}
							
							anyPos = ! (global::System.String.Equals(cellType, "carrier"));
						}
						
						if (anyPos) {
							return true;
						}
						
					}
					
				}
				
				return false;
			}
		}
		
		
		/// <summary>
		/// Player command to open a cell. It throws if the cell is already open, if a fog or buy
		/// restriction is unmet, or if no orthogonal neighbour is open. It then spends the cost,
		/// where spendReal is forwarded to spendResources, and opens the cell. The order matters:
		/// every check runs before resources are spent.
		/// </summary>
		public virtual void openCell(double commandTime, string cellId, bool spendReal) {
			unchecked {
				global::evtedor.modules.GlobalMapModule self = this;
				if (this.isCellOpen(cellId)) {
					throw HaxeLang.HaxeException.wrap(((( "Ячейка " + cellId )) + ((string) (" уже открыта!") )));
				}
				
				object cell = this.context.defs._get(new global::haxe.root.Array(new object[]{"globalMap", "cells", cellId}));
				if (( cell != null )) {
					;
				}
				else {
					throw HaxeLang.HaxeException.wrap(("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:485: characters 22-70)"));
				}
				
				if (global::haxe.root.Reflect.hasField(cell, "fogRestriction")) {
					this.context.modules.restrictions.ensureRestrictionsMet(global::haxe.lang.Runtime.getField(cell, "fogRestriction", 1663583662, true));
				}
				
				if (global::haxe.root.Reflect.hasField(cell, "buyRestriction")) {
					this.context.modules.restrictions.ensureRestrictionsMet(global::haxe.lang.Runtime.getField(cell, "buyRestriction", 443260518, true));
				}
				
				if (( ! (this.isNeighbourCellOpen(cellId)) )) {
					throw HaxeLang.HaxeException.wrap(((( "Не можем открыть ячейку " + cellId )) + ((string) (", так как не открыта хотя бы одна соседняя ячейка") )));
				}
				
				if (global::haxe.root.Reflect.hasField(cell, "cost")) {
					object cost = global::haxe.lang.Runtime.getField(cell, "cost", 1103412813, true);
					self.context.modules.player.spendResources(cost, ResourceChangeReason.CellOpen(cellId), ((object) (spendReal) ));
				}
				
				this.setOpenCell(commandTime, cellId);
				// Cells listed in the definition's openCells are opened alongside this one. They
				// go through setOpenCell directly, without the open, restriction, neighbour or
				// cost checks, so any state they already have is replaced.
				if (global::haxe.root.Reflect.hasField(cell, "openCells")) {
					global::haxe.root.Array openCells = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(cell, "openCells", 921025639, true)) );
					int openCellIndex = 0;
					while (( openCellIndex < openCells.length )) {
						string openCell = global::haxe.lang.Runtime.toString(openCells.__get(openCellIndex));
						openCellIndex++;
						self.setOpenCell(commandTime, openCell);
					}
					
				}
				
			}
		}
		
		
		/// <summary>
		/// Opens every defined cell that is not already open, using setOpenCell without checks or
		/// cost. Errors thrown as strings are traced and that cell is skipped; any other error is
		/// rethrown and ends the loop.
		/// </summary>
		public virtual void test_test_test_openAllCells(double commandTime) {
			unchecked {
				int cellIndex = 0;
				global::haxe.root.Array cellIds = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(this.context.defs._get(new global::haxe.root.Array(new object[]{"globalMap", "cells"})));
				while (( cellIndex < cellIds.length )) {
					string cellId = global::haxe.lang.Runtime.toString(cellIds.__get(cellIndex));
					cellIndex++;
					try {
						if (this.isCellOpen(cellId)) {
							continue;
						}
						
						this.setOpenCell(commandTime, cellId);
					}
					catch (global::System.Exception ex) {
						global::haxe.lang.Exceptions.exception = ex;
						object error = ex;
						if (( error is global::haxe.lang.HaxeException )) {
							error = ((global::haxe.lang.HaxeException) (ex) ).obj;
						}
						
						if (( error is string )) {
							string errorStr = global::haxe.lang.Runtime.toString(error);
							global::haxe.Log.trace.__hx_invoke2_o(0d, ((object) (( ( ( "cant open cell: " + cellId ) + " with error: " ) + errorStr )) ), 0d, ((object) (new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"test_test_test_openAllCells", "evtedor.modules.GlobalMapModule", "GlobalMapModule.hx"}, new int[]{1981972957}, new double[]{512d})) ));
						}
						else {
							throw;
						}
						
					}
					
				}
				
			}
		}
		
		
		/// <summary>
		/// Writes the initial state of a newly opened cell. Key cells start with state id
		/// "occupied", mines with the definition's mineLevel, and the rest with only their cellId.
		/// Cells whose definition has an owner also receive an occupant: either a matchmaking
		/// request or an NPC base.
		/// </summary>
		public virtual void setOpenCell(double commandTime, string cellId) {
			unchecked {
				global::evtedor.modules.GlobalMapModule self = this;
				object cell = this.context.defs._get(new global::haxe.root.Array(new object[]{"globalMap", "cells", cellId}));
				if (( cell != null )) {
					;
				}
				else {
					throw HaxeLang.HaxeException.wrap(("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:519: characters 22-70)"));
				}
				
				object newCell = null;
				switch (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(cell, "type", 1292432058, true))) {
					case "key":
					{
						object stateObject = new global::haxe.lang.DynamicObject(new int[]{23515}, new object[]{"occupied"}, new int[]{}, new double[]{});
						newCell = new global::haxe.lang.DynamicObject(new int[]{67859985, 75664925}, new object[]{stateObject, cellId}, new int[]{}, new double[]{});
						break;
					}
					
					
					case "mine":
					{
						object mineLevel = global::haxe.lang.Runtime.getField_f(CastTools.to_GlobalMapCellMineDef(cell), "mineLevel", 206537201, true);
						newCell = new global::haxe.lang.DynamicObject(new int[]{75664925, 206537201}, new object[]{cellId, mineLevel}, new int[]{}, new double[]{});
						break;
					}
					
					
					default:
					{
						newCell = new global::haxe.lang.DynamicObject(new int[]{75664925}, new object[]{((object) (cellId) )}, new int[]{}, new double[]{});
						break;
					}
					
				}
				
				// An owner of "player" means a real opponent is requested, except for zone cells
				// while the player is below level 4, which get an NPC instead. Any other owner
				// value always gets an NPC.
				if (global::haxe.root.Reflect.hasField(cell, "owner")) {
					bool canSpawnOnCell = global::System.String.Equals(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(cell, "owner", 947296307, true)), "player");
					bool playerTooLow = false;
					if (global::System.String.Equals(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(cell, "type", 1292432058, true)), "zone")) {
						PlayerModule playerModule = self.context.modules.player;
						object playerExpValue = playerModule.context.storage._get(new global::haxe.root.Array(new object[]{"self", "player", "exp"}));
						playerTooLow = ( playerModule.getLevel(global::haxe.lang.Runtime.toInt(( ( playerExpValue != null ) ? (playerExpValue) : ((object) (0) ) ))) < 4 );
					}
					else {
						playerTooLow = false;
					}
					
					if (playerTooLow) {
						canSpawnOnCell = false;
					}
					
					if (canSpawnOnCell) {
						// changeEnemy runs before the new state is stored, so for a cell that was
						// not open it finds no stored time and the cooldown check passes. Its
						// excludes are computed from the other open cells.
						self.changeEnemy(commandTime, cellId, null, null, null);
					}
					else {
						// The NPC path requires stored exp and throws without it. A fixed
						// npcDefaultMapId in the definition bypasses chooseNpcMap, and the chosen
						// map must exist in npcBases.
						if (( self.context.storage._get(new global::haxe.root.Array(new object[]{"self", "player", "exp"})) != null )) {
							;
						}
						else {
							throw HaxeLang.HaxeException.wrap(("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:541: characters 26-69)"));
						}
						
						object playerNpcRating = self.context.storage._get(new global::haxe.root.Array(new object[]{"self", "player", "npcRating"}));
						string npcMapId = ( global::haxe.root.Reflect.hasField(cell, "npcDefaultMapId") ? (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(cell, "npcDefaultMapId", 703682711, true))) : (self.chooseNpcMap(cellId, global::haxe.lang.Runtime.toInt(( ( playerNpcRating != null ) ? (playerNpcRating) : ((object) (0) ) )))) );
						object defNpcBase = self.context.defs._get(new global::haxe.root.Array(new object[]{"npcBases", npcMapId}));
						if (( defNpcBase != null )) {
							;
						}
						else {
							throw HaxeLang.HaxeException.wrap(("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:544: characters 30-73)"));
						}
						
						global::haxe.lang.Runtime.setField(newCell, "level", 1919096196, ((object) (((int) (global::haxe.lang.Runtime.getField_f(defNpcBase, "level", 1919096196, true)) )) ));
						global::haxe.lang.Runtime.setField(newCell, "name", 1224700491, ((object) (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(defNpcBase, "name", 1224700491, true))) ));
						global::haxe.lang.Runtime.setField(newCell, "npcMapId", 1890799606, ((object) (npcMapId) ));
					}
					
				}
				
				this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "globalMap", "openCells", cellId}), newCell);
			}
		}
		
		
		/// <summary>
		/// Starts repairing a key cell. The cell must be open, defined and in state "ruined"; any
		/// other state throws with the current state in the message. repairCost is spent, then the
		/// state becomes "repairing" with endTime = commandTime + repairTime.
		/// </summary>
		public virtual void repairKeyMapItem(double commandTime, string cellId, bool spendReal) {
			unchecked {
				object cellValue = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "globalMap", "openCells", cellId}));
				if (( cellValue != null )) {
					;
				}
				else {
					throw HaxeLang.HaxeException.wrap(("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:555: characters 28-88)"));
				}
				
				object defCell = this.context.defs._get(new global::haxe.root.Array(new object[]{"globalMap", "cells", cellId}));
				if (( defCell != null )) {
					;
				}
				else {
					throw HaxeLang.HaxeException.wrap(("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:556: characters 22-70)"));
				}
				
				object defKeyCell = CastTools.to_GlobalMapCellKeyDef(defCell);
				object cell = CastTools.to_KeyMapCell(cellValue);
				if (( ! (global::System.String.Equals(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(cell, "state", 67859985, true), "id", 23515, true)), "ruined")) )) {
					throw HaxeLang.HaxeException.wrap(((( ( "Невозможно восстановить ключевой объект в ячейке " + cellId ) + ((string) (". Его состояние = ") ) ) + global::haxe.root.Std.@string(global::haxe.lang.Runtime.getField(cell, "state", 67859985, true)) )));
				}
				
				this.context.modules.player.spendResources(global::haxe.lang.Runtime.getField(defKeyCell, "repairCost", 1843440186, true), ResourceChangeReason.KeyItemRepairStart(cellId), ((object) (spendReal) ));
				object endTime = ((object) (( commandTime + global::haxe.lang.Runtime.getField_f(defKeyCell, "repairTime", 2031663098, true) )) );
				object state = new global::haxe.lang.DynamicObject(new int[]{23515, 790726024}, new object[]{"repairing", endTime}, new int[]{}, new double[]{});
				this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "globalMap", "openCells", cellId, "state"}), state);
			}
		}
		
		
		/// <summary>
		/// Completes a key-cell repair, which must be in state "repairing". With speedUp, the
		/// remaining time (endTime - commandTime, relative to the full repairTime) is exchanged for
		/// "real" resources through the resource-exchange module, and no time check is made.
		/// Without it, endTime must not be later than commandTime. Example: endTime 5000 throws at
		/// commandTime 4000 and passes at 5000.
		/// </summary>
		public virtual void finishKeyMapItemRepair(double commandTime, string cellId, bool speedUp) {
			unchecked {
				object cellValue = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "globalMap", "openCells", cellId}));
				if (( cellValue != null )) {
					;
				}
				else {
					throw HaxeLang.HaxeException.wrap(("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:574: characters 25-85)"));
				}
				
				object cell = CastTools.as_KeyMapCell(cellValue);
				if (( ! (global::System.String.Equals(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(cell, "state", 67859985, true), "id", 23515, true)), "repairing")) )) {
					throw HaxeLang.HaxeException.wrap(("Ключевой объект не в состоянии ремонта"));
				}
				
				object defCell = this.context.defs._get(new global::haxe.root.Array(new object[]{"globalMap", "cells", cellId}));
				if (( defCell != null )) {
					;
				}
				else {
					throw HaxeLang.HaxeException.wrap(("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:578: characters 28-76)"));
				}
				
				object defCell2 = CastTools.to_GlobalMapCellKeyDef(defCell);
				if (speedUp) {
					ResourceExchangeModule resExchangeModule = this.context.modules.resourceExchange;
					double endTime = 0d;
					if (global::haxe.root.Reflect.hasField(global::haxe.lang.Runtime.getField(cell, "state", 67859985, true), "endTime")) {
						endTime = global::haxe.lang.Runtime.toDouble(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(cell, "state", 67859985, true), "endTime", 790726024, true));
					}
					else {
						throw HaxeLang.HaxeException.wrap("Field \"endTime\" is missing");
					}
					
					int exchangedTime = resExchangeModule.exchangeTime(((int) (( endTime - commandTime )) ), ((int) (global::haxe.lang.Runtime.getField_f(defCell2, "repairTime", 2031663098, true)) ));
					this.context.modules.player.spendResources(global::haxe.root._DynamicObject.DynamicObject_Impl_.make("real", ((object) (exchangedTime) )), ResourceChangeReason.KeyItemRepairSpeedup(cellId), null);
				}
				else {
					double endTime = 0d;
					if (global::haxe.root.Reflect.hasField(global::haxe.lang.Runtime.getField(cell, "state", 67859985, true), "endTime")) {
						endTime = global::haxe.lang.Runtime.toDouble(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(cell, "state", 67859985, true), "endTime", 790726024, true));
					}
					else {
						throw HaxeLang.HaxeException.wrap("Field \"endTime\" is missing");
					}
					
					if (( endTime > commandTime )) {
						throw HaxeLang.HaxeException.wrap(((( ( "Ремонт еще не может быть завершен, прошло мало времени (" + global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(cell, "state", 67859985, true), "endTime", 790726024, true)) ) + ((string) (" > ") ) ) + global::haxe.lang.Runtime.toString(((object) (commandTime) )) ) + ((string) (")") ) ));
					}
					
				}
				
				// The repair reward unlocks an action only when it names an ability. The state
				// then returns to "idle", which in turn makes the cell an NPC-spawn candidate in
				// spawnBases, and a non-negative "repair" report is added.
				if (global::haxe.root.Reflect.hasField(global::haxe.lang.Runtime.getField(defCell2, "repairReward", 1727700124, true), "ability")) {
					this.context.modules.research.unlockAction(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(defCell2, "repairReward", 1727700124, true), "ability", 761356714, true)));
				}
				
				object openState = new global::haxe.lang.DynamicObject(new int[]{23515}, new object[]{"idle"}, new int[]{}, new double[]{});
				this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "globalMap", "openCells", cellId, "state"}), openState);
				object report = this.createBattleReport("repair", cellId, commandTime, false, null);
				this.context.modules.battleReports.addReport(report);
			}
		}
		
		
		/// <summary>
		/// Chooses an NPC map for a cell from its npcPack definition. Every pack whose minLevel ≤
		/// npcRating ≤ maxLevel contributes its map ids, and overlapping packs may add the same id
		/// twice. No candidates at all throws. The last pack in the list is special: if it matched,
		/// maps already in use are not filtered out.
		/// </summary>
		public virtual string chooseNpcMap(string cellId, int npcRating) {
			unchecked {
				string npcPackId = global::haxe.lang.Runtime.toString(this.context.defs._get(new global::haxe.root.Array(new object[]{"globalMap", "cells", cellId, "npcPack"})));
				if (!global::System.String.Equals(npcPackId, default(string))) {
					;
				}
				else {
					throw HaxeLang.HaxeException.wrap(("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:604: characters 22-78)"));
				}
				
				bool mapsAlsoFromLowerPacks = true;
				global::haxe.root.Array candidateMaps = new global::haxe.root.Array(new object[]{});
				global::haxe.root.Array packDefs = ((global::haxe.root.Array) (this.context.defs._get(new global::haxe.root.Array(new object[]{"npcPacks", npcPackId}))) );
				if (( packDefs != null )) {
					;
				}
				else {
					throw HaxeLang.HaxeException.wrap(("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:609: characters 22-64)"));
				}
				
				int packIndex = 0;
				int packCount = packDefs.length;
				while (( packIndex < packCount )) {
					int pos = packIndex++;
					object packDef = packDefs.__get(pos);
					if (( ( global::haxe.lang.Runtime.compare(((object) (npcRating) ), ((object) (((int) (global::haxe.lang.Runtime.getField_f(packDef, "minLevel", 1771733650, true)) )) )) >= 0 ) && ( global::haxe.lang.Runtime.compare(((object) (npcRating) ), ((object) (((int) (global::haxe.lang.Runtime.getField_f(packDef, "maxLevel", 478177344, true)) )) )) <= 0 ) )) {
						int mapIndex = 0;
						global::haxe.root.Array packMapIds = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(packDef, "mapIds", 956578556, true)) );
						while (( mapIndex < packMapIds.length )) {
							string mapId = global::haxe.lang.Runtime.toString(packMapIds.__get(mapIndex));
							mapIndex++;
							candidateMaps.push(mapId);
						}
						
						if (( pos == ( packDefs.length - 1 ) )) {
							mapsAlsoFromLowerPacks = false;
						}
						
					}
					
				}
				
				if (( candidateMaps.length == 0 )) {
					throw HaxeLang.HaxeException.wrap(((( "No npc map for cell " + cellId ) + ((string) (" and npcRating ") ) ) + global::haxe.lang.Runtime.toString(((object) (npcRating) )) ));
				}
				
				// Unless the last pack matched, maps already held by open cells are removed. Each
				// open cell with an npcMapId removes at most one matching candidate, because the
				// scan breaks after the first match.
				if (mapsAlsoFromLowerPacks) {
					object openedCells = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "globalMap", "openCells"}));
					if (( openedCells != null )) {
						;
					}
					else {
						throw HaxeLang.HaxeException.wrap(("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:627: characters 24-76)"));
					}
					
					int openedIndex = 0;
					global::haxe.root.Array openedIds = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(openedCells);
					while (( openedIndex < openedIds.length )) {
						string id = global::haxe.lang.Runtime.toString(openedIds.__get(openedIndex));
						openedIndex++;
						object openedCell = global::haxe.root.Reflect.field(openedCells, id);
						if (global::haxe.root.Reflect.hasField(openedCell, "npcMapId")) {
							int candidatePos = 0;
							while (( candidatePos < candidateMaps.length )) {
								string mapId = global::haxe.lang.Runtime.toString(candidateMaps.__get(candidatePos));
								candidatePos++;
								string usedMapId = null;
								if (global::haxe.root.Reflect.hasField(openedCell, "npcMapId")) {
									usedMapId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(openedCell, "npcMapId", 1890799606, true));
								}
								else {
									throw HaxeLang.HaxeException.wrap("Field \"npcMapId\" is missing");
								}
								if (global::System.String.Equals(mapId, usedMapId)) {
									candidateMaps.@remove(((object) (mapId) ));
									break;
								}
								
							}
							
						}
						
					}
					
				}
				
				// If candidates remain, one is picked at random. If all were in use, the call
				// retries with npcRating + 1. Example: packs for 0–5 and 6–10 at rating 3 with
				// every 0–5 map in use retry at 4, 5 and then 6, where the last pack matches and
				// one of its maps is returned even if already in use. A rating that lands in a gap
				// between packs throws.
				if (( candidateMaps.length > 0 )) {
					int count = candidateMaps.length;
					return global::haxe.lang.Runtime.toString(candidateMaps.__get(((int) (( this.context.modules.random.random() * count )) )));
				}
				else {
					if (mapsAlsoFromLowerPacks) {
						global::haxe.Log.trace.__hx_invoke2_o(0d, ((object) (( ( ( ( "No npc map for cell " + cellId ) + ((string) (" and npcRating ") ) ) + global::haxe.lang.Runtime.toString(((object) (npcRating) )) ) + ((string) (", trying rating+1") ) )) ), 0d, ((object) (new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"chooseNpcMap", "evtedor.modules.GlobalMapModule", "GlobalMapModule.hx"}, new int[]{1981972957}, new double[]{646d})) ));
						return this.chooseNpcMap(cellId, ( npcRating + 1 ));
					}
					else {
						// Reached only when the last pack matched but its candidates ended up
						// empty. A null map id is then returned to the caller.
						global::haxe.Log.trace.__hx_invoke2_o(0d, ((object) (( ( ( "No candidates found for " + cellId ) + ((string) (" and npcRating ") ) ) + global::haxe.lang.Runtime.toString(((object) (npcRating) )) )) ), 0d, ((object) (new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"chooseNpcMap", "evtedor.modules.GlobalMapModule", "GlobalMapModule.hx"}, new int[]{1981972957}, new double[]{650d})) ));
					}
					
				}
				
				return default(string);
			}
		}
		
		
		/// <summary>
		/// Gold tribute comes from zones; every other resource type is collected from mines. Both
		/// paths require openCells to exist.
		/// </summary>
		public virtual void collectTribute(string resType, double commandTime) {
			unchecked {
				object openedCells = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "globalMap", "openCells"}));
				if (( openedCells != null )) {
					;
				}
				else {
					throw HaxeLang.HaxeException.wrap(("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:657: characters 24-76)"));
				}
				
				if (global::System.String.Equals(resType, "gold")) {
					this.collectZonesTribute(openedCells, resType, commandTime);
				}
				else {
					this.collectMinesTribute(openedCells, resType, commandTime);
				}
				
			}
		}
		
		
		/// <summary>
		/// The callback collects an entry for each own cell into takedZones; these entries are
		/// later read as numeric times, sorted with a cached comparator, and closed with
		/// commandTime. Segment i, between the (i-1)th and ith entries, pays getGoldTributeRate(i)
		/// per hour, each segment truncated separately. The sum is capped by the limit for the zone
		/// count before commandTime was appended.
		/// </summary>
		public virtual void collectZonesTribute(object openCells, string resType, double commandTime) {
			unchecked {
				global::evtedor.modules.GlobalMapModule self = this;
				int gold = 0;
				// Called for its side effects only; gold is capped by goldTributeLimit instead.
				this.context.modules.player.getRemainStorageCapacity(resType);
				global::haxe.root.Array takedZones = new global::haxe.root.Array();
				this.doForOwnCells(openCells, ((global::haxe.lang.Function) (new GlobalMapModule_collectZonesTribute_673__Fun(takedZones, commandTime, self)) ));
				global::haxe.root.Array sortedZones = takedZones;
				GlobalMapModule_collectZonesTribute_681__Fun sortFunction;
				if (( GlobalMapModule_collectZonesTribute_681__Fun.__hx_current != null )) {
					sortFunction = GlobalMapModule_collectZonesTribute_681__Fun.__hx_current;
				}
				else {
					sortFunction = new GlobalMapModule_collectZonesTribute_681__Fun();
					GlobalMapModule_collectZonesTribute_681__Fun.__hx_current = sortFunction;
				}
				
				sortedZones.sort(sortFunction);
				int goldTributeLimit = this.getGoldTributeLimit(takedZones.length);
				takedZones.push(((object) (commandTime) ));
				int pos = 1;
				int zonesCount = takedZones.length;
				while (( pos < zonesCount )) {
					int zonePos = pos++;
					double prevTime = ( global::haxe.lang.Runtime.toDouble(takedZones.__get(zonePos)) - global::haxe.lang.Runtime.toDouble(takedZones.__get(( zonePos - 1 ))) );
					// Example with ascending times 0 h and 1 h, collected at 3 h: the first
					// segment pays rate(1) × 1 h and the second pays rate(2) × 2 h, because 3.6e6
					// ms make one hour.
					gold += ((int) (( this.getGoldTributeRate(zonePos) * ( prevTime / 3.6E+06 ) )) );
				}
				
				if (( gold > goldTributeLimit )) {
					gold = goldTributeLimit;
				}
				
				this.context.modules.player.addOneResource(resType, gold, ResourceChangeReason.TributeCollect);
			}
		}
		
		
		/// <summary>
		/// totalProduced is a one-element array so that the callback object can add to it; the
		/// total is credited once, after all own cells have been visited. The remaining storage
		/// capacity is handed to the callback as resLimit.
		/// </summary>
		public virtual void collectMinesTribute(object openCells, string resType, double commandTime) {
			unchecked {
				global::evtedor.modules.GlobalMapModule self = this;
				int[] totalProduced = new int[1];
				int resLimit = this.context.modules.player.getRemainStorageCapacity(resType);
				this.doForOwnCells(openCells, ((global::haxe.lang.Function) (new GlobalMapModule_collectMinesTribute_707__Fun(totalProduced, resType, resLimit, commandTime, self)) ));
				this.context.modules.player.addOneResource(resType, totalProduced[0], ResourceChangeReason.TributeCollect);
			}
		}
		
		
		/// <summary>
		/// Calls callback(mapId, defCell, startTime) for each open cell owned by the user whose
		/// definition is not a playerBase. The definition is looked up by the state's own cellId
		/// field, not by the openCells key. A missing takeoverTime on an owned cell throws.
		/// </summary>
		public virtual void doForOwnCells(object openCells, global::haxe.lang.Function callback) {
			unchecked {
				global::evtedor.modules.GlobalMapModule self = this;
				string userId = global::haxe.lang.Runtime.toString(this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "userId"})));
				if (!global::System.String.Equals(userId, default(string))) {
					;
				}
				else {
					throw HaxeLang.HaxeException.wrap(("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:779: characters 21-60)"));
				}
				
				int cellIndex = 0;
				global::haxe.root.Array mapIds = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(openCells);
				while (( cellIndex < mapIds.length )) {
					string mapId = global::haxe.lang.Runtime.toString(mapIds.__get(cellIndex));
					cellIndex++;
					object state = global::haxe.root.Reflect.field(openCells, mapId);
					if (global::haxe.root.Reflect.hasField(state, "playerId")) {
						string playerId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(state, "playerId", 1213433244, true));
						object defCell = self.context.defs._get(new global::haxe.root.Array(new object[]{"globalMap", "cells", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(state, "cellId", 75664925, true))}));
						if (( defCell != null )) {
							;
						}
						else {
							throw HaxeLang.HaxeException.wrap(("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:783: characters 30-87)"));
						}
						
						if (( global::System.String.Equals(playerId, userId) && ( ! (global::System.String.Equals(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(defCell, "type", 1292432058, true)), "playerBase")) ) )) {
							double takeoverTime = 0d;
							if (global::haxe.root.Reflect.hasField(state, "takeoverTime")) {
								takeoverTime = global::haxe.lang.Runtime.toDouble(global::haxe.lang.Runtime.getField(state, "takeoverTime", 1823906504, true));
							}
							else {
								throw HaxeLang.HaxeException.wrap("Field \"takeoverTime\" is missing");
							}
							
							// Tribute time starts at the later of takeoverTime and
							// lastTributeTime. Example: takeover 1000 and last tribute 5000 give
							// 5000, so a tribute already collected is not counted again.
							if (global::haxe.root.Reflect.hasField(state, "lastTributeTime")) {
								double lastTributeTime = global::haxe.lang.Runtime.toDouble(global::haxe.lang.Runtime.getField(state, "lastTributeTime", 1418071462, true));
								if (( lastTributeTime > takeoverTime )) {
									takeoverTime = lastTributeTime;
								}
								
							}
							
							callback.__hx_invoke3_o(0d, ((object) (mapId) ), 0d, ((object) (defCell) ), takeoverTime, global::haxe.lang.Runtime.undefined);
						}
						
					}
					
				}
				
			}
		}
		
		
		/// <summary>
		/// Counts the open cells the user owns whose definition type is zone or city; other owned
		/// types, such as mines, are not counted.
		/// </summary>
		public virtual int getOwnZones() {
			unchecked {
				global::evtedor.modules.GlobalMapModule self = this;
				object openCells = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "globalMap", "openCells"}));
				if (( openCells != null )) {
					;
				}
				else {
					throw HaxeLang.HaxeException.wrap(("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:797: characters 24-76)"));
				}
				
				int ownZones = 0;
				string userId = global::haxe.lang.Runtime.toString(this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "userId"})));
				if (!global::System.String.Equals(userId, default(string))) {
					;
				}
				else {
					throw HaxeLang.HaxeException.wrap(("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:799: characters 21-60)"));
				}
				
				int cellIndex = 0;
				global::haxe.root.Array mapIds = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(openCells);
				while (( cellIndex < mapIds.length )) {
					string mapId = global::haxe.lang.Runtime.toString(mapIds.__get(cellIndex));
					cellIndex++;
					object state = global::haxe.root.Reflect.field(openCells, mapId);
					if (( global::haxe.root.Reflect.hasField(state, "playerId") && global::System.String.Equals(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(state, "playerId", 1213433244, true)), userId) )) {
						object defCell = self.context.defs._get(new global::haxe.root.Array(new object[]{"globalMap", "cells", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(state, "cellId", 75664925, true))}));
						if (( defCell != null )) {
							;
						}
						else {
							throw HaxeLang.HaxeException.wrap(("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:804: characters 34-91)"));
						}
						
						if (( global::System.String.Equals(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(defCell, "type", 1292432058, true)), "zone") || global::System.String.Equals(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(defCell, "type", 1292432058, true)), "city") )) {
							ownZones++;
						}
						
					}
					
				}
				
				return ownZones;
			}
		}
		
		
		/// <summary>
		/// Sums the per-cell rates computed by the callback over the user's own cells into the
		/// one-element array totalRate. The MineProduce perk value for this resource type is read
		/// once and passed to the callback.
		/// </summary>
		public virtual int getResTributeRate(string type) {
			unchecked {
				global::evtedor.modules.GlobalMapModule self = this;
				int[] totalRate = new int[1];
				object openCells = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "globalMap", "openCells"}));
				if (( openCells != null )) {
					;
				}
				else {
					throw HaxeLang.HaxeException.wrap(("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:815: characters 24-76)"));
				}
				
				double perkRate = this.context.modules.perks.getPerksValueFromSelf("MineProduce", type, ((object) (true) ));
				this.doForOwnCells(openCells, ((global::haxe.lang.Function) (new GlobalMapModule_getResTributeRate_819__Fun(type, totalRate, perkRate, openCells, self)) ));
				return totalRate[0];
			}
		}
		
		
		/// <summary>
		/// The gold rate is the goldTributesTable entry at index sectorsCount, scaled by 1 + the
		/// ZoneProduce gold perk and truncated. Example: rate 100 with a perk of 0.25 gives 125.
		/// </summary>
		public virtual int getGoldTributeRate(int sectorsCount) {
			unchecked {
				global::haxe.root.Array goldRates = ((global::haxe.root.Array) (this.context.defs._get(new global::haxe.root.Array(new object[]{"goldTributesTable"}))) );
				double ratePerkValue = 1d;
				ratePerkValue += this.context.modules.perks.getPerksValueFromSelf("ZoneProduce", "gold", null);
				return ((int) (( ((int) (global::haxe.lang.Runtime.getField_f(goldRates.__get(sectorsCount), "rate", 1269060320, true)) ) * ratePerkValue )) );
			}
		}
		
		
		/// <summary>
		/// Returns the limit field of the goldTributesTable entry at index sectorsCount, with no
		/// perk applied.
		/// </summary>
		public virtual int getGoldTributeLimit(int sectorsCount) {
			unchecked {
				global::haxe.root.Array goldRates = ((global::haxe.root.Array) (this.context.defs._get(new global::haxe.root.Array(new object[]{"goldTributesTable"}))) );
				return ((int) (global::haxe.lang.Runtime.getField_f(goldRates.__get(sectorsCount), "limit", 1963007803, true)) );
			}
		}
		
		
		/// <summary>
		/// Returns the stored state of the first open cell whose playerMapId or npcMapId equals
		/// mapId, or null when none does.
		/// </summary>
		public virtual object getCellByMapId(string mapId) {
			unchecked {
				object openCells = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "globalMap", "openCells"}));
				if (( openCells != null )) {
					;
				}
				else {
					throw HaxeLang.HaxeException.wrap(("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:856: characters 20-72)"));
				}
				
				int cellIndex = 0;
				global::haxe.root.Array cellIds = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(openCells);
				while (( cellIndex < cellIds.length )) {
					string cellId = global::haxe.lang.Runtime.toString(cellIds.__get(cellIndex));
					cellIndex++;
					object cell = global::haxe.root.Reflect.field(openCells, cellId);
					if (( global::System.String.Equals(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(cell, "playerMapId", 167693942, true)), mapId) || global::System.String.Equals(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(cell, "npcMapId", 1890799606, true)), mapId) )) {
						return cell;
					}
					
				}
				
				return null;
			}
		}
		
		
		/// <summary>
		/// Returns the cellId of the most recently taken cell of the given type that holds neither
		/// a player nor an NPC opponent. Only takeoverTime values above 0 can win, because the
		/// comparison is strict; null is returned when nothing qualifies.
		/// </summary>
		public virtual string getLastCapturedCell(string cellType) {
			unchecked {
				string resultCellId = null;
				double resultTakeoverTime = 0d;
				object openCells = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "globalMap", "openCells"}));
				if (( openCells != null )) {
					;
				}
				else {
					throw HaxeLang.HaxeException.wrap(("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:870: characters 20-72)"));
				}
				
				int cellIndex = 0;
				global::haxe.root.Array cellIds = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(openCells);
				while (( cellIndex < cellIds.length )) {
					string cellId = global::haxe.lang.Runtime.toString(cellIds.__get(cellIndex));
					cellIndex++;
					object state = global::haxe.root.Reflect.field(openCells, cellId);
					object defCell = this.context.defs._get(new global::haxe.root.Array(new object[]{"globalMap", "cells", cellId}));
					if (( defCell != null )) {
						;
					}
					else {
						throw HaxeLang.HaxeException.wrap(("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:873: characters 22-66)"));
					}
					
					if (( ( ( ! (global::haxe.root.Reflect.hasField(state, "playerMapId")) ) && ( ! (global::haxe.root.Reflect.hasField(state, "npcMapId")) ) ) && global::System.String.Equals(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(defCell, "type", 1292432058, true)), cellType) )) {
						double timeCaptured = ( global::haxe.root.Reflect.hasField(state, "takeoverTime") ? (global::haxe.lang.Runtime.toDouble(global::haxe.lang.Runtime.getField(state, "takeoverTime", 1823906504, true))) : (0d) );
						if (( timeCaptured > resultTakeoverTime )) {
							resultCellId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(state, "cellId", 75664925, true));
							if (global::haxe.root.Reflect.hasField(state, "takeoverTime")) {
								resultTakeoverTime = global::haxe.lang.Runtime.toDouble(global::haxe.lang.Runtime.getField(state, "takeoverTime", 1823906504, true));
							}
							else {
								resultTakeoverTime = 0d;
							}
							
						}
						
					}
					
				}
				
				return resultCellId;
			}
		}
		
		
		/// <summary>
		/// Returns the cellId of the first zone cell occupied by another player, meaning a
		/// non-empty playerMapId and a playerId different from the user's. It returns null when
		/// there is none.
		/// </summary>
		public virtual string getFirstPlayerEnemyBaseCellId() {
			unchecked {
				string resultCellId = null;
				object openCells = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "globalMap", "openCells"}));
				if (( openCells != null )) {
					;
				}
				else {
					throw HaxeLang.HaxeException.wrap(("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:889: characters 20-72)"));
				}
				
				int cellIndex = 0;
				global::haxe.root.Array cellIds = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(openCells);
				while (( cellIndex < cellIds.length )) {
					string cellId = global::haxe.lang.Runtime.toString(cellIds.__get(cellIndex));
					cellIndex++;
					object state = global::haxe.root.Reflect.field(openCells, cellId);
					object defCell = this.context.defs._get(new global::haxe.root.Array(new object[]{"globalMap", "cells", cellId}));
					if (( defCell != null )) {
						;
					}
					else {
						throw HaxeLang.HaxeException.wrap(("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:892: characters 22-66)"));
					}
					
					bool isEnemy = false;
					bool isPlayer = false;
					if (( ( ! (global::System.String.Equals(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(state, "playerMapId", 167693942, true)), default(string))) ) && ( ! (global::System.String.Equals(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(state, "playerMapId", 167693942, true)), string.Empty)) ) )) {
						string playerId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(state, "playerId", 1213433244, true));
						string userId = global::haxe.lang.Runtime.toString(this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "userId"})));
						if (!global::System.String.Equals(userId, default(string))) {
							;
						}
						else {
							throw HaxeLang.HaxeException.wrap(("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:894: characters 33-72)"));
						}
						
						isPlayer = ! (global::System.String.Equals(playerId, userId));
					}
					else {
						isPlayer = false;
					}
					
					if (isPlayer) {
						isEnemy = global::System.String.Equals(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(defCell, "type", 1292432058, true)), "zone");
					}
					else {
						isEnemy = false;
					}
					
					if (isEnemy) {
						resultCellId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(state, "cellId", 75664925, true));
						break;
					}
					
				}
				
				return resultCellId;
			}
		}
		
		
		/// <summary>
		/// Marks every open cell as taken by the user at commandTime and increments its takenCount,
		/// which starts from 0 when absent.
		/// </summary>
		public virtual void test_test_test_KillThemAll(double commandTime) {
			unchecked {
				object openCells = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "globalMap", "openCells"}));
				if (( openCells != null )) {
					;
				}
				else {
					throw HaxeLang.HaxeException.wrap(("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:904: characters 20-72)"));
				}
				
				int cellIndex = 0;
				global::haxe.root.Array cellIds = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(openCells);
				while (( cellIndex < cellIds.length )) {
					string cellId = global::haxe.lang.Runtime.toString(cellIds.__get(cellIndex));
					cellIndex++;
					this.context.defs._get(new global::haxe.root.Array(new object[]{"globalMap", "cells", cellId}));
					global::elravan.core.DataStorage playerStorage = this.context.storage;
					string userId = global::haxe.lang.Runtime.toString(this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "userId"})));
					if (!global::System.String.Equals(userId, default(string))) {
						;
					}
					else {
						throw HaxeLang.HaxeException.wrap(("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:907: characters 75-114)"));
					}
					
					playerStorage._set(new global::haxe.root.Array(new object[]{"self", "globalMap", "openCells", cellId, "playerId"}), ((object) (userId) ));
					this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "globalMap", "openCells", cellId, "takeoverTime"}), ((object) (commandTime) ));
					global::elravan.core.DataStorage countStorage = this.context.storage;
					object takenCount = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "globalMap", "openCells", cellId, "takenCount"}));
					countStorage._set(new global::haxe.root.Array(new object[]{"self", "globalMap", "openCells", cellId, "takenCount"}), ((object) (( global::haxe.lang.Runtime.toInt(( ( takenCount != null ) ? (takenCount) : ((object) (0) ) )) + 1 )) ));
				}
				
			}
		}
		
		
		/// <summary>
		/// Dynamic field write. The context hash assigns the context reference, and any other hash
		/// goes to the base class.
		/// </summary>
		public override object __hx_setField(string field, int hash, object value, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 427267567:
					{
						this.context = ((Context) (value) );
						return value;
					}
					
					
					default:
					{
						return base.__hx_setField(field, hash, value, handleProperties);
					}
					
				}
				
			}
		}
		
		
		/// <summary>
		/// Dynamic field read. Each method hash returns a closure bound to this instance, the
		/// context hash returns the context, and unknown hashes go to the base class.
		/// </summary>
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 651170234:
					{
						return new global::haxe.lang.Closure(this, "test_test_test_KillThemAll", 651170234);
					}
					
					
					case 2084827387:
					{
						return new global::haxe.lang.Closure(this, "getFirstPlayerEnemyBaseCellId", 2084827387);
					}
					
					
					case 1334690316:
					{
						return new global::haxe.lang.Closure(this, "getLastCapturedCell", 1334690316);
					}
					
					
					case 170420680:
					{
						return new global::haxe.lang.Closure(this, "getCellByMapId", 170420680);
					}
					
					
					case 1388608386:
					{
						return new global::haxe.lang.Closure(this, "getGoldTributeLimit", 1388608386);
					}
					
					
					case 1044995193:
					{
						return new global::haxe.lang.Closure(this, "getGoldTributeRate", 1044995193);
					}
					
					
					case 1186340069:
					{
						return new global::haxe.lang.Closure(this, "getResTributeRate", 1186340069);
					}
					
					
					case 1582421847:
					{
						return new global::haxe.lang.Closure(this, "getOwnZones", 1582421847);
					}
					
					
					case 453539529:
					{
						return new global::haxe.lang.Closure(this, "doForOwnCells", 453539529);
					}
					
					
					case 2092547801:
					{
						return new global::haxe.lang.Closure(this, "collectMinesTribute", 2092547801);
					}
					
					
					case 1487459186:
					{
						return new global::haxe.lang.Closure(this, "collectZonesTribute", 1487459186);
					}
					
					
					case 1838865445:
					{
						return new global::haxe.lang.Closure(this, "collectTribute", 1838865445);
					}
					
					
					case 643601778:
					{
						return new global::haxe.lang.Closure(this, "chooseNpcMap", 643601778);
					}
					
					
					case 1968204240:
					{
						return new global::haxe.lang.Closure(this, "finishKeyMapItemRepair", 1968204240);
					}
					
					
					case 2130720157:
					{
						return new global::haxe.lang.Closure(this, "repairKeyMapItem", 2130720157);
					}
					
					
					case 324651086:
					{
						return new global::haxe.lang.Closure(this, "setOpenCell", 324651086);
					}
					
					
					case 354914311:
					{
						return new global::haxe.lang.Closure(this, "test_test_test_openAllCells", 354914311);
					}
					
					
					case 1660485260:
					{
						return new global::haxe.lang.Closure(this, "openCell", 1660485260);
					}
					
					
					case 1719429695:
					{
						return new global::haxe.lang.Closure(this, "isNeighbourCellOpen", 1719429695);
					}
					
					
					case 964932924:
					{
						return new global::haxe.lang.Closure(this, "isCellRestrictionMet", 964932924);
					}
					
					
					case 1205336724:
					{
						return new global::haxe.lang.Closure(this, "isCellBuyable", 1205336724);
					}
					
					
					case 584820950:
					{
						return new global::haxe.lang.Closure(this, "isCellLocked", 584820950);
					}
					
					
					case 327670934:
					{
						return new global::haxe.lang.Closure(this, "isCellOpen", 327670934);
					}
					
					
					case 855050553:
					{
						return new global::haxe.lang.Closure(this, "updateCellLevel", 855050553);
					}
					
					
					case 1541034664:
					{
						return new global::haxe.lang.Closure(this, "updateMineLevel", 1541034664);
					}
					
					
					case 1278498639:
					{
						return new global::haxe.lang.Closure(this, "setOwnBaseLevel", 1278498639);
					}
					
					
					case 1718100227:
					{
						return new global::haxe.lang.Closure(this, "initOwnBasePlayerId", 1718100227);
					}
					
					
					case 1084934507:
					{
						return new global::haxe.lang.Closure(this, "getHeroLimit", 1084934507);
					}
					
					
					case 1465976377:
					{
						return new global::haxe.lang.Closure(this, "captureMine", 1465976377);
					}
					
					
					case 1965518120:
					{
						return new global::haxe.lang.Closure(this, "createBattleReport", 1965518120);
					}
					
					
					case 142707095:
					{
						return new global::haxe.lang.Closure(this, "spawnNpcBase", 142707095);
					}
					
					
					case 1741849351:
					{
						return new global::haxe.lang.Closure(this, "spawnBases", 1741849351);
					}
					
					
					case 629181055:
					{
						return new global::haxe.lang.Closure(this, "test_spawnBase", 629181055);
					}
					
					
					case 547089388:
					{
						return new global::haxe.lang.Closure(this, "spawnBase", 547089388);
					}
					
					
					case 672784209:
					{
						return new global::haxe.lang.Closure(this, "selectCohort", 672784209);
					}
					
					
					case 373340856:
					{
						return new global::haxe.lang.Closure(this, "changeEnemy", 373340856);
					}
					
					
					case 427267567:
					{
						return this.context;
					}
					
					
					default:
					{
						return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
					}
					
				}
				
			}
		}
		
		
		/// <summary>
		/// Dynamic call. Arguments are converted from dynargs by position to each method's types.
		/// Methods with results return them directly; void methods break out of the switch and the
		/// method returns null.
		/// </summary>
		public override object __hx_invokeField(string field, int hash, global::haxe.root.Array dynargs) {
			unchecked {
				switch (hash) {
					case 651170234:
					{
						this.test_test_test_KillThemAll(global::haxe.lang.Runtime.toDouble(dynargs.__get(0)));
						break;
					}
					
					
					case 2084827387:
					{
						return this.getFirstPlayerEnemyBaseCellId();
					}
					
					
					case 1334690316:
					{
						return this.getLastCapturedCell(global::haxe.lang.Runtime.toString(dynargs.__get(0)));
					}
					
					
					case 170420680:
					{
						return this.getCellByMapId(global::haxe.lang.Runtime.toString(dynargs.__get(0)));
					}
					
					
					case 1388608386:
					{
						return this.getGoldTributeLimit(global::haxe.lang.Runtime.toInt(dynargs.__get(0)));
					}
					
					
					case 1044995193:
					{
						return this.getGoldTributeRate(global::haxe.lang.Runtime.toInt(dynargs.__get(0)));
					}
					
					
					case 1186340069:
					{
						return this.getResTributeRate(global::haxe.lang.Runtime.toString(dynargs.__get(0)));
					}
					
					
					case 1582421847:
					{
						return this.getOwnZones();
					}
					
					
					case 453539529:
					{
						this.doForOwnCells(dynargs.__get(0), ((global::haxe.lang.Function) (dynargs.__get(1)) ));
						break;
					}
					
					
					case 2092547801:
					{
						this.collectMinesTribute(dynargs.__get(0), global::haxe.lang.Runtime.toString(dynargs.__get(1)), global::haxe.lang.Runtime.toDouble(dynargs.__get(2)));
						break;
					}
					
					
					case 1487459186:
					{
						this.collectZonesTribute(dynargs.__get(0), global::haxe.lang.Runtime.toString(dynargs.__get(1)), global::haxe.lang.Runtime.toDouble(dynargs.__get(2)));
						break;
					}
					
					
					case 1838865445:
					{
						this.collectTribute(global::haxe.lang.Runtime.toString(dynargs.__get(0)), global::haxe.lang.Runtime.toDouble(dynargs.__get(1)));
						break;
					}
					
					
					case 643601778:
					{
						return this.chooseNpcMap(global::haxe.lang.Runtime.toString(dynargs.__get(0)), global::haxe.lang.Runtime.toInt(dynargs.__get(1)));
					}
					
					
					case 1968204240:
					{
						this.finishKeyMapItemRepair(global::haxe.lang.Runtime.toDouble(dynargs.__get(0)), global::haxe.lang.Runtime.toString(dynargs.__get(1)), global::haxe.lang.Runtime.toBool(dynargs.__get(2)));
						break;
					}
					
					
					case 2130720157:
					{
						this.repairKeyMapItem(global::haxe.lang.Runtime.toDouble(dynargs.__get(0)), global::haxe.lang.Runtime.toString(dynargs.__get(1)), global::haxe.lang.Runtime.toBool(dynargs.__get(2)));
						break;
					}
					
					
					case 324651086:
					{
						this.setOpenCell(global::haxe.lang.Runtime.toDouble(dynargs.__get(0)), global::haxe.lang.Runtime.toString(dynargs.__get(1)));
						break;
					}
					
					
					case 354914311:
					{
						this.test_test_test_openAllCells(global::haxe.lang.Runtime.toDouble(dynargs.__get(0)));
						break;
					}
					
					
					case 1660485260:
					{
						this.openCell(global::haxe.lang.Runtime.toDouble(dynargs.__get(0)), global::haxe.lang.Runtime.toString(dynargs.__get(1)), global::haxe.lang.Runtime.toBool(dynargs.__get(2)));
						break;
					}
					
					
					case 1719429695:
					{
						return this.isNeighbourCellOpen(global::haxe.lang.Runtime.toString(dynargs.__get(0)));
					}
					
					
					case 964932924:
					{
						return this.isCellRestrictionMet(dynargs.__get(0));
					}
					
					
					case 1205336724:
					{
						return this.isCellBuyable(global::haxe.lang.Runtime.toString(dynargs.__get(0)));
					}
					
					
					case 584820950:
					{
						return this.isCellLocked(global::haxe.lang.Runtime.toString(dynargs.__get(0)));
					}
					
					
					case 327670934:
					{
						return this.isCellOpen(global::haxe.lang.Runtime.toString(dynargs.__get(0)));
					}
					
					
					case 855050553:
					{
						this.updateCellLevel(global::haxe.lang.Runtime.toString(dynargs.__get(0)));
						break;
					}
					
					
					case 1541034664:
					{
						this.updateMineLevel(global::haxe.lang.Runtime.toString(dynargs.__get(0)));
						break;
					}
					
					
					case 1278498639:
					{
						this.setOwnBaseLevel(global::haxe.lang.Runtime.toInt(dynargs.__get(0)));
						break;
					}
					
					
					case 1718100227:
					{
						this.initOwnBasePlayerId();
						break;
					}
					
					
					case 1084934507:
					{
						return this.getHeroLimit(global::haxe.lang.Runtime.toString(dynargs.__get(0)));
					}
					
					
					case 1465976377:
					{
						this.captureMine(global::haxe.lang.Runtime.toDouble(dynargs.__get(0)), global::haxe.lang.Runtime.toString(dynargs.__get(1)), global::haxe.lang.Runtime.toInt(dynargs.__get(2)));
						break;
					}
					
					
					case 1965518120:
					{
						return this.createBattleReport(global::haxe.lang.Runtime.toString(dynargs.__get(0)), global::haxe.lang.Runtime.toString(dynargs.__get(1)), global::haxe.lang.Runtime.toDouble(dynargs.__get(2)), global::haxe.lang.Runtime.toBool(dynargs.__get(3)), dynargs.__get(4));
					}
					
					
					case 142707095:
					{
						this.spawnNpcBase(global::haxe.lang.Runtime.toDouble(dynargs.__get(0)), global::haxe.lang.Runtime.toDouble(dynargs.__get(1)), global::haxe.lang.Runtime.toString(dynargs.__get(2)), global::haxe.lang.Runtime.toBool(dynargs.__get(3)), dynargs.__get(4));
						break;
					}
					
					
					case 1741849351:
					{
						this.spawnBases(global::haxe.lang.Runtime.toDouble(dynargs.__get(0)), global::haxe.lang.Runtime.toDouble(dynargs.__get(1)), global::haxe.lang.Runtime.toInt(dynargs.__get(2)));
						break;
					}
					
					
					case 629181055:
					{
						this.test_spawnBase(global::haxe.lang.Runtime.toDouble(dynargs.__get(0)));
						break;
					}
					
					
					case 547089388:
					{
						this.spawnBase(global::haxe.lang.Runtime.toDouble(dynargs.__get(0)));
						break;
					}
					
					
					case 672784209:
					{
						return this.selectCohort(global::haxe.lang.Runtime.toInt(dynargs.__get(0)));
					}
					
					
					case 373340856:
					{
						this.changeEnemy(global::haxe.lang.Runtime.toDouble(dynargs.__get(0)), global::haxe.lang.Runtime.toString(dynargs.__get(1)), dynargs.__get(2), dynargs.__get(3), ((global::haxe.root.Array) (dynargs.__get(4)) ));
						break;
					}
					
					
					default:
					{
						return base.__hx_invokeField(field, hash, dynargs);
					}
					
				}
				
				return null;
			}
		}
		
		
		/// <summary>
		/// Adds context to the reflected field list before the base class appends its own fields.
		/// </summary>
		public override void __hx_getFields(global::haxe.root.Array baseArr) {
			unchecked {
				baseArr.push("context");
				base.__hx_getFields(baseArr);
			}
		}
		
		
		/// <summary>
		/// Shared hub through which every method reaches storage, defs, the sibling modules, the
		/// change list and the command events.
		/// </summary>
		public Context context;
		
		private static global::System.Collections.Generic.Dictionary<string, int> ci;
	}
}

using static evtedor.modules.ModuleTools;

namespace evtedor.modules {
	/// <summary>
	/// Battles against global map cells and battle-report revenges. The current battle lives in
	/// self.currentBattle ({cellId} or {battleReportId, cellId}); its reward at stake ({resources,
	/// rating}) in the cell's or report's battleReward. endBattle replays the player's actions on the battle core and
	/// applies what the result gives; a battle then asks the server for a tournament (processTournamentBattle).
	/// </summary>
	public class BattleModule : global::haxe.lang.HxObject {
		public BattleModule(global::evtedor.Context context) {
			this.context = context;
		}
		
		
		public global::evtedor.Context context;
		
		/// <summary>
		/// The cell and outcome of the last battle this command ended, for the tutorial.
		/// </summary>
		public string lastCellId;
		
		public bool lastWin;
		
		public virtual void startCellBattle(string cellId, bool spendReal) {
			if (this.context.storage._get(path("self", "globalMap", "openCells", cellId)) == null) {
				throw error("Клетка " + cellId + " недоступна для атаки");
			}
			
			this.startBattle(obj("cellId", cellId), spendReal);
		}
		
		
		public virtual void startBattleReportBattle(int battleReportId, bool spendReal) {
			object report = this.context.storage._get(path("self", "battleReports", global::haxe.root.Std.@string(battleReportId)));
			if (report == null) {
				throw error("Нет отчёта о битве " + battleReportId);
			}
			
			this.startBattle(obj("battleReportId", battleReportId, "cellId", field(report, "cellId")), spendReal);
		}
		
		
		/// <summary>
		/// One battle at a time. The battle costs the attack fee of the player's level (defs
		/// playerLevelsTable, its last row past its end) in gold, the gold short bought with real
		/// when spendReal.
		/// </summary>
		public virtual void startBattle(object battle, bool spendReal) {
			if (this.context.storage._get(path("self", "currentBattle")) != null) {
				throw error("Битва уже идёт");
			}
			
			global::haxe.root.Array levels = (global::haxe.root.Array) this.context.defs._get(path("playerLevelsTable"));
			int level = this.context.modules.player.getLevel(toInt(this.context.storage._get(path("self", "player", "exp"))));
			this.context.modules.player.spendResources(obj("gold", toInt(field(levels.__get(global::System.Math.Min(level, levels.length - 1)), "attackCost"))), global::evtedor.ResourceChangeReason.BattleStart, spendReal);
			this.context.storage._set(path("self", "currentBattle"), battle);
		}
		
		
		public virtual object endBattle(double time, global::haxe.root.Array actions, int duration) {
			object battle = this.context.storage._get(path("self", "currentBattle"));
			if (battle == null) {
				throw error("Битва не начата");
			}
			
			if (field(battle, "carrier") != null || field(battle, "clanMember") != null) {
				// A clan war battle: the server counts it from the battle it gave.
				this.context.storage._delete(path("self", "currentBattle"));
				return obj();
			}
			
			string cellId = global::haxe.lang.Runtime.toString(field(battle, "cellId"));
			global::evtedor.battle.ProcessResult result = this.runBattle(actions, duration);
			this.applyLosses(time, result);
			object cell = this.context.storage._get(path("self", "globalMap", "openCells", cellId));
			bool player = field(cell, "playerMapId") != null || field(cell, "playerId") != null;
			int level = toInt(field(cell, "level"));
			object endResult = obj();
			if (result.victory) {
				// A mine won is the player's, in place of the reward at stake; a zone, city or key
				// won is the player's as well, a key ruined (to be repaired, GlobalMapModule.repairKeyMapItem);
				// a revenge won is done: its report offers no other.
				global::evtedor.BattleVictoryType type = this.victoryType(cellId, battle);
				if (type == global::evtedor.BattleVictoryType.Mine) {
					this.context.modules.globalMap.captureMine(time, cellId, toInt(field(cell, "mineLevel")));
				}
				else if (type == global::evtedor.BattleVictoryType.Zone || type == global::evtedor.BattleVictoryType.City || type == global::evtedor.BattleVictoryType.Key) {
					this.captureCell(time, cellId);
					if (type == global::evtedor.BattleVictoryType.Key) {
						this.context.storage._set(path("self", "globalMap", "openCells", cellId, "state"), obj("id", "ruined"));
					}
				}
				else if (type == global::evtedor.BattleVictoryType.Revenge) {
					string reportId = global::haxe.lang.Runtime.toString(field(battle, "battleReportId"));
					this.context.storage._set(path("self", "battleReports", reportId, "canRevenge"), false);
					this.context.storage._set(path("self", "battleReports", reportId, "successfullRevenge"), true);
				}
				
				object atStake = this.currentReward(battle);
				object resources = field(atStake, "resources");
				int rating = toInt(field(atStake, "rating"));
				if (resources != null) {
					this.context.modules.player.addResources(resources, global::evtedor.ResourceChangeReason.BattleVictory(player, type));
					global::haxe.root.Reflect.setField(endResult, "resources", resources);
				}
				
				if (rating != 0) {
					this.context.modules.player.changeRating(rating);
					if (!player) {
						this.context.modules.player.addNpcRating(rating);
					}
				}
				
				global::haxe.root.Reflect.setField(endResult, "rating", rating);
				this.calculateEndBattleReward(cellId, level, endResult);
				this.context.commandEvents.events.push(global::evtedor.Event.CaptureCell(result, cellId, player));
			}
			
			this.context.commandEvents.events.push(global::evtedor.Event.BattleEnd(result, player, level));
			this.context.modules.tournament.processTournamentBattle(time);
			this.lastCellId = cellId;
			this.lastWin = result.victory;
			this.removeCurrentBattleReward();
			this.context.storage._delete(path("self", "currentBattle"));
			return endResult;
		}
		
		
		/// <summary>
		/// What the battle cost the player's squads (the result's losses, by squad id): the dead
		/// units leave the squad, and a squad's fallen hero is dead (HeroesModule.markHeroDead).
		/// </summary>
		public virtual void applyLosses(double time, global::evtedor.battle.ProcessResult result) {
			object squads = this.context.storage._get(path("self", "squads"));
			global::haxe.root.Array ids = squads == null ? new global::haxe.root.Array<object>(new object[]{}) : global::haxe.root.Reflect.fields(squads);
			for (int i = 0; i < ids.length; i++) {
				string id = global::haxe.lang.Runtime.toString(ids.__get(i));
				global::evtedor.battle.SquadResult squad = (global::evtedor.battle.SquadResult) result.squads.@get(toInt(global::haxe.root.Std.parseInt(id)));
				if (squad == null) {
					continue;
				}
				
				if (squad.losses.units > 0) {
					this.context.storage._set(path("self", "squads", id, "units", "count"), toInt(this.context.storage._get(path("self", "squads", id, "units", "count"))) - squad.losses.units);
				}
				
				if (squad.losses.hero != null) {
					this.context.modules.heroes.markHeroDead(time, global::haxe.lang.Runtime.toString(field(field(squads, id), "heroId")));
				}
			}
		}
		
		
		/// <summary>
		/// A cell won is the player's from now, as GlobalMapModule.test_test_test_KillThemAll marks
		/// one: its playerId, takeoverTime and one more takenCount.
		/// </summary>
		public virtual void captureCell(double time, string cellId) {
			this.context.storage._set(path("self", "globalMap", "openCells", cellId, "playerId"), this.context.storage._get(path("self", "userId")));
			this.context.storage._set(path("self", "globalMap", "openCells", cellId, "takeoverTime"), time);
			this.context.storage._set(path("self", "globalMap", "openCells", cellId, "takenCount"), toInt(this.context.storage._get(path("self", "globalMap", "openCells", cellId, "takenCount"))) + 1);
		}
		
		
		/// <summary>
		/// Replays the actions ({time, name, x, y, arg}, as the client records them) on the
		/// battle core built from the current map and squads, up to the battle's duration.
		/// </summary>
		public virtual global::evtedor.battle.ProcessResult runBattle(global::haxe.root.Array actions, int duration) {
			object mapItems = this.context.storage._get(path("map", "items"));
			object squads = this.context.storage._get(path("self", "squads"));
			string location = global::evtedor.BattleConverter.getCurrentLocation(this.context);
			global::evtedor.battle.Defs defs = global::evtedor.BattleConverter.doConvertDefs(this.context, mapItems, location, squads);
			global::evtedor.battle.InitState init = global::evtedor.BattleConverter.doConvertState(this.context, mapItems, new global::evtedor.BattleConverter_convertBattleReplay_106__Fun(mapItems, this.context), location, squads, false);
			return playBattle(defs, init, actions, duration);
		}
		
		
		/// <summary>
		/// The battle of these defs and initial state played with the player's actions, each at its time.
		/// </summary>
		public static global::evtedor.battle.ProcessResult playBattle(global::evtedor.battle.Defs defs, global::evtedor.battle.InitState init, global::haxe.root.Array actions, int duration) {
			global::evtedor.battle.State state = new global::evtedor.battle.State(defs, init, null);
			int next = 0;
			for (int t = 0; state.result == null && t <= duration; t += global::evtedor.battle.State.STEP) {
				while (next < actions.length && toInt(field(actions.__get(next), "time")) <= t) {
					object action = actions.__get(next++);
					state.doAction(global::haxe.lang.Runtime.toString(field(action, "name")), toDouble(field(action, "x")), toDouble(field(action, "y")), toInt(field(action, "arg")));
				}
				
				state.update(t);
			}
			
			return state.getResult();
		}
		
		
		/// <summary>
		/// The chest or hero parts a victory adds: one group of the capture reward's rewardPack
		/// (defs captureRewards.playerBase/npcZone.levels[level].rewardPack) drawn by weight.
		/// </summary>
		public virtual void calculateEndBattleReward(string cellId, int level, object endResult) {
			object levels = this.context.defs._get(path("captureRewards", this.isPlayerBase(cellId) ? "playerBase" : "npcZone", "levels"));
			object levelDef = levels == null ? null : ((global::haxe.root.Array) levels).__get(global::System.Math.Min(level, ((global::haxe.root.Array) levels).length - 1));
			object pack = field(levelDef, "rewardPack") == null ? null : this.context.defs._get(path("rewardPacks", global::haxe.lang.Runtime.toString(field(levelDef, "rewardPack")), "rewards"));
			if (pack == null || ((global::haxe.root.Array) pack).length == 0) {
				return;
			}
			
			object reward = field(this.context.modules.random.weightedRandom((global::haxe.root.Array) pack, new global::evtedor.modules.BattleModule_calculateEndBattleReward_333__Fun()), "reward");
			object chest = field(reward, "chest");
			if (chest is global::haxe.root.Array) {
				chest = this.context.modules.random.weightedRandom((global::haxe.root.Array) chest, new global::evtedor.modules.BattleModule_calculateEndBattleReward_405__Fun());
			}
			
			if (chest != null) {
				this.context.modules.chests.addChests(global::haxe.lang.Runtime.toString(field(chest, "id")), toInt(field(chest, "count"), 1), global::evtedor.ChestAddReason.BattleEnd);
				global::haxe.root.Reflect.setField(endResult, "chest", chest);
			}
			
			object heroPart = field(reward, "heroPart");
			if (heroPart is global::haxe.root.Array) {
				heroPart = this.context.modules.random.weightedRandom((global::haxe.root.Array) heroPart, new global::evtedor.modules.BattleModule_calculateEndBattleReward_442__Fun());
			}
			
			if (heroPart != null) {
				this.context.modules.prizes.grantReward(obj("heroPart", heroPart), global::evtedor.ResourceChangeReason.BattleVictory(false, global::evtedor.BattleVictoryType.Zone), global::evtedor.ChestAddReason.BattleEnd);
				global::haxe.root.Reflect.setField(endResult, "heroPart", heroPart);
			}
		}
		
		
		public virtual global::evtedor.BattleVictoryType victoryType(string cellId, object battle) {
			if (field(battle, "battleReportId") != null) {
				return global::evtedor.BattleVictoryType.Revenge;
			}
			
			switch (global::haxe.lang.Runtime.toString(this.context.defs._get(path("globalMap", "cells", cellId, "type")))) {
				case "city":
					return global::evtedor.BattleVictoryType.City;
				case "mine":
					return global::evtedor.BattleVictoryType.Mine;
				case "key":
					return global::evtedor.BattleVictoryType.Key;
				case "carrier":
					return global::evtedor.BattleVictoryType.Carrier;
				default:
					return global::evtedor.BattleVictoryType.Zone;
			}
		}
		
		
		public virtual bool isPlayerBase(string cellId) {
			object cell = this.context.storage._get(path("self", "globalMap", "openCells", cellId));
			// No cell: a revenge, on the aggressor's (a player's) base.
			return cellId == null || field(cell, "playerMapId") != null || field(cell, "playerId") != null;
		}
		
		
		/// <summary>
		/// Fixes what a victory on the cell will give: the capture reward's resources for the
		/// cell's level (spread by the capture reward's randomSpread) and the rating getWinRating gives.
		/// </summary>
		public virtual void setCellBattleReward(string cellId) {
			if (this.context.storage._get(path("self", "globalMap", "openCells", cellId)) == null) {
				throw error("Клетка " + cellId + " не открыта");
			}
			
			this.context.storage._set(path("self", "globalMap", "openCells", cellId, "battleReward"), this.makeReward(cellId));
		}
		
		
		public virtual void setBattleReportBattleReward(int battleReportId) {
			string id = global::haxe.root.Std.@string(battleReportId);
			object report = this.context.storage._get(path("self", "battleReports", id));
			if (report == null) {
				throw error("Нет отчёта о битве " + battleReportId);
			}
			
			this.context.storage._set(path("self", "battleReports", id, "battleReward"), this.makeReward(global::haxe.lang.Runtime.toString(field(report, "cellId"))));
		}
		
		
		public virtual object makeReward(string cellId) {
			object cell = this.context.storage._get(path("self", "globalMap", "openCells", cellId));
			object captureReward = this.context.defs._get(path("captureRewards", this.isPlayerBase(cellId) ? "playerBase" : "npcZone"));
			global::haxe.root.Array levels = (global::haxe.root.Array) field(captureReward, "levels");
			object resources = obj();
			if (levels != null && levels.length > 0) {
				object levelDef = levels.__get(global::System.Math.Min(toInt(field(cell, "level")), levels.length - 1));
				double spread = toDouble(field(captureReward, "randomSpread"));
				object amounts = field(levelDef, "resources");
				global::haxe.root.Array names = global::haxe.root.Reflect.fields(amounts);
				for (int i = 0; i < names.length; i++) {
					string name = global::haxe.lang.Runtime.toString(names.__get(i));
					double factor = 1.0 + spread * (2.0 * this.context.modules.random.random() - 1.0);
					global::haxe.root.Reflect.setField(resources, name, (int) global::System.Math.Round(toDouble(field(amounts, name)) * factor));
				}
			}
			
			return obj("resources", resources, "rating", this.getWinRating(cellId));
		}
		
		
		public virtual void removeCurrentBattleReward() {
			object battle = this.context.storage._get(path("self", "currentBattle"));
			if (battle == null) {
				return;
			}
			
			if (field(battle, "battleReportId") != null) {
				string id = global::haxe.lang.Runtime.toString(field(battle, "battleReportId"));
				if (this.context.storage._get(path("self", "battleReports", id, "battleReward")) != null) {
					this.context.storage._delete(path("self", "battleReports", id, "battleReward"));
				}
			}
			else if (this.context.storage._get(path("self", "globalMap", "openCells", global::haxe.lang.Runtime.toString(field(battle, "cellId")), "battleReward")) != null) {
				this.context.storage._delete(path("self", "globalMap", "openCells", global::haxe.lang.Runtime.toString(field(battle, "cellId")), "battleReward"));
			}
		}
		
		
		public virtual object currentReward(object battle) {
			return field(battle, "battleReportId") != null ? this.context.storage._get(path("self", "battleReports", global::haxe.lang.Runtime.toString(field(battle, "battleReportId")), "battleReward")) : this.context.storage._get(path("self", "globalMap", "openCells", global::haxe.lang.Runtime.toString(field(battle, "cellId")), "battleReward"));
		}
		
		
		/// <summary>
		/// The cell's reward at stake with the resource production perks (ZoneProduce) added.
		/// </summary>
		public virtual object calculateCellRewardResourceWithBonus(string cellId) {
			return withBonus(this.context, this.context.storage._get(path("self", "globalMap", "openCells", cellId, "battleReward", "resources")));
		}
		
		
		public static object withBonus(global::evtedor.Context context, object resources) {
			object result = obj();
			global::haxe.root.Array names = resources == null ? new global::haxe.root.Array<object>(new object[]{}) : global::haxe.root.Reflect.fields(resources);
			for (int i = 0; i < names.length; i++) {
				string name = global::haxe.lang.Runtime.toString(names.__get(i));
				double bonus = context.modules.perks.getPerksValueFromSelf("ZoneProduce", name, null);
				global::haxe.root.Reflect.setField(result, name, (int) global::System.Math.Floor(toDouble(field(resources, name)) * (1.0 + bonus)));
			}
			
			return result;
		}
		
		
		/// <summary>
		/// The rating a victory on the cell gives: one point a cell level, from one.
		/// </summary>
		public virtual int getWinRating(string cellId) {
			return toInt(this.context.storage._get(path("self", "globalMap", "openCells", cellId, "level"))) + 1;
		}
	}
}

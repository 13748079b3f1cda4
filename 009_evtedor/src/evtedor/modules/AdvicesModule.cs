/*
 * Picks an advice for the player from the advice definitions and tests the game conditions behind
 * each advice against the stored player state. chooseAdvice walks the advices in a rotated order
 * that starts just after the stored current advice id. It skips advices whose condition needs the
 * primary owned map when that map is not active, and returns the first one whose condition holds.
 * checkCondition dispatches on the single key of a condition object to one of the check methods,
 * which read context.defs, context.storage, context.mapStorage and other modules. The __hx_
 * methods map name hashes onto the same members for dynamic access.
 */
using System;

namespace evtedor.modules {
	public class AdvicesModule : global::haxe.lang.HxObject {
		
		/// <summary>
		/// Takes the EmptyObject path: the body is empty, so context stays unset until
		/// __hx_ctor_evtedor_modules_AdvicesModule or __hx_setField assigns it.
		/// </summary>
		public AdvicesModule(global::haxe.lang.EmptyObject empty) {
			unchecked {
			}
			
		}
		
		
		/// <summary>
		/// Normal constructor; it forwards to the static helper, which holds the actual
		/// initialisation.
		/// </summary>
		public AdvicesModule(global::evtedor.Context context) {
			unchecked {
				global::evtedor.modules.AdvicesModule.__hx_ctor_evtedor_modules_AdvicesModule(this, context);
			}
		}
		
		
		/// <summary>
		/// Stores the context that every check method reads through; none of the other members work
		/// before this has run.
		/// </summary>
		public static   void __hx_ctor_evtedor_modules_AdvicesModule(global::evtedor.modules.AdvicesModule __hx_this, global::evtedor.Context context) {
			unchecked {
				__hx_this.context = context;
			}
		}
		
		
		/// <summary>
		/// Returns a dynamic object whose id is the advice index and which carries an optional data
		/// string from the matched condition, or null when no advice applies. The advice list comes
		/// from defs["advices"]; each entry must have a condition object.
		/// </summary>
		public virtual   object chooseAdvice() {
			unchecked {
				global::haxe.root.Array advices = ((global::haxe.root.Array) (this.context.defs._get(new global::haxe.root.Array(new object[]{"advices"}))) );
				// indices starts as 0..n-1 and is then rotated, so the scan order can change
				// without touching the advice list.
				global::haxe.root.Array indices = new global::haxe.root.Array(new object[]{});
				{
					int _g = 0;
					int _g1 = ((int) (advices.length) );
					while (( _g < _g1 )) {
						int i = _g++;
						indices.push(((object) (i) ));
					}
				}
				
				{
					// The id of the last shown advice, read from storage; when absent, the scan
					// starts at index 0.
					object lastIndex = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "currentAdvice", "id"}));
					if (( lastIndex != null )) {
						{
							int _g2 = 0;
							int _g3 = (( global::haxe.lang.Runtime.toInt(lastIndex) ) + 1);
							while (( _g2 < _g3 )) {
								_g2++;
								indices.push(indices.shift());
							}
						}
					}
				}
				
				// Read once before the loop; when it is false, every advice whose condition needs
				// the primary map is skipped without being evaluated.
				bool primaryMap = this.context.modules.map.isPrimaryOwnedMap();
				{
					int _g4 = 0;
					while (( _g4 < ((int) (indices.length) ) )) {
						int index = ((int) (global::haxe.lang.Runtime.toInt(indices.__get(_g4))) );
						 ++ _g4;
						object advice = advices.__get(index);
						// The cheap, data-free check runs first, so condition checks that depend
						// on primary-map state are never called on a secondary map.
						if (( ! (primaryMap) && this.conditionRequiresPrimaryMap(global::haxe.lang.Runtime.getField(advice, "condition", 2083776923, true)) )) {
							continue;
						}
						
						// Always called with null data, so each condition runs in search mode and
						// may return an id or cell that was found.
						global::haxe.ds.Option result = this.checkCondition(global::haxe.lang.Runtime.getField(advice, "condition", 2083776923, true), default(string));
						switch (( (int) (result.index) )) {
							case 0:
							{
								string data = global::haxe.lang.Runtime.toString(result.@params[0]);
								// Builds the result with one float field holding the index, under
								// the same hash the code pairs with "id" when reading state ids.
								// The data field is added only when the condition produced a
								// string.
								object adviceResult = new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{23515}, new double[]{((double) (index) )});
								if (( data != null )) {
									global::haxe.lang.Runtime.setField(adviceResult, "data", 1113806378, ((object) (data) ));
								}
								
								return adviceResult;
							}
							
							
							// None from the condition: the loop moves on to the next index in the
							// rotated order.
							case 1:
							{
								break;
							}
							
						}
						
					}
					
				}
				
				// Reached when the advice list is empty or every advice was skipped or failed.
				return default(object);
			}
		}
		
		
		/// <summary>
		/// Uses the first field name of cond as the condition kind and the value of that field as
		/// its parameter. data null means search: Some carries a found id or cell, or null for
		/// yes/no checks. Non-null data means recheck a value found earlier; the result is then
		/// Some(null) or None. An unknown kind throws "invalid choice".
		/// </summary>
		public virtual   global::haxe.ds.Option checkCondition(object cond, string data) {
			unchecked {
				switch (global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(cond).__get(0))) {
					case "buildMapItem":
					{
						// Search mode returns the first buildable map item def id; recheck mode
						// tests only the def id given in data.
						if (( data == null )) {
							string defId = this.checkMapItemsToBuild();
							if (( defId != null )) {
								return global::haxe.ds.Option.Some(defId);
							}
							
							return global::haxe.ds.Option.None;
						}
						 else {
							if (this.checkBuildMapItemCondition(data)) {
								return global::haxe.ds.Option.Some(default(string));
							}
							
							return global::haxe.ds.Option.None;
						}
						
					}
					
					
					case "captureCity":
					{
						// Ignores data; it always searches and returns the id of the city cell
						// found.
						string cell = this.checkCitiesToCapture();
						if (( cell != null )) {
							return global::haxe.ds.Option.Some(cell);
						}
						
						return global::haxe.ds.Option.None;
					}
					
					
					case "enemyLimit":
					{
						if (this.checkEnemyLimit()) {
							return global::haxe.ds.Option.Some(default(string));
						}
						
						return global::haxe.ds.Option.None;
					}
					
					
					case "openCell":
					{
						if (this.checkCellsToOpen()) {
							return global::haxe.ds.Option.Some(default(string));
						}
						
						return global::haxe.ds.Option.None;
					}
					
					
					case "recaptureMines":
					{
						// The value of the recaptureMines field is the ratio threshold passed on
						// to checkRecapturableMines.
						if (this.checkRecapturableMines(global::haxe.lang.Runtime.toDouble(global::haxe.lang.Runtime.getField(cond, "recaptureMines", 1403326541, true)))) {
							return global::haxe.ds.Option.Some(default(string));
						}
						
						return global::haxe.ds.Option.None;
					}
					
					
					case "repairKeyItem":
					{
						// Returns the cell id of a key cell needing repair, searched anew each
						// time.
						string cell1 = this.checkKeyItemsToRepair();
						if (( cell1 != null )) {
							return global::haxe.ds.Option.Some(cell1);
						}
						
						return global::haxe.ds.Option.None;
					}
					
					
					case "upgradeActions":
					{
						// The field value is the level ratio below which upgrading actions is
						// advised.
						if (this.checkUpgradableActions(global::haxe.lang.Runtime.toDouble(global::haxe.lang.Runtime.getField(cond, "upgradeActions", 1550418625, true)))) {
							return global::haxe.ds.Option.Some(default(string));
						}
						
						return global::haxe.ds.Option.None;
					}
					
					
					case "upgradeHq":
					{
						// The found string has the form "defId:itemId" for the headquarters item.
						string itemId = this.checkHqUpgradable();
						if (( itemId != null )) {
							return global::haxe.ds.Option.Some(itemId);
						}
						
						return global::haxe.ds.Option.None;
					}
					
					
					case "upgradeMapItem":
					{
						// The field value is the percent threshold, used in both modes.
						object item = global::haxe.lang.Runtime.getField(cond, "upgradeMapItem", 536279187, true);
						if (( data == null )) {
							// Search mode picks a random upgradable non-headquarters item and
							// returns it as "defId:itemId".
							string itemId1 = this.checkUpgradableMapItems(global::haxe.lang.Runtime.toDouble(item));
							if (( itemId1 != null )) {
								return global::haxe.ds.Option.Some(itemId1);
							}
							
							return global::haxe.ds.Option.None;
						}
						 else {
							// Recheck mode expects data in "defId:itemId" form and parses the part
							// after the first colon as the item id. Example: "farm:17" gives 17. A
							// missing colon leaves nothing to parse at index 1.
							if (this.checkMapItemUpgradable(global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(global::haxe.lang.Runtime.toString(global::haxe.lang.StringExt.split(data, ":").__get(1)))), global::haxe.lang.Runtime.toDouble(item))) {
								return global::haxe.ds.Option.Some(default(string));
							}
							
							return global::haxe.ds.Option.None;
						}
						
					}
					
					
					case "upgradeUnits":
					{
						if (this.checkUpgradableUnits(global::haxe.lang.Runtime.toDouble(global::haxe.lang.Runtime.getField(cond, "upgradeUnits", 1105391411, true)))) {
							return global::haxe.ds.Option.Some(default(string));
						}
						
						return global::haxe.ds.Option.None;
					}
					
					
					default:
					{
						// Condition kinds must match one of the cases above; chooseAdvice has no
						// guard for other keys, so a bad definition throws here.
						throw global::haxe.lang.HaxeException.wrap("invalid choice");
					}
					
				}
				
			}
		}
		
		
		/// <summary>
		/// Tells chooseAdvice which condition kinds are skipped when the active map is not the
		/// primary owned one. The cases must stay in step with checkCondition: a kind added there
		/// but not here throws "invalid choice" before checkCondition runs.
		/// </summary>
		public virtual   bool conditionRequiresPrimaryMap(object cond) {
			unchecked {
				switch (global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(cond).__get(0))) {
					case "buildMapItem":
					{
						return true;
					}
					
					
					case "captureCity":
					{
						// City capture, enemy limit, mine recapture and key item repair look at
						// global map cells in storage, so they stay eligible on any map.
						return false;
					}
					
					
					case "enemyLimit":
					{
						return false;
					}
					
					
					case "openCell":
					{
						return true;
					}
					
					
					case "recaptureMines":
					{
						return false;
					}
					
					
					case "repairKeyItem":
					{
						return false;
					}
					
					
					case "upgradeActions":
					{
						return true;
					}
					
					
					case "upgradeHq":
					{
						return true;
					}
					
					
					case "upgradeMapItem":
					{
						return true;
					}
					
					
					case "upgradeUnits":
					{
						return true;
					}
					
					
					default:
					{
						throw global::haxe.lang.HaxeException.wrap("invalid choice");
					}
					
				}
				
			}
		}
		
		
		/// <summary>
		/// Returns the id of the first open global map cell whose definition type is "city" and
		/// whose stored entry has no takeoverTime field. Returns null when none qualify. Throws if
		/// self.globalMap.openCells is missing from storage.
		/// </summary>
		public virtual   string checkCitiesToCapture() {
			unchecked {
				object openCells = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "globalMap", "openCells"}));
				if (( openCells == null )) {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/AdvicesModule.hx:95: characters 24-76)");
				}
				
				{
					int _g = 0;
					global::haxe.root.Array _g1 = global::haxe.root.Reflect.fields(openCells);
					while (( _g < ((int) (_g1.length) ) )) {
						string cellId = global::haxe.lang.Runtime.toString(_g1.__get(_g));
						 ++ _g;
						// The cell type comes from defs while takeoverTime comes from the stored
						// open-cell entry, so both sources must use the same cell ids.
						if ((( global::haxe.lang.Runtime.toString(this.context.defs._get(new global::haxe.root.Array(new object[]{"globalMap", "cells", cellId, "type"}))) == "city" ) && ! (global::haxe.root.Reflect.hasField(global::haxe.root.Reflect.field(openCells, cellId), "takeoverTime")) )) {
							return cellId;
						}
						
					}
					
				}
				
				return default(string);
			}
		}
		
		
		/// <summary>
		/// Scans open cells for key map cells whose state id is "occupied" or "ruined" and returns
		/// the first such cell id, or null. Throws when openCells is missing from storage.
		/// </summary>
		public virtual   string checkKeyItemsToRepair() {
			unchecked {
				object openCells = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "globalMap", "openCells"}));
				if (( openCells == null )) {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/AdvicesModule.hx:105: characters 24-76)");
				}
				
				{
					int _g = 0;
					global::haxe.root.Array _g1 = global::haxe.root.Reflect.fields(openCells);
					while (( _g < ((int) (_g1.length) ) )) {
						string cellId = global::haxe.lang.Runtime.toString(_g1.__get(_g));
						 ++ _g;
						// as_KeyMapCell yields null for cells that are not key cells, and those
						// are skipped.
						object openCell = global::evtedor.CastTools.as_KeyMapCell(global::haxe.root.Reflect.field(openCells, cellId));
						if (( openCell == null )) {
							continue;
						}
						
						switch (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(openCell, "state", 67859985, true), "id", 23515, true))) {
							case "occupied":
							case "ruined":
							{
								return cellId;
							}
							
							
							default:
							{
								break;
							}
							
						}
						
					}
					
				}
				
				return default(string);
			}
		}
		
		
		/// <summary>
		/// Returns "defId:itemId" for the headquarters when isMapItemUpgradable accepts it, or null
		/// when there is no headquarters or it cannot be upgraded. Example: defId "hq" and itemId 3
		/// give "hq:3".
		/// </summary>
		public virtual   string checkHqUpgradable() {
			unchecked {
				object hq = this.context.mapStorage.getHeadquarters();
				// Passes a percent of 1 to isMapItemUpgradable.
				if ((( hq != null ) && this.isMapItemUpgradable(hq, ((double) (1) )) )) {
					return global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(hq, "defId", 1461859584, true)), ((string) (":") )), global::haxe.lang.Runtime.toString(((object) (((int) (global::haxe.lang.Runtime.getField_f(hq, "itemId", 151629774, true)) )) )));
				}
				
				return default(string);
			}
		}
		
		
		/// <summary>
		/// True as soon as any defined global map cell, taken in orderedKeys order, passes
		/// canOpenCell; false when none do.
		/// </summary>
		public virtual   bool checkCellsToOpen() {
			unchecked {
				object defCells = this.context.defs._get(new global::haxe.root.Array(new object[]{"globalMap", "cells"}));
				{
					int _g = 0;
					global::haxe.root.Array _g1 = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(defCells);
					while (( _g < ((int) (_g1.length) ) )) {
						string cellId = global::haxe.lang.Runtime.toString(_g1.__get(_g));
						 ++ _g;
						if (this.canOpenCell(cellId, global::haxe.root.Reflect.field(defCells, cellId))) {
							return true;
						}
						
					}
					
				}
				
				return false;
			}
		}
		
		
		/// <summary>
		/// A cell can be opened only when globalMap reports it not open, not locked and buyable, in
		/// that order. The cellDef argument is not read.
		/// </summary>
		public virtual   bool canOpenCell(string cellId, object cellDef) {
			unchecked {
				if (this.context.modules.globalMap.isCellOpen(cellId)) {
					return false;
				}
				
				if (this.context.modules.globalMap.isCellLocked(cellId)) {
					return false;
				}
				
				if (! (this.context.modules.globalMap.isCellBuyable(cellId))) {
					return false;
				}
				
				return true;
			}
		}
		
		
		/// <summary>
		/// Returns the first mapItems def id that canBuildMapItem accepts, or null.
		/// </summary>
		public virtual   string checkMapItemsToBuild() {
			unchecked {
				object defs = this.context.defs._get(new global::haxe.root.Array(new object[]{"mapItems"}));
				{
					int _g = 0;
					global::haxe.root.Array _g1 = global::haxe.root.Reflect.fields(defs);
					while (( _g < ((int) (_g1.length) ) )) {
						string defId = global::haxe.lang.Runtime.toString(_g1.__get(_g));
						 ++ _g;
						if (this.canBuildMapItem(global::haxe.root.Reflect.field(defs, defId))) {
							return defId;
						}
						
					}
					
				}
				
				return default(string);
			}
		}
		
		
		/// <summary>
		/// Recheck path for a def id found earlier. It throws when the def no longer exists in defs
		/// rather than returning false.
		/// </summary>
		public virtual   bool checkBuildMapItemCondition(string defId) {
			unchecked {
				object def = this.context.defs._get(new global::haxe.root.Array(new object[]{"mapItems", defId}));
				if (( def == null )) {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/AdvicesModule.hx:159: characters 18-58)");
				}
				
				return this.canBuildMapItem(def);
			}
		}
		
		
		/// <summary>
		/// Rejects defs whose buildCost has a "real" field and defs without canBuy. It then
		/// requires restrictions to be met when the def has a restriction field. Last, the number
		/// of existing items of the def type must be below mapStorage's limit for that type.
		/// Example: limit 2 with 2 items already built gives false.
		/// </summary>
		public virtual   bool canBuildMapItem(object def) {
			unchecked {
				if (global::haxe.root.Reflect.hasField(global::haxe.lang.Runtime.getField(def, "buildCost", 1644229787, true), "real")) {
					return false;
				}
				
				bool result = global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(def, "canBuy", 941289750, true));
				if ((result && global::haxe.root.Reflect.hasField(def, "restriction") )) {
					result = this.context.modules.restrictions.areRestrictionsMet(global::haxe.lang.Runtime.getField(def, "restriction", 996864012, true));
				}
				
				if (result) {
					// Reached only when the earlier tests passed, so the limit lookup and the
					// count are skipped for defs already rejected.
					int limit = this.context.mapStorage.getMapItemLimit(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(def, "type", 1292432058, true)));
					if (( this.context.mapStorage.countItemsByType(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(def, "type", 1292432058, true))) >= limit )) {
						result = false;
					}
					
				}
				
				return result;
			}
		}
		
		
		/// <summary>
		/// Compares total current unit levels with the total reachable levels and returns true when
		/// the ratio is below percent. Units that are hidden or fail their restriction are left
		/// out. Returns false when there is no academy or its state is not "idle". Example: two
		/// units at levels 2 and 3 that can reach 4 and 6 give 5/10 = 0.5, which is below 0.6, so
		/// the result is true.
		/// </summary>
		public virtual   bool checkUpgradableUnits(double percent) {
			unchecked {
				object academy = this.context.modules.map.getAcademy();
				if (( ( academy == null ) || ( global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(academy, "state", 67859985, true), "stateId", 912399436, true)) != "idle" ) )) {
					return false;
				}
				
				int totalCurrentLevel = 0;
				int totalMaxLevel = 0;
				int unitCount = 0;
				object unitDefs = this.context.defs._get(new global::haxe.root.Array(new object[]{"units"}));
				{
					int _g = 0;
					global::haxe.root.Array _g1 = global::haxe.root.Reflect.fields(unitDefs);
					while (( _g < ((int) (_g1.length) ) )) {
						string unitId = global::haxe.lang.Runtime.toString(_g1.__get(_g));
						 ++ _g;
						object unitDef = global::haxe.root.Reflect.field(unitDefs, unitId);
						if ((global::haxe.root.Reflect.hasField(unitDef, "hidden") && global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(unitDef, "hidden", 1284898666, true)))) {
							continue;
						}
						
						bool result = true;
						if (global::haxe.root.Reflect.hasField(unitDef, "restriction")) {
							result = this.context.modules.restrictions.areRestrictionsMet(((object) (global::haxe.lang.Runtime.getField(unitDef, "restriction", 996864012, true)) ));
						}
						
						if (( ! (result) )) {
							continue;
						}
						
						object levelData = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "units", unitId, "level"}));
						// A unit with no stored level counts as level 0.
						int currentLevel = global::haxe.lang.Runtime.toInt(( ( levelData != null ) ? levelData : ((object) (0) ) ));
						int maxLevel = currentLevel;
						global::haxe.root.Array levels = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(unitDef, "levels", 609205871, true)) );
						{
							// Walks upward from the current level. Each level with an upgrade
							// entry whose restriction is met (or absent) raises the reachable
							// level to level + 1. The first level without an upgrade, or with a
							// failed restriction, stops the walk, so maxLevel counts only
							// consecutive reachable upgrades.
							int _g2 = currentLevel;
							int _g3 = ((int) (levels.length) );
							while (( _g2 < _g3 )) {
								int level = _g2++;
								object levelDef = levels.__get(level);
								bool result1 = false;
								if (global::haxe.root.Reflect.hasField(levelDef, "upgrade")) {
									object upgradeDef = global::haxe.lang.Runtime.getField(levelDef, "upgrade", 1664201884, true);
									result1 = true;
									if (global::haxe.root.Reflect.hasField(upgradeDef, "restriction")) {
										result1 = this.context.modules.restrictions.areRestrictionsMet(((object) (global::haxe.lang.Runtime.getField(upgradeDef, "restriction", 996864012, true)) ));
									}
									
								}
								
								if (result1) {
									maxLevel = level + 1;
								}
								 else {
									break;
								}
								
							}
							
						}
						
						totalCurrentLevel = totalCurrentLevel + currentLevel;
						totalMaxLevel = totalMaxLevel + maxLevel;
						++ unitCount;
					}
					
				}
				
				// Guards the division below: with no counted units, or with every reachable level
				// at 0, there is nothing to upgrade.
				if (( ( unitCount == 0 ) || ( totalMaxLevel == 0 ) )) {
					return false;
				}
				
				// Dividing both totals by unitCount cancels out, so this is totalCurrentLevel /
				// totalMaxLevel compared with percent.
				return ((double) (totalCurrentLevel) ) / ((double) (unitCount) ) / ( ((double) (totalMaxLevel) ) / ((double) (unitCount) ) ) < percent;
			}
		}
		
		
		/// <summary>
		/// Same ratio test as checkUpgradableUnits, applied to actions. Only actions that have a
		/// levels list and stored data in self.actions are counted; unitCount here counts those
		/// actions. Actions have no hidden or top-level restriction filter.
		/// </summary>
		public virtual   bool checkUpgradableActions(double percent) {
			unchecked {
				object academy = this.context.modules.map.getAcademy();
				if (( ( academy == null ) || ( global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(academy, "state", 67859985, true), "stateId", 912399436, true)) != "idle" ) )) {
					return false;
				}
				
				int totalCurrentLevel = 0;
				int totalMaxLevel = 0;
				int unitCount = 0;
				object actionDefs = this.context.defs._get(new global::haxe.root.Array(new object[]{"actions"}));
				{
					int _g = 0;
					global::haxe.root.Array _g1 = global::haxe.root.Reflect.fields(actionDefs);
					while (( _g < ((int) (_g1.length) ) )) {
						string actionId = global::haxe.lang.Runtime.toString(_g1.__get(_g));
						 ++ _g;
						object actionDef = global::haxe.root.Reflect.field(actionDefs, actionId);
						if (global::haxe.root.Reflect.hasField(actionDef, "levels")) {
							global::haxe.root.Array levels1 = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(actionDef, "levels", 609205871, true)) );
							object actionData = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "actions", actionId}));
							if (( actionData != null )) {
								// Stored action data must carry a numeric level. Unlike units,
								// there is no fallback to 0 when it is missing, because actions
								// without data are skipped.
								int currentLevel = ((int) (global::haxe.lang.Runtime.getField_f(actionData, "level", 1919096196, true)) );
								int maxLevel = currentLevel;
								{
									int _g2 = currentLevel;
									int _g3 = ((int) (levels1.length) );
									while (( _g2 < _g3 )) {
										int level = _g2++;
										object levelDef = levels1.__get(level);
										bool result1 = false;
										if (global::haxe.root.Reflect.hasField(levelDef, "upgrade")) {
											object upgradeDef = global::haxe.lang.Runtime.getField(levelDef, "upgrade", 1664201884, true);
											result1 = true;
											if (global::haxe.root.Reflect.hasField(upgradeDef, "restriction")) {
												result1 = this.context.modules.restrictions.areRestrictionsMet(((object) (global::haxe.lang.Runtime.getField(upgradeDef, "restriction", 996864012, true)) ));
											}
											
										}
										
										if (result1) {
											maxLevel = level + 1;
										}
										 else {
											break;
										}
										
									}
									
								}
								
								totalCurrentLevel = totalCurrentLevel + currentLevel;
								totalMaxLevel = totalMaxLevel + maxLevel;
								++ unitCount;
							}
							
						}
						
					}
					
				}
				
				if (( ( unitCount == 0 ) || ( totalMaxLevel == 0 ) )) {
					return false;
				}
				
				return ((double) (totalCurrentLevel) ) / ((double) (unitCount) ) / ( ((double) (totalMaxLevel) ) / ((double) (unitCount) ) ) < percent;
			}
		}
		
		
		/// <summary>
		/// Collects every stored map item that is not a headquarters and that isMapItemUpgradable
		/// accepts, as "defId:itemId" strings. Returns one of them chosen at random with
		/// Std.random, or null when the list is empty. Throws when map.items is missing from
		/// storage.
		/// </summary>
		public virtual   string checkUpgradableMapItems(double percent) {
			unchecked {
				global::haxe.root.Array items = new global::haxe.root.Array(new object[]{});
				object mapItems = this.context.storage._get(new global::haxe.root.Array(new object[]{"map", "items"}));
				if (( mapItems == null )) {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/AdvicesModule.hx:283: characters 23-60)");
				}
				
				{
					int _g = 0;
					global::haxe.root.Array _g1 = global::haxe.root.Reflect.fields(mapItems);
					while (( _g < ((int) (_g1.length) ) )) {
						string itemId = global::haxe.lang.Runtime.toString(_g1.__get(_g));
						 ++ _g;
						object mapItem = global::haxe.root.Reflect.field(mapItems, itemId);
						// The headquarters is excluded by looking up "MapItemDef." plus the def id
						// in CastTools.defTypeRegistry and comparing it with "HeadquartersDef";
						// checkHqUpgradable handles it instead.
						if (( global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.field(global::evtedor.CastTools.defTypeRegistry, global::haxe.lang.Runtime.concat("MapItemDef.", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(mapItem, "defId", 1461859584, true))))) == "HeadquartersDef" )) {
							continue;
						}
						
						if (this.isMapItemUpgradable(mapItem, percent)) {
							items.push(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(mapItem, "defId", 1461859584, true)), ((string) (":") )), itemId));
						}
						
					}
					
				}
				
				if (( items.length == 0 )) {
					return default(string);
				}
				
				// Std.random(n) yields an index from 0 to n-1, so repeated calls can advise
				// different items.
				return global::haxe.lang.Runtime.toString(items.__get(global::haxe.root.Std.random(((int) (items.length) ))));
			}
		}
		
		
		/// <summary>
		/// Looks the item up by the string form of its id under map.items. An item that no longer
		/// exists gives false instead of throwing.
		/// </summary>
		public virtual   bool checkMapItemUpgradable(int itemId, double percent) {
			unchecked {
				bool result = false;
				object mapItem = this.context.storage._get(new global::haxe.root.Array(new object[]{"map", "items", global::haxe.root.Std.@string(((object) (itemId) ))}));
				if (( mapItem != null )) {
					result = this.isMapItemUpgradable(mapItem, percent);
				}
				
				return result;
			}
		}
		
		
		/// <summary>
		/// An item qualifies only when its state is "idle", its def is not a mine def, it is below
		/// the last defined level, and its current level entry has an upgrade. At least one step
		/// must then pass the upgrade checks. Throws when the def id has no mapItems entry. The
		/// percent argument is not read in this method.
		/// </summary>
		public virtual   bool isMapItemUpgradable(object mapItem, double percent) {
			unchecked {
				if (( global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(mapItem, "state", 67859985, true), "stateId", 912399436, true)) != "idle" )) {
					return false;
				}
				
				object mapItemDef = this.context.defs._get(new global::haxe.root.Array(new object[]{"mapItems", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(mapItem, "defId", 1461859584, true))}));
				if (( mapItemDef == null )) {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/AdvicesModule.hx:307: characters 18-66)");
				}
				
				if (global::evtedor.CastTools.is_MineDef(mapItemDef)) {
					return false;
				}
				
				int currentLevel = ((int) (global::haxe.lang.Runtime.getField_f(mapItem, "level", 1919096196, true)) );
				// Example: with 5 levels, an item at level 4 is already at index length - 1 and is
				// rejected here, before the level walk.
				if ((( currentLevel < ( ( (global::haxe.root.Array) (global::haxe.lang.Runtime.getField(mapItemDef, "levels", 609205871, true)) ).length - 1 ) ) && ( global::haxe.lang.Runtime.getField(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(mapItemDef, "levels", 609205871, true)) ).__get(currentLevel), "upgrade", 1664201884, true) != null ) )) {
					int maxLevel = currentLevel;
					int _g = currentLevel;
					int _g1 = ( (global::haxe.root.Array) (global::haxe.lang.Runtime.getField(mapItemDef, "levels", 609205871, true)) ).length;
					while (( _g < _g1 )) {
						int level = _g++;
						object levelDef = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(mapItemDef, "levels", 609205871, true)) ).__get(level);
						bool result2 = false;
						if (global::haxe.root.Reflect.hasField(levelDef, "upgrade")) {
							object upgradeDef = global::haxe.lang.Runtime.getField(levelDef, "upgrade", 1664201884, true);
							result2 = true;
							// An upgrade whose cost has a "real" field ends the walk, the same
							// rule canBuildMapItem applies to buildCost.
							if (global::haxe.root.Reflect.hasField(global::haxe.lang.Runtime.getField(upgradeDef, "cost", 1103412813, true), "real")) {
								result2 = false;
							}
							
							if (( result2 && global::haxe.root.Reflect.hasField(upgradeDef, "restriction") )) {
								result2 = this.context.modules.restrictions.areRestrictionsMet(((object) (global::haxe.lang.Runtime.getField(upgradeDef, "restriction", 996864012, true)) ));
							}
							
						}
						
						if (result2) {
							maxLevel = level + 1;
						}
						 else {
							break;
						}
						
					}
					
					// Because the walk stops at the first blocked step, this is true exactly when
					// the upgrade from the current level passes its cost and restriction checks.
					return maxLevel > currentLevel;
				}
				
				return false;
			}
		}
		
		
		/// <summary>
		/// Counts, over the open cells in orderedKeys order, city cells taken at least once
		/// (playerCount) and enemy cells (npcCount). It returns true when npcCount has reached the
		/// limit that spawnSettings.enemiesLimit gives for that playerCount. Throws when the
		/// userId, the openCells or the def of any open cell is missing.
		/// </summary>
		public virtual   bool checkEnemyLimit() {
			unchecked {
				int playerCount = 0;
				int npcCount = 0;
				string userId = global::haxe.lang.Runtime.toString(this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "userId"})));
				if (( userId == null )) {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/AdvicesModule.hx:342: characters 21-60)");
				}
				
				object openCells = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "globalMap", "openCells"}));
				if (( openCells == null )) {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/AdvicesModule.hx:343: characters 24-76)");
				}
				
				{
					int _g = 0;
					global::haxe.root.Array _g1 = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(openCells);
					while (( _g < ((int) (_g1.length) ) )) {
						string cellId = global::haxe.lang.Runtime.toString(_g1.__get(_g));
						 ++ _g;
						object openCell = global::haxe.root.Reflect.field(openCells, cellId);
						object defCell = this.context.defs._get(new global::haxe.root.Array(new object[]{"globalMap", "cells", cellId}));
						if (( defCell == null )) {
							throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/AdvicesModule.hx:346: characters 25-73)");
						}
						
						// City cells only feed playerCount, and only when takenCount is present
						// and above 0; they never count as enemies.
						if (( global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(defCell, "type", 1292432058, true)) == "city" )) {
							if ((global::haxe.root.Reflect.hasField(openCell, "takenCount") && ( global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(openCell, "takenCount", 941034760, true)) > 0 ) )) {
								++ playerCount;
							}
							
						}
						 else if (global::haxe.root.Reflect.hasField(openCell, "npcMapId")) {
							++ npcCount;
						}
						 else if ((global::haxe.root.Reflect.hasField(openCell, "playerId") && ( global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(openCell, "playerId", 1213433244, true)) != userId ) )) {
							++ npcCount;
						}
						
					}
					
				}
				
				global::haxe.root.Array limits = ((global::haxe.root.Array) (this.context.defs._get(new global::haxe.root.Array(new object[]{"spawnSettings", "enemiesLimit"}))) );
				// playerCount picks the entry, clamped to the last one. Example: limits [2,3,5]
				// and playerCount 4 use index 2, so 5 or more enemies returns true.
				return ( npcCount >= global::haxe.lang.Runtime.toInt(limits.__get(( ( playerCount < limits.length ) ? playerCount : ( limits.length - 1 ) ))) );
			}
		}
		
		
		/// <summary>
		/// Returns true when the share of mine cells held by a player other than the current user
		/// is at least percent. Example: 4 open mines with 1 held by another player give 0.25,
		/// which meets a percent of 0.25. Throws when the userId, the openCells or the def of any
		/// open cell is missing.
		/// </summary>
		public virtual   bool checkRecapturableMines(double percent) {
			unchecked {
				int playerCount = 0;
				int mineCount = 0;
				string userId = global::haxe.lang.Runtime.toString(this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "userId"})));
				if (( userId == null )) {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/AdvicesModule.hx:367: characters 21-60)");
				}
				
				object openCells = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "globalMap", "openCells"}));
				if (( openCells == null )) {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/AdvicesModule.hx:368: characters 24-76)");
				}
				
				{
					int _g = 0;
					global::haxe.root.Array _g1 = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(openCells);
					while (( _g < ((int) (_g1.length) ) )) {
						string cellId = global::haxe.lang.Runtime.toString(_g1.__get(_g));
						 ++ _g;
						object openCell = global::haxe.root.Reflect.field(openCells, cellId);
						object defCell = this.context.defs._get(new global::haxe.root.Array(new object[]{"globalMap", "cells", cellId}));
						if (( defCell == null )) {
							throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/AdvicesModule.hx:373: characters 25-73)");
						}
						
						if (( global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(defCell, "type", 1292432058, true)) == "mine" )) {
							// Every open mine cell counts towards the total, owned or not; only
							// those with a foreign playerId add to the numerator.
							++ mineCount;
							if ((global::haxe.root.Reflect.hasField(openCell, "playerId") && ( global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(openCell, "playerId", 1213433244, true)) != userId ) )) {
								++ playerCount;
							}
							
						}
						
					}
					
				}
				
				// Both counts are converted to double before dividing, so the ratio is fractional
				// rather than an integer quotient.
				return ( ( ((double) (playerCount) ) / ((double) (mineCount) ) ) >= percent );
			}
		}
		
		
		/// <summary>
		/// Shared entry point to definitions, storage, map storage and sibling modules; set once by
		/// the constructor helper and read by every check.
		/// </summary>
		public  global::evtedor.Context context;
		
		/// <summary>
		/// Dynamic setter: the hash checked here is the same one __hx_getField maps to context. Any
		/// other hash falls through to the base class.
		/// </summary>
		public override   object __hx_setField(string field, int hash, object value, bool handleProperties) {
			unchecked {
				int i = hash;
				if (( i == 427267567 )) {
					this.context = ((global::evtedor.Context) (value) );
					return value;
				}
				
				return ((object) (base.__hx_setField(field, hash, value, handleProperties)) );
			}
		}
		
		
		/// <summary>
		/// Dynamic getter: method hashes return a Closure bound to this instance, and the context
		/// hash returns the field. A member added to the class needs a case here and in
		/// __hx_invokeField to be reachable by name.
		/// </summary>
		public override   object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 1002619756:
					{
						return new global::haxe.lang.Closure(this, "checkRecapturableMines", 1002619756);
					}
					
					
					case 694001339:
					{
						return new global::haxe.lang.Closure(this, "checkEnemyLimit", 694001339);
					}
					
					
					case 353880360:
					{
						return new global::haxe.lang.Closure(this, "isMapItemUpgradable", 353880360);
					}
					
					
					case 1632055946:
					{
						return new global::haxe.lang.Closure(this, "checkMapItemUpgradable", 1632055946);
					}
					
					
					case 821122959:
					{
						return new global::haxe.lang.Closure(this, "checkUpgradableMapItems", 821122959);
					}
					
					
					case 883002002:
					{
						return new global::haxe.lang.Closure(this, "checkUpgradableActions", 883002002);
					}
					
					
					case 863678660:
					{
						return new global::haxe.lang.Closure(this, "checkUpgradableUnits", 863678660);
					}
					
					
					case 1591165041:
					{
						return new global::haxe.lang.Closure(this, "canBuildMapItem", 1591165041);
					}
					
					
					case 1989559090:
					{
						return new global::haxe.lang.Closure(this, "checkBuildMapItemCondition", 1989559090);
					}
					
					
					case 1033536615:
					{
						return new global::haxe.lang.Closure(this, "checkMapItemsToBuild", 1033536615);
					}
					
					
					case 312524476:
					{
						return new global::haxe.lang.Closure(this, "canOpenCell", 312524476);
					}
					
					
					case 1770788462:
					{
						return new global::haxe.lang.Closure(this, "checkCellsToOpen", 1770788462);
					}
					
					
					case 1860946708:
					{
						return new global::haxe.lang.Closure(this, "checkHqUpgradable", 1860946708);
					}
					
					
					case 2065963281:
					{
						return new global::haxe.lang.Closure(this, "checkKeyItemsToRepair", 2065963281);
					}
					
					
					case 1756393562:
					{
						return new global::haxe.lang.Closure(this, "checkCitiesToCapture", 1756393562);
					}
					
					
					case 933217155:
					{
						return new global::haxe.lang.Closure(this, "conditionRequiresPrimaryMap", 933217155);
					}
					
					
					case 1659557811:
					{
						return new global::haxe.lang.Closure(this, "checkCondition", 1659557811);
					}
					
					
					case 395197743:
					{
						return new global::haxe.lang.Closure(this, "chooseAdvice", 395197743);
					}
					
					
					case 427267567:
					{
						return this.context;
					}
					
					
					default:
					{
						return ((object) (base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties)) );
					}
					
				}
				
			}
		}
		
		
		/// <summary>
		/// Dynamic call: unpacks dynargs by position and converts each argument to the parameter
		/// type of the named method. Example: checkMapItemUpgradable takes dynargs[0] as an int and
		/// dynargs[1] as a double.
		/// </summary>
		public override   object __hx_invokeField(string field, int hash, global::haxe.root.Array dynargs) {
			unchecked {
				switch (hash) {
					case 1002619756:
					{
						return this.checkRecapturableMines(global::haxe.lang.Runtime.toDouble(dynargs.__get(0)));
					}
					
					
					case 694001339:
					{
						return this.checkEnemyLimit();
					}
					
					
					case 353880360:
					{
						return this.isMapItemUpgradable(((object) (dynargs.__get(0)) ), global::haxe.lang.Runtime.toDouble(dynargs.__get(1)));
					}
					
					
					case 1632055946:
					{
						return this.checkMapItemUpgradable(global::haxe.lang.Runtime.toInt(dynargs.__get(0)), global::haxe.lang.Runtime.toDouble(dynargs.__get(1)));
					}
					
					
					case 821122959:
					{
						return this.checkUpgradableMapItems(global::haxe.lang.Runtime.toDouble(dynargs.__get(0)));
					}
					
					
					case 883002002:
					{
						return this.checkUpgradableActions(global::haxe.lang.Runtime.toDouble(dynargs.__get(0)));
					}
					
					
					case 863678660:
					{
						return this.checkUpgradableUnits(global::haxe.lang.Runtime.toDouble(dynargs.__get(0)));
					}
					
					
					case 1591165041:
					{
						return this.canBuildMapItem(((object) (dynargs.__get(0)) ));
					}
					
					
					case 1989559090:
					{
						return this.checkBuildMapItemCondition(global::haxe.lang.Runtime.toString(dynargs.__get(0)));
					}
					
					
					case 1033536615:
					{
						return this.checkMapItemsToBuild();
					}
					
					
					case 312524476:
					{
						return this.canOpenCell(global::haxe.lang.Runtime.toString(dynargs.__get(0)), dynargs.__get(1));
					}
					
					
					case 1770788462:
					{
						return this.checkCellsToOpen();
					}
					
					
					case 1860946708:
					{
						return this.checkHqUpgradable();
					}
					
					
					case 2065963281:
					{
						return this.checkKeyItemsToRepair();
					}
					
					
					case 1756393562:
					{
						return this.checkCitiesToCapture();
					}
					
					
					case 933217155:
					{
						return this.conditionRequiresPrimaryMap(dynargs.__get(0));
					}
					
					
					case 1659557811:
					{
						return this.checkCondition(((object) (dynargs.__get(0)) ), global::haxe.lang.Runtime.toString(dynargs.__get(1)));
					}
					
					
					case 395197743:
					{
						return this.chooseAdvice();
					}
					
					
					default:
					{
						return base.__hx_invokeField(field, hash, dynargs);
					}
					
				}
				
			}
		}
		
		
		/// <summary>
		/// Adds the one instance field, context, before the base class appends its own, so
		/// reflection lists it alongside the inherited fields.
		/// </summary>
		public override   void __hx_getFields(global::haxe.root.Array baseArr) {
			unchecked {
				baseArr.push("context");
				{
					base.__hx_getFields(baseArr);
				}
				
			}
		}
		
	}
}

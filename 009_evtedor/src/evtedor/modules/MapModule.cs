/*
 * Runs the rules for items on the player's base map: placing, moving, upgrading and collecting
 * from them, plus the mine-upgrade and plundering passes. Item records are read from
 * context.storage under map.items and matched to definitions in context.defs under mapItems. Most
 * lasting changes go through context.mapStorage, which in turn receives closures back to
 * spendCost, collectResource and the restrictions check. Placement tests build square rects with
 * getRect and compare them with rectsIntersect, and free spots come from a MapObstaclesController.
 * Production is derived from elapsed time since an item state's startTime, so collecting or
 * plundering works by moving that startTime.
 */
using System;
using evtedor.interfaces;


namespace evtedor.modules {
	/// <summary>
	/// Holds no state but the context reference; every method reaches storage, definitions and the
	/// other modules through it, so an instance can act only after context is set. Members are also
	/// reachable by name through the __hx_ overrides at the end.
	/// </summary>
	public class MapModule : global::haxe.lang.HxObject {
		
		/// <summary>
		/// Leaves context null; any rule method called on such an instance fails at its first
		/// context access unless context is assigned first, for example through __hx_setField.
		/// </summary>
		public MapModule(global::haxe.lang.EmptyObject empty) {
		}
		
		
		/// <summary>
		/// Normal construction: stores the given context through the static helper below, which
		/// holds the actual initialisation.
		/// </summary>
		public MapModule(global::evtedor.Context context) {
			global::evtedor.modules.MapModule.__hx_ctor_evtedor_modules_MapModule(this, context);
		}
		
		
		/// <summary>
		/// Assigns the context without checking it; a null context is accepted here and only fails
		/// later when a method reads through it.
		/// </summary>
		public static void __hx_ctor_evtedor_modules_MapModule(global::evtedor.modules.MapModule __hx_this, global::evtedor.Context context) {
			__hx_this.context = context;
		}
		
		
		/// <summary>
		/// Resolves the build cost for a new item and hands the whole creation to
		/// context.mapStorage, including closures it can call to charge the cost and to check
		/// restrictions. Mines take their cost from the level entry matching the player's stored
		/// mine level; for example smallMine with self.mines.smallMine.level = 2 uses
		/// levels[2].buildCost and passes level 2 on. Every other defId uses the top-level
		/// buildCost and level 0.
		/// </summary>
		public virtual void createItem(double time, string defId, int x, int y, bool spendReal, string slotId) {
			// An unknown defId stops here with an exception before anything is charged or stored.
			object itemDef = this.context.defs._get(new global::haxe.root.Array(new object[]{"mapItems", defId}));
			if (itemDef != null) {
			} else {
				// The thrown message carries a fixed source position string; the same pattern
				// repeats for each null guard in this file.
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MapModule.hx:26: characters 18-58)");
			}
			
			// Default cost from the definition; mines replace it below.
			object buildCost = global::haxe.lang.Runtime.getField(itemDef, "buildCost", 1644229787, true);
			int level = 0;
			// Only these two defIds get per-level costs; the comparison is exact and
			// case-sensitive.
			if (string.Equals(defId, "smallMine") || string.Equals(defId, "bigMine")) {
				// A missing stored level leaves level at 0, so a first mine costs
				// levels[0].buildCost.
				object levelValue = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "mines", defId, "level"}));
				if (levelValue != null) {
					level = global::haxe.lang.Runtime.toInt(levelValue);
				}
				
				// The definition is viewed through CastTools.to_MineDef and its levels array is
				// indexed with the stored level, replacing the default cost read above.
				buildCost = global::haxe.lang.Runtime.getField(((global::haxe.root.Array) global::haxe.lang.Runtime.getField(CastTools.to_MineDef(itemDef), "levels", 609205871, true)).__get(level), "buildCost", 1644229787, true);
			}
			
			// spendCost and ensureRestrictionsMet are passed as closures carrying the method name
			// and the same number used for that method in __hx_invokeField, so mapStorage decides
			// when charging and the restriction check happen.
			this.context.mapStorage.createItem(time, defId, x, y, buildCost, spendReal, new global::haxe.lang.Closure(this, "spendCost", 1819119819), new global::haxe.lang.Closure(this.context.modules.restrictions, "ensureRestrictionsMet", 607808855), level, slotId);
		}
		
		
		/// <summary>
		/// Takes the next id before creating so the same id can be returned to the caller; no
		/// definition lookup, cost or overlap test happens in this method.
		/// </summary>
		public virtual int createHeroPlace(double time, string heroDefId, int x, int y) {
			// The id comes from mapStorage before the place record exists.
			int itemId = this.context.mapStorage.getNextItemId();
			this.context.mapStorage.createHeroPlace(time, itemId, heroDefId, x, y);
			return itemId;
		}
		
		
		/// <summary>
		/// Places a hero tomb of the given rarity as close as possible to coords within the
		/// player's primary location. The coordinates are only a starting point: the stored
		/// position is the free rect found by getNearestFreeRect, and when no free spot exists the
		/// method returns without creating anything or signalling the caller.
		/// </summary>
		public virtual void createHeroTomb(double time, object coords, string rarity) {
			object heroTombDef = this.context.defs._get(new global::haxe.root.Array(new object[]{"mapItems", "heroTomb"}));
			if (heroTombDef != null) {
			} else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MapModule.hx:46: characters 22-79)");
			}
			
			// getField_f yields a double; the int cast truncates toward zero, so x = 3.7 becomes
			// 3.
			int x = (int) global::haxe.lang.Runtime.getField_f(coords, "x", 120, true);
			int y = (int) global::haxe.lang.Runtime.getField_f(coords, "y", 121, true);
			// The tomb's footprint is a size-by-size square taken from its definition.
			int size = (int) global::haxe.lang.Runtime.getField_f(heroTombDef, "size", 1280549057, true);
			// The location id must exist before the search, because getNearestFreeRect looks it up
			// in defs.locations and throws if it is absent.
			string locationId = global::haxe.lang.Runtime.toString(this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "primaryLocation"})));
			if (!string.Equals(locationId, (string) null)) {
			} else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MapModule.hx:48: characters 70-118)");
			}
			
			// coords is reused to hold the search result, so the object stored on the item is
			// whatever the controller returned rather than the caller's coords.
			coords = this.getNearestFreeRect(x, y, size, locationId);
			if (coords == null) {
				return;
			}
			
			// The id is requested only once a spot has been found.
			int itemId = this.context.mapStorage.getNextItemId();
			// A fresh tomb starts idle, with startTime at the creation time and an end time of 0.
			object state = new global::haxe.lang.DynamicObject(new int[]{912399436}, new object[]{"idle"}, new int[]{99632527, 790726024}, new double[]{time, 0.0});
			// The record holds the state, rarity, chosen coords and defId heroTomb, plus the new
			// item id and a level of 0 as numeric fields.
			object item = new global::haxe.lang.DynamicObject(new int[]{67859985, 976735275, 1216652318, 1461859584}, new object[]{state, rarity, coords, "heroTomb"}, new int[]{151629774, 1919096196}, new double[]{itemId, 0.0});
			this.context.mapStorage.addItem(itemId, item);
		}
		
		
		/// <summary>
		/// Turns each item that CastTools.as_HeroTomb accepts into the real resource: the tomb's
		/// rarity selects a reward from defs.heroTombRealRewards, that amount is added to the
		/// player, the tomb is deleted and a CollectHeroTomb event is queued. Tombs are handled one
		/// at a time with no rollback in this method, so an exception for a later tomb leaves
		/// earlier ones already collected.
		/// </summary>
		public virtual void collectHeroTombs() {
			object items = this.context.storage._get(new global::haxe.root.Array(new object[]{"map", "items"}));
			if (items != null) {
			} else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MapModule.hx:70: characters 23-60)");
			}
			
			int index = 0;
			// Keys come from orderedKeys here, so rewards and events follow that order rather than
			// the Reflect.fields order used elsewhere in this file.
			global::haxe.root.Array itemIds = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(items);
			while (index < itemIds.length) {
				string itemIdStr = global::haxe.lang.Runtime.toString(itemIds.__get(index));
				index++;
				// Entries for which the cast yields null are passed over untouched.
				object heroTomb = CastTools.as_HeroTomb(global::haxe.root.Reflect.field(items, itemIdStr));
				if (heroTomb == null) {
				} else {
					// A rarity missing from heroTombRealRewards throws, ending the collection
					// partway.
					object realRewardValue = this.context.defs._get(new global::haxe.root.Array(new object[]{"heroTombRealRewards", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(heroTomb, "rarity", 976735275, true))}));
					int realReward = 0;
					if (realRewardValue != null) {
						realReward = global::haxe.lang.Runtime.toInt(realRewardValue);
					} else {
						throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MapModule.hx:74: characters 27-84)");
					}
					
					// The reward is added before the tomb is deleted and before the event is
					// pushed; the rarity is re-read from the record for the reason and for the
					// event.
					this.context.modules.player.addOneResource("real", realReward, global::evtedor.ResourceChangeReason.HeroTombCollect(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(heroTomb, "rarity", 976735275, true))));
					// The storage key is a string, so it is parsed back to an int for deleteItem.
					this.context.mapStorage.deleteItem(global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(itemIdStr)));
					// Events are appended to context.commandEvents.events, one per collected tomb.
					this.context.commandEvents.events.push(global::evtedor.Event.CollectHeroTomb(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(heroTomb, "rarity", 976735275, true))));
				}
			}
		}
		
		
		/// <summary>
		/// Charges a cost for a map action in one of two ways. With instant set, the resource cost
		/// and the duration are both converted to the real resource through resourceExchange and
		/// charged as a single real amount; otherwise the original cost is charged as it is.
		/// </summary>
		public virtual void spendCost(object cost, global::evtedor.ResourceChangeReason reason, int duration, bool instant, bool spendReal) {
			if (instant) {
				// For example, if the resources convert to 30 real and the duration to 12, the
				// charge below is a map holding real = 42.
				int resourcesCost = this.context.modules.resourceExchange.getResourcesCost(cost);
				// The duration is passed as both arguments of exchangeTime.
				int timeCost = this.context.modules.resourceExchange.exchangeTime(duration, duration);
				// The third argument to spendResources is null on this branch and true on the
				// other one.
				this.context.modules.player.spendResources(global::haxe.root._DynamicObject.DynamicObject_Impl_.make("real", (object) (resourcesCost + timeCost)), reason, null);
			} else {
				this.context.modules.player.spendResources(cost, reason, (object) true);
			}
		}
		
		
		/// <summary>
		/// Completion, including any speed-up, is left entirely to mapStorage.
		/// </summary>
		public virtual void finishCreateItem(double time, int itemId, bool speedUp) {
			this.context.mapStorage.finishCreateItem(time, itemId, speedUp);
		}
		
		
		/// <summary>
		/// Cancelling a build is delegated unchanged; no refund is computed in this method.
		/// </summary>
		public virtual void abortCreateItem(double time, int itemId) {
			this.context.mapStorage.abortCreateItem(time, itemId);
		}
		
		
		/// <summary>
		/// Removes the item by id through mapStorage with no checks here.
		/// </summary>
		public virtual void deleteItem(int itemId) {
			this.context.mapStorage.deleteItem(itemId);
		}
		
		
		/// <summary>
		/// Starts an upgrade by passing mapStorage three callbacks: spendCost for charging,
		/// collectResource, and the restrictions check; storage decides when and whether each is
		/// called.
		/// </summary>
		public virtual void setUpgradeState(double time, int itemId, bool instantly, bool spendReal) {
			this.context.mapStorage.setUpgradeState(time, itemId, instantly, spendReal, new global::haxe.lang.Closure(this, "spendCost", 1819119819), new global::haxe.lang.Closure(this, "collectResource", 1722775704), new global::haxe.lang.Closure(this.context.modules.restrictions, "ensureRestrictionsMet", 607808855));
		}
		
		
		/// <summary>
		/// Finishing an upgrade is delegated unchanged.
		/// </summary>
		public virtual void finishUpgrade(double time, int itemId, bool speedUp) {
			this.context.mapStorage.finishUpgrade(time, itemId, speedUp);
		}
		
		
		/// <summary>
		/// Cancels a running upgrade and refunds half its cost. The item must exist, be in the
		/// upgrade state and have time strictly before the state's endTime; any other case throws.
		/// The refund is read from the upgrade entry on the item's current level in its definition,
		/// and the item returns to an idle state starting now.
		/// </summary>
		public virtual void abortUpgrade(double time, int itemId) {
			// The item id is turned into the string key used under map.items.
			object item = this.context.storage._get(new global::haxe.root.Array(new object[]{"map", "items", global::haxe.root.Std.@string((object) itemId)}));
			if (item != null) {
			} else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MapModule.hx:112: characters 22-67)");
			}
			
			// Any state other than upgrade, including idle or building, is rejected.
			if (!string.Equals(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(item, "state", 67859985, true), "stateId", 912399436, true)), "upgrade")) {
				throw global::haxe.lang.HaxeException.wrap("not in upgrade state");
			}
			
			// Equal times count as finished: with endTime 5000, aborting at 5000 throws while 4999
			// proceeds.
			if (global::haxe.lang.Runtime.compare((object) time, (object) global::haxe.lang.Runtime.getField_f(global::haxe.lang.Runtime.getField(item, "state", 67859985, true), "endTime", 790726024, true)) >= 0) {
				throw global::haxe.lang.HaxeException.wrap("can't abort, already upgraded");
			}
			
			object itemDef = this.context.defs._get(new global::haxe.root.Array(new object[]{"mapItems", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(item, "defId", 1461859584, true))}));
			if (itemDef != null) {
			} else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MapModule.hx:120: characters 18-66)");
			}
			
			// The upgrade definition is found on the current level's entry, not on the next
			// level's.
			object upgradeLevel = ((global::haxe.root.Array) global::haxe.lang.Runtime.getField(itemDef, "levels", 609205871, true)).__get((int) global::haxe.lang.Runtime.getField_f(item, "level", 1919096196, true));
			object upgradeDef = null;
			if (global::haxe.root.Reflect.hasField(upgradeLevel, "upgrade")) {
				upgradeDef = global::haxe.lang.Runtime.getField(upgradeLevel, "upgrade", 1664201884, true);
			} else {
				throw global::haxe.lang.HaxeException.wrap("Field \"upgrade\" is missing");
			}
			
			// The refund goes through ResourceTools.mul with factor 0.5 and is added before the
			// state changes, with a MapItemUpgradeAbort reason naming the defId.
			this.context.modules.player.addResources(global::evtedor.ResourceTools.mul(global::haxe.lang.Runtime.getField(upgradeDef, "cost", 1103412813, true), 0.5), global::evtedor.ResourceChangeReason.MapItemUpgradeAbort(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(item, "defId", 1461859584, true))));
			// The new idle state starts at the abort time with an end time of 0, discarding the
			// upgrade's endTime.
			object state = new global::haxe.lang.DynamicObject(new int[]{912399436}, new object[]{"idle"}, new int[]{99632527, 790726024}, new double[]{time, 0.0});
			this.context.mapStorage.setMapItemState(item, state);
			// Trace output only; it has no effect on the result.
			global::haxe.Log.trace.__hx_invoke2_o(0.0, "upgrade aborted", 0.0, new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"abortUpgrade", "evtedor.modules.MapModule", "MapModule.hx"}, new int[]{1981972957}, new double[]{129.0}));
		}
		
		
		/// <summary>
		/// Moves one item to (x, y) if its square footprint there overlaps no other item. It works
		/// on the mapStorage passed in, not on context.mapStorage, yet getRect still reads
		/// definitions from context.defs. Items whose rect has zero width and height are ignored,
		/// the first overlap found throws with the occupying item's key, and coords are written
		/// only after every other item has passed.
		/// </summary>
		public virtual void moveItem(global::evtedor.interfaces.MapStorage mapStorage, int itemId, int x, int y) {
			// A missing item throws before any rect is built.
			object item = mapStorage._get(new global::haxe.root.Array(new object[]{"items", global::haxe.root.Std.@string((object) itemId)}));
			if (item != null) {
			} else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MapModule.hx:134: characters 19-55)");
			}
			
			// getRect builds a new object, so setting its x and y does not alter the stored
			// coords.
			object rect1 = this.getRect(item);
			global::haxe.lang.Runtime.setField_f(rect1, "x", 120, (double) x);
			global::haxe.lang.Runtime.setField_f(rect1, "y", 121, (double) y);
			object items = mapStorage._get(new global::haxe.root.Array(new object[]{"items"}));
			if (items != null) {
			} else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MapModule.hx:140: characters 23-51)");
			}
			
			int index = 0;
			global::haxe.root.Array itemIds = global::haxe.root.Reflect.fields(items);
			while (index < itemIds.length) {
				string itemIdStr = global::haxe.lang.Runtime.toString(itemIds.__get(index));
				index++;
				// The item's own old position is skipped, so a shift that overlaps its current
				// footprint is allowed: a size-2 item at (4, 4) may move to (5, 4).
				if (global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(itemIdStr)) == itemId) {
					continue;
				}
				
				object rect2 = this.getRect(global::haxe.root.Reflect.field(items, itemIdStr));
				// Zero-size items are passed over as blockers.
				if ((int) global::haxe.lang.Runtime.getField_f(rect2, "w", 119, true) == 0 && (int) global::haxe.lang.Runtime.getField_f(rect2, "h", 104, true) == 0) {
					continue;
				}
				
				// The message names the occupying item's key.
				if (this.rectsIntersect(rect1, rect2)) {
					throw global::haxe.lang.HaxeException.wrap(global::haxe.lang.Runtime.concat("Error moving item. Rect is occupied by ", itemIdStr));
				}
			}
			
			// coords is replaced by a new object holding only x and y.
			mapStorage._set(new global::haxe.root.Array(new object[]{"items", global::haxe.root.Std.@string((object) itemId), "coords"}), new global::haxe.lang.DynamicObject(new int[0], new object[0], new int[]{120, 121}, new double[]{x, y}));
		}
		
		
		/// <summary>
		/// Moves two items to new positions in one step, checking both new footprints before
		/// writing either. The pair must not overlap each other at their targets, and neither may
		/// overlap any third item of nonzero size; because both ids are skipped in the scan, each
		/// may land on the other's old spot. A failed check throws before any coords change.
		/// </summary>
		public virtual void swapItems(global::evtedor.interfaces.MapStorage mapStorage, int itemId1, int x1, int y1, int itemId2, int x2, int y2) {
			object item1 = mapStorage._get(new global::haxe.root.Array(new object[]{"items", global::haxe.root.Std.@string((object) itemId1)}));
			if (item1 != null) {
			} else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MapModule.hx:155: characters 20-57)");
			}
			
			object item2 = mapStorage._get(new global::haxe.root.Array(new object[]{"items", global::haxe.root.Std.@string((object) itemId2)}));
			if (item2 != null) {
			} else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MapModule.hx:156: characters 20-57)");
			}
			
			// Both rects are built from the items' definitions and then set to their target
			// positions.
			object rect1 = this.getRect(item1);
			global::haxe.lang.Runtime.setField_f(rect1, "x", 120, (double) x1);
			global::haxe.lang.Runtime.setField_f(rect1, "y", 121, (double) y1);
			object rect2 = this.getRect(item2);
			global::haxe.lang.Runtime.setField_f(rect2, "x", 120, (double) x2);
			global::haxe.lang.Runtime.setField_f(rect2, "y", 121, (double) y2);
			object items = mapStorage._get(new global::haxe.root.Array(new object[]{"items"}));
			if (items != null) {
			} else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MapModule.hx:165: characters 23-51)");
			}
			
			// For example, two size-2 items sent to (0, 0) and (1, 0) cover x ranges [0, 2) and
			// [1, 3) and the same y range, so the swap throws here.
			if (this.rectsIntersect(rect1, rect2)) {
				throw global::haxe.lang.HaxeException.wrap("Error swapping items. Item rects overlap");
			}
			
			int index = 0;
			global::haxe.root.Array itemIds = global::haxe.root.Reflect.fields(items);
			while (index < itemIds.length) {
				string itemIdStr = global::haxe.lang.Runtime.toString(itemIds.__get(index));
				index++;
				// Both items being moved are excluded, so their current positions do not block the
				// swap.
				if (global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(itemIdStr)) == itemId1 || global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(itemIdStr)) == itemId2) {
					continue;
				}
				
				// As in moveItem, items with zero width and height do not block.
				object rect3 = this.getRect(global::haxe.root.Reflect.field(items, itemIdStr));
				if ((int) global::haxe.lang.Runtime.getField_f(rect3, "w", 119, true) == 0 && (int) global::haxe.lang.Runtime.getField_f(rect3, "h", 104, true) == 0) {
					continue;
				}
				
				if (this.rectsIntersect(rect1, rect3)) {
					throw global::haxe.lang.HaxeException.wrap(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat("Error swapping item ", global::haxe.lang.Runtime.toString((object) itemId1)), ". Rect is occupied by "), itemIdStr));
				}
				
				if (this.rectsIntersect(rect2, rect3)) {
					throw global::haxe.lang.HaxeException.wrap(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat("Error swapping item ", global::haxe.lang.Runtime.toString((object) itemId2)), ". Rect is occupied by "), itemIdStr));
				}
			}
			
			// Both coords writes come after all checks have passed.
			mapStorage._set(new global::haxe.root.Array(new object[]{"items", global::haxe.root.Std.@string((object) itemId1), "coords"}), new global::haxe.lang.DynamicObject(new int[0], new object[0], new int[]{120, 121}, new double[]{x1, y1}));
			mapStorage._set(new global::haxe.root.Array(new object[]{"items", global::haxe.root.Std.@string((object) itemId2), "coords"}), new global::haxe.lang.DynamicObject(new int[0], new object[0], new int[]{120, 121}, new double[]{x2, y2}));
		}
		
		
		/// <summary>
		/// Collects what a resource generator has produced since its state's startTime and restarts
		/// the timer. Items whose definition is not a generator, or whose state is not idle, are
		/// left alone without error. For each resource in the level's capacity, production is rate
		/// times elapsed time over 3600000, plus any accumulatedBonus, plus a perk share, capped at
		/// capacity; hero skill bonuses are then added on top. Production that exceeds the player's
		/// free storage is turned back into time and kept by starting the new state earlier.
		/// </summary>
		public virtual void collectResource(double time, int itemId) {
			object item = this.context.storage._get(new global::haxe.root.Array(new object[]{"map", "items", global::haxe.root.Std.@string((object) itemId)}));
			if (item != null) {
			} else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MapModule.hx:185: characters 22-67)");
			}
			
			string defId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(item, "defId", 1461859584, true));
			object itemDef = this.context.defs._get(new global::haxe.root.Array(new object[]{"mapItems", defId}));
			if (itemDef != null) {
			} else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MapModule.hx:187: characters 18-58)");
			}
			
			// A null cast means the item does not generate resources, and the call ends quietly.
			object resGeneratorDef = CastTools.as_ResGeneratorDef(itemDef);
			if (resGeneratorDef == null) {
				return;
			}
			
			// Generators in any state other than idle produce nothing to collect here.
			if (!string.Equals(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(item, "state", 67859985, true), "stateId", 912399436, true)), "idle")) {
				return;
			}
			
			int extraRes = 0;
			// The level entry supplies both rate and capacity maps, keyed by resource id.
			object upgradeLevel = ((global::haxe.root.Array) global::haxe.lang.Runtime.getField(resGeneratorDef, "levels", 609205871, true)).__get((int) global::haxe.lang.Runtime.getField_f(item, "level", 1919096196, true));
			// Elapsed time since the state started; all production below scales with it.
			double time2 = time - global::haxe.lang.Runtime.getField_f(global::haxe.lang.Runtime.getField(item, "state", 67859985, true), "startTime", 99632527, true);
			
			object dynamicResCount = new global::haxe.lang.DynamicObject(new int[0], new object[0], new int[0], new double[0]);
			int index = 0;
			// Only resources listed in capacity are produced; a rate entry with no capacity entry
			// is ignored.
			global::haxe.root.Array resourceIds = global::haxe.root.Reflect.fields(global::haxe.lang.Runtime.getField(upgradeLevel, "capacity", 1136329018, true));
			while (index < resourceIds.length) {
				string resourceId = global::haxe.lang.Runtime.toString(resourceIds.__get(index));
				index++;
				// Rate is per 3600000 time units, an hour if time is in milliseconds: rate 60 over
				// 1800000 gives 30.
				double baseGenRes = global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(global::haxe.lang.Runtime.getField(upgradeLevel, "rate", 1269060320, true), resourceId)) * time2 / 3600000.0;
				object dynamicItem = CastTools.as_ResGenerator(item);
				// The bonus map is optional; without it every resource has an accumulated bonus of
				// 0.
				object accRes = global::haxe.root.Reflect.hasField(dynamicItem, "accumulatedBonus") ? global::haxe.lang.Runtime.getField(dynamicItem, "accumulatedBonus", 1245937341, true) : new global::haxe.lang.DynamicObject(new int[0], new object[0], new int[0], new double[0]);
				int accGenRes = global::haxe.root.Reflect.hasField(accRes, resourceId) ? global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(accRes, resourceId)) : 0;
				double perkGenIncrease = this.context.modules.perks.getPerksValueFromSelf("BuildingProduce", resourceId, null);
				// Base, accumulated bonus and perk share are summed before the cap, then
				// truncated. With rate 60, elapsed 1800000, bonus 5 and perk value 0.2 the sum is
				// 30 + 5 + 6 = 41; a capacity of 100 keeps 41, a capacity of 35 yields 35.
				int genRes = (int) global::System.Math.Min(baseGenRes + accGenRes + global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(global::haxe.lang.Runtime.getField(upgradeLevel, "rate", 1269060320, true), resourceId)) * perkGenIncrease * time2 / 3600000.0, (double) global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(global::haxe.lang.Runtime.getField(upgradeLevel, "capacity", 1136329018, true), resourceId)));
				int userResGenIncrease = 0;
				// Hero bonuses are recomputed for each resource by scanning all heroes.
				object heroes = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "heroes"}));
				if (heroes != null) {
				} else {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MapModule.hx:206: characters 25-64)");
				}
				
				int heroIndex = 0;
				global::haxe.root.Array heroIds = global::haxe.root.Reflect.fields(heroes);
				while (heroIndex < heroIds.length) {
					string heroId = global::haxe.lang.Runtime.toString(heroIds.__get(heroIndex));
					heroIndex++;
					object heroInstance = global::haxe.root.Reflect.field(heroes, heroId);
					// Only heroes assigned to a map count; a missing primaryMap throws once such a
					// hero is found.
					if (global::haxe.root.Reflect.hasField(heroInstance, "mapId")) {
						string heroMapId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(heroInstance, "mapId", 52439447, true));
						string userMapId = global::haxe.lang.Runtime.toString(this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "primaryMap"})));
						if (!string.Equals(userMapId, (string) null)) {
						} else {
							throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MapModule.hx:210: characters 33-76)");
						}
						
						// Heroes on a map other than the player's primary map are ignored.
						if (string.Equals(heroMapId, userMapId)) {
							string skillId = global::haxe.lang.Runtime.toString(this.context.defs._get(new global::haxe.root.Array(new object[]{"heroes", heroId, "skillId"})));
							if (!string.Equals(skillId, (string) null)) {
							} else {
								throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MapModule.hx:211: characters 38-85)");
							}
							
							object heroSkillEffectsDef = this.context.defs._get(new global::haxe.root.Array(new object[]{"heroSkills", skillId, "effect"}));
							if (heroSkillEffectsDef != null) {
							} else {
								throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MapModule.hx:212: characters 24-75)");
							}
							
							// The effect kind is taken from the first key Reflect.fields reports
							// for the effect object, so only that key is matched.
							if (string.Equals(global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(heroSkillEffectsDef).__get(0)), "resGenIncrease")) {
								object resGenIncreaseDef = global::haxe.lang.Runtime.getField(heroSkillEffectsDef, "resGenIncrease", 664142578, true);
								bool applies = false;
								bool resGenIncrease_isCorrectResource = false;
								// A resGenIncrease without resourceId applies to every resource;
								// with one, only to the matching resource.
								if (global::haxe.root.Reflect.hasField(resGenIncreaseDef, "resourceId")) {
									string resGenIncreaseDef_resourceId = null;
									if (global::haxe.root.Reflect.hasField(resGenIncreaseDef, "resourceId")) {
										resGenIncreaseDef_resourceId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(resGenIncreaseDef, "resourceId", 1091300425, true));
									} else {
										throw global::haxe.lang.HaxeException.wrap("Field \"resourceId\" is missing");
									}
									
									resGenIncrease_isCorrectResource = string.Equals(resGenIncreaseDef_resourceId, resourceId);
								} else {
									resGenIncrease_isCorrectResource = true;
								}
								
								if (resGenIncrease_isCorrectResource) {
									applies = true;
								}
								
								// Heroes without placeTime add nothing. The hero module gets the
								// current time, the state's startTime and this level's rate and
								// capacity for the resource, and its result is added outside the
								// capacity cap applied above.
								if (applies && global::haxe.root.Reflect.hasField(heroInstance, "placeTime")) {
									userResGenIncrease += this.context.modules.heroes.getResGeneratorHeroBonus(time, global::haxe.lang.Runtime.getField_f(global::haxe.lang.Runtime.getField(item, "state", 67859985, true), "startTime", 99632527, true), global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(global::haxe.lang.Runtime.getField(upgradeLevel, "rate", 1269060320, true), resourceId)), global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(global::haxe.lang.Runtime.getField(upgradeLevel, "capacity", 1136329018, true), resourceId)), heroInstance);
								}
							}
						}
					}
				}
				
				// Overflow compares the capped production, without hero bonuses, against the
				// player's remaining storage for that resource.
				double bufferOverflow = genRes - this.context.modules.player.getRemainStorageCapacity(resourceId);
				if (bufferOverflow > 0.0) {
					// The overflow amount is converted back to production time: 21 units at rate
					// 60 is 21 × 3600000 / 60 = 1260000.
					double genTimeForAvailableFlow = bufferOverflow * 3600000.0 / global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(global::haxe.lang.Runtime.getField(upgradeLevel, "rate", 1269060320, true), resourceId));
					// The first positive value sets extraRes and later resources keep the smaller
					// one, so extraRes ends as the shortest such time among overflowing resources.
					extraRes = (int) (extraRes > 0 ? global::System.Math.Min((double) extraRes, genTimeForAvailableFlow) : genTimeForAvailableFlow);
				}
				
				// The capped amount plus hero bonus is what is offered to the player, overflow
				// included.
				global::haxe.root.Reflect.setField(dynamicResCount, resourceId, (object) (genRes + userResGenIncrease));
			}
			
			// All resources go to the player in one addResources call with a MapItemCollect
			// reason.
			this.context.modules.player.addResources(dynamicResCount, global::evtedor.ResourceChangeReason.MapItemCollect(defId));
			// The accumulated bonus is consumed by this collection and removed from storage.
			this.context.storage._delete(new global::haxe.root.Array(new object[]{"map", "items", global::haxe.root.Std.@string((object) itemId), "accumulatedBonus"}));
			string newItemState_stateId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(item, "state", 67859985, true), "stateId", 912399436, true));
			// Starting the new state extraRes earlier leaves that much production waiting for the
			// next collection; with extraRes 1260000 and time T the new startTime is T − 1260000.
			double newItemState_startTime = time - extraRes;
			double newItemState_endTime = global::haxe.lang.Runtime.getField_f(global::haxe.lang.Runtime.getField(item, "state", 67859985, true), "endTime", 790726024, true);
			object newItemState = new global::haxe.lang.DynamicObject(new int[]{912399436}, new object[]{newItemState_stateId}, new int[]{99632527, 790726024}, new double[]{newItemState_startTime, newItemState_endTime});
			this.context.mapStorage.setMapItemState(item, newItemState);
		}
		
		
		/// <summary>
		/// Builds the footprint of a stored item as a new object with x, y, w and h: x and y come
		/// from its coords, truncated to int, and both w and h from its definition's size, so every
		/// footprint is square. An unknown defId throws.
		/// </summary>
		public virtual object getRect(object item) {
			object itemDef = this.context.defs._get(new global::haxe.root.Array(new object[]{"mapItems", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(item, "defId", 1461859584, true))}));
			if (itemDef != null) {
			} else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MapModule.hx:248: characters 18-63)");
			}
			
			int x = (int) global::haxe.lang.Runtime.getField_f(global::haxe.lang.Runtime.getField(item, "coords", 1216652318, true), "x", 120, true);
			int y = (int) global::haxe.lang.Runtime.getField_f(global::haxe.lang.Runtime.getField(item, "coords", 1216652318, true), "y", 121, true);
			int w = (int) global::haxe.lang.Runtime.getField_f(itemDef, "size", 1280549057, true);
			int h = (int) global::haxe.lang.Runtime.getField_f(itemDef, "size", 1280549057, true);
			return new global::haxe.lang.DynamicObject(new int[0], new object[0], new int[]{104, 119, 120, 121}, new double[]{h, w, x, y});
		}
		
		
		/// <summary>
		/// Two rects intersect only when their x ranges overlap and their y ranges overlap; the x
		/// test runs first and a miss there returns false without checking y. Each range runs from
		/// the position to position plus extent.
		/// </summary>
		public virtual bool rectsIntersect(object rect1, object rect2) {
			if (!this.segmentsIntersect((int) global::haxe.lang.Runtime.getField_f(rect1, "x", 120, true), (int) global::haxe.lang.Runtime.getField_f(rect1, "x", 120, true) + (int) global::haxe.lang.Runtime.getField_f(rect1, "w", 119, true), (int) global::haxe.lang.Runtime.getField_f(rect2, "x", 120, true), (int) global::haxe.lang.Runtime.getField_f(rect2, "x", 120, true) + (int) global::haxe.lang.Runtime.getField_f(rect2, "w", 119, true))) {
				return false;
			}
			
			// The y test repeats the x test with y and h.
			if (!this.segmentsIntersect((int) global::haxe.lang.Runtime.getField_f(rect1, "y", 121, true), (int) global::haxe.lang.Runtime.getField_f(rect1, "y", 121, true) + (int) global::haxe.lang.Runtime.getField_f(rect1, "h", 104, true), (int) global::haxe.lang.Runtime.getField_f(rect2, "y", 121, true), (int) global::haxe.lang.Runtime.getField_f(rect2, "y", 121, true) + (int) global::haxe.lang.Runtime.getField_f(rect2, "h", 104, true))) {
				return false;
			}
			
			return true;
		}
		
		
		/// <summary>
		/// Treats each segment as running from its begin up to but not including its end, and tests
		/// whichever starts first against the other's begin. Touching segments do not intersect:
		/// [0, 2) and [2, 4) give 2 &gt; 2, false. Overlapping ones do: [0, 3) and [2, 4) give 3
		/// &gt; 2, true.
		/// </summary>
		public virtual bool segmentsIntersect(int ss1Begin, int ss1End, int ss2Begin, int ss2End) {
			if (ss1Begin < ss2Begin) {
				return ss1End > ss2Begin;
			}
			
			// Equal begins land here: [3, 3) against [3, 5) returns 5 > 3, true, so a zero-length
			// segment still meets a segment starting at the same point.
			return ss2End > ss1Begin;
		}
		
		
		/// <summary>
		/// Returns the stored record of the first item whose defId is academy in Reflect.fields
		/// order, or null when there is none.
		/// </summary>
		public virtual object getAcademy() {
			object items = this.context.storage._get(new global::haxe.root.Array(new object[]{"map", "items"}));
			if (items != null) {
			} else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MapModule.hx:273: characters 23-60)");
			}
			
			int index = 0;
			global::haxe.root.Array itemIds = global::haxe.root.Reflect.fields(items);
			while (index < itemIds.length) {
				string itemIdStr = global::haxe.lang.Runtime.toString(itemIds.__get(index));
				index++;
				// The academy is recognised by its exact defId, not by its definition's type.
				if (string.Equals(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.field(items, itemIdStr), "defId", 1461859584, true)), "academy")) {
					return global::haxe.root.Reflect.field(items, itemIdStr);
				}
			}
			
			return null;
		}
		
		
		/// <summary>
		/// Answered entirely by mapStorage.
		/// </summary>
		public virtual bool isPrimaryOwnedMap() {
			return this.context.mapStorage.isPrimaryOwnedMap();
		}
		
		
		/// <summary>
		/// Applies the losses of a lost battle and returns what was taken, keyed by resource id. An
		/// active shield makes it return an empty map with nothing changed. Otherwise the protected
		/// share comes from the safe box level's protection percentage plus hero safeboxIncrease
		/// skills, capped at 1 per resource. Generators keep only the protected share of their
		/// pending production by having their startTime moved, and for stored resources other than
		/// real, the amount above safe box capacity is lost except for the protected share.
		/// </summary>
		public virtual object applyPlundering(double time) {
			object retMk = new global::haxe.lang.DynamicObject(new int[0], new object[0], new int[0], new double[0]);
			// Any positive time left on the first active shield buff is enough; 0 or less
			// proceeds.
			if (this.context.modules.buffs.getFirstActiveBuffOfTypeTimeLeft("shield", time) > 0.0) {
				return retMk;
			}
			
			object safeBoxLevel = this.getSafeBox();
			// Protection is a percentage: 20 becomes 0.2. Without a finished safe box both
			// protection and capacity are absent.
			double protectedPart = (safeBoxLevel != null) ? ((int) global::haxe.lang.Runtime.getField_f(safeBoxLevel, "protection", 1684155417, true)) / 100.0 : 0.0;
			// capacityMk maps resource ids to amounts subtracted from the player's stock before
			// any loss is computed.
			object capacityMk = (safeBoxLevel != null) ? global::haxe.lang.Runtime.getField(safeBoxLevel, "capacity", 1136329018, true) : null;
			// skillResMk collects per-resource protection from hero skills, summed across heroes.
			object skillResMk = new global::haxe.lang.DynamicObject(new int[0], new object[0], new int[0], new double[0]);
			object heroes = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "heroes"}));
			if (heroes != null) {
			} else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MapModule.hx:298: characters 21-60)");
			}
			
			int heroIndex = 0;
			global::haxe.root.Array heroIds = global::haxe.root.Reflect.fields(heroes);
			while (heroIndex < heroIds.length) {
				string heroId = global::haxe.lang.Runtime.toString(heroIds.__get(heroIndex));
				heroIndex++;
				object heroInstance = global::haxe.root.Reflect.field(heroes, heroId);
				// The same primary-map hero filter and first-key effect match as in
				// collectResource, here looking for safeboxIncrease.
				if (global::haxe.root.Reflect.hasField(heroInstance, "mapId")) {
					string heroMapId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(heroInstance, "mapId", 52439447, true));
					string userMapId = global::haxe.lang.Runtime.toString(this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "primaryMap"})));
					if (!string.Equals(userMapId, (string) null)) {
					} else {
						throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MapModule.hx:302: characters 29-72)");
					}
					
					if (string.Equals(heroMapId, userMapId)) {
						string skillId = global::haxe.lang.Runtime.toString(this.context.defs._get(new global::haxe.root.Array(new object[]{"heroes", heroId, "skillId"})));
						if (!string.Equals(skillId, (string) null)) {
						} else {
							throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MapModule.hx:303: characters 34-81)");
						}
						
						object heroSkillEffectsDef = this.context.defs._get(new global::haxe.root.Array(new object[]{"heroSkills", skillId, "effect"}));
						if (heroSkillEffectsDef != null) {
						} else {
							throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MapModule.hx:304: characters 20-71)");
						}
						
						// Only heroes whose first effect key is safeboxIncrease contribute; their
						// power comes from calculateHeroSkillPower.
						if (string.Equals(global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(heroSkillEffectsDef).__get(0)), "safeboxIncrease")) {
							object safeboxIncrease = global::haxe.lang.Runtime.getField(heroSkillEffectsDef, "safeboxIncrease", 741397696, true);
							double param = this.context.modules.heroes.calculateHeroSkillPower(heroInstance);
							// A skill with resourceId adds its power only to that resource; one
							// without adds it to the shared protectedPart for all resources.
							if (global::haxe.root.Reflect.hasField(safeboxIncrease, "resourceId")) {
								string skillResourceId = null;
								if (global::haxe.root.Reflect.hasField(safeboxIncrease, "resourceId")) {
									skillResourceId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(safeboxIncrease, "resourceId", 1091300425, true));
								} else {
									throw global::haxe.lang.HaxeException.wrap("Field \"resourceId\" is missing");
								}
								
								if (global::haxe.root.Reflect.hasField(skillResMk, skillResourceId)) {
									global::haxe.root.Reflect.setField(skillResMk, skillResourceId, (object) (global::haxe.lang.Runtime.toDouble(global::haxe.root.Reflect.field(skillResMk, skillResourceId)) + param));
								} else {
									global::haxe.root.Reflect.setField(skillResMk, skillResourceId, (object) param);
								}
							} else {
								protectedPart += param;
							}
						}
					}
				}
			}
			
			// Second pass: pending production in generators is cut down to its protected share.
			object items = this.context.storage._get(new global::haxe.root.Array(new object[]{"map", "items"}));
			if (items != null) {
			} else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MapModule.hx:326: characters 23-60)");
			}
			
			int itemIndex = 0;
			global::haxe.root.Array itemIds = global::haxe.root.Reflect.fields(items);
			while (itemIndex < itemIds.length) {
				string itemIdStr = global::haxe.lang.Runtime.toString(itemIds.__get(itemIndex));
				itemIndex++;
				object item = global::haxe.root.Reflect.field(items, itemIdStr);
				object itemDef = this.context.defs._get(new global::haxe.root.Array(new object[]{"mapItems", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(item, "defId", 1461859584, true))}));
				if (itemDef != null) {
				} else {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MapModule.hx:331: characters 22-72)");
				}
				
				object resGeneratorDef = CastTools.as_ResGeneratorDef(itemDef);
				// Non-generators and items still being built are skipped; upgrading items are
				// processed and keep their stateId.
				if (resGeneratorDef == null || string.Equals(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(item, "state", 67859985, true), "stateId", 912399436, true)), "building")) {
					continue;
				}
				
				// Level entry of the item's current level, giving rate and capacity per resource.
				object upgradeLevel = ((global::haxe.root.Array) global::haxe.lang.Runtime.getField(resGeneratorDef, "levels", 609205871, true)).__get((int) global::haxe.lang.Runtime.getField_f(item, "level", 1919096196, true));
				int minFlowResource = 0;
				int resIndex = 0;
				global::haxe.root.Array resIds = global::haxe.root.Reflect.fields(global::haxe.lang.Runtime.getField(upgradeLevel, "capacity", 1136329018, true));
				while (resIndex < resIds.length) {
					string resId = global::haxe.lang.Runtime.toString(resIds.__get(resIndex));
					resIndex++;
					// Production pending so far, capped at capacity: rate 60 over 3600000 elapsed
					// gives 60 units.
					int timeBounded = (int) global::System.Math.Min((time - global::haxe.lang.Runtime.getField_f(global::haxe.lang.Runtime.getField(item, "state", 67859985, true), "startTime", 99632527, true)) * global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(global::haxe.lang.Runtime.getField(upgradeLevel, "rate", 1269060320, true), resId)) / 3600000.0, (double) global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(global::haxe.lang.Runtime.getField(upgradeLevel, "capacity", 1136329018, true), resId)));
					double bufferProp = protectedPart;
					if (global::haxe.root.Reflect.hasField(skillResMk, resId)) {
						bufferProp += global::haxe.lang.Runtime.toDouble(global::haxe.root.Reflect.field(skillResMk, resId));
					}
					
					// The protected fraction is capped at 1, so at most all pending production is
					// kept.
					if (bufferProp > 1.0) {
						bufferProp = 1.0;
					}
					
					// The protected amount is converted back to time: 60 units at 0.25 protection
					// is 15 units, and 15 × 3600000 / 60 = 900000.
					minFlowResource = (int) (timeBounded * bufferProp * 3600000.0 / global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(global::haxe.lang.Runtime.getField(upgradeLevel, "rate", 1269060320, true), resId)));
				}
				
				string newItemState_stateId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(item, "state", 67859985, true), "stateId", 912399436, true));
				double newItemState_endTime = global::haxe.lang.Runtime.getField_f(global::haxe.lang.Runtime.getField(item, "state", 67859985, true), "endTime", 790726024, true);
				// Moving startTime to time minus that span leaves only the protected production
				// pending; with the numbers above the item restarts 900000 before now.
				object newItemState = new global::haxe.lang.DynamicObject(new int[]{912399436}, new object[]{newItemState_stateId}, new int[]{99632527, 790726024}, new double[]{time - minFlowResource, newItemState_endTime});
				this.context.mapStorage.setMapItemState(item, newItemState);
			}
			
			// Third pass: losses from the player's stored resources.
			object playerRes = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "player", "resources"}));
			if (playerRes != null) {
			} else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MapModule.hx:360: characters 24-75)");
			}
			
			object lostMk = new global::haxe.lang.DynamicObject(new int[0], new object[0], new int[0], new double[0]);
			int playerResIndex = 0;
			global::haxe.root.Array playerResIds = global::haxe.root.Reflect.fields(playerRes);
			while (playerResIndex < playerResIds.length) {
				string resourceId = global::haxe.lang.Runtime.toString(playerResIds.__get(playerResIndex));
				playerResIndex++;
				// The real resource is never plundered and never appears in the result.
				if (string.Equals(resourceId, "real")) {
					continue;
				}
				
				int resAmount = global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(playerRes, resourceId));
				// Amounts up to the safe box capacity are exempt; only the excess is exposed, and
				// a negative excess becomes 0. With 1000 of a resource and capacity 300, 700 is
				// exposed.
				if (capacityMk != null && global::haxe.root.Reflect.hasField(capacityMk, resourceId)) {
					resAmount -= global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(capacityMk, resourceId));
				}
				
				global::haxe.root.Reflect.setField(lostMk, resourceId, (object) (resAmount > 0 ? resAmount : 0));
			}
			
			int lostIndex = 0;
			// Walks the resources with exposure computed above and applies protection to each.
			global::haxe.root.Array lostIds = global::haxe.root.Reflect.fields(lostMk);
			while (lostIndex < lostIds.length) {
				string resourceId = global::haxe.lang.Runtime.toString(lostIds.__get(lostIndex));
				lostIndex++;
				double protectedMk = protectedPart;
				if (global::haxe.root.Reflect.hasField(skillResMk, resourceId)) {
					protectedMk += global::haxe.lang.Runtime.toDouble(global::haxe.root.Reflect.field(skillResMk, resourceId));
				}
				
				// Same cap as for generators: protection cannot exceed the whole exposed amount.
				if (protectedMk > 1.0) {
					protectedMk = 1.0;
				}
				
				// The loss is the exposed amount times the unprotected fraction, truncated: 700
				// exposed with 0.2 shared protection and 0.1 for that resource loses int(700 ×
				// 0.7) = 490.
				global::haxe.root.Reflect.setField(retMk, resourceId, (object) (int) (global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(lostMk, resourceId)) * (1.0 - protectedMk)));
			}
			
			// The returned map is the same one passed to removeResources with the BattleLossApply
			// reason.
			this.context.modules.player.removeResources(retMk, global::evtedor.ResourceChangeReason.BattleLossApply);
			return retMk;
		}
		
		
		/// <summary>
		/// Finds the level definition of the first safe box not in the building state, not the item
		/// itself. Each item before the match has its definition looked up and a missing one
		/// throws; null means no such safe box exists.
		/// </summary>
		public virtual object getSafeBox() {
			object items = this.context.storage._get(new global::haxe.root.Array(new object[]{"map", "items"}));
			if (items != null) {
			} else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MapModule.hx:390: characters 23-60)");
			}
			
			int index = 0;
			global::haxe.root.Array itemIds = global::haxe.root.Reflect.fields(items);
			while (index < itemIds.length) {
				string itemIdStr = global::haxe.lang.Runtime.toString(itemIds.__get(index));
				index++;
				object item = global::haxe.root.Reflect.field(items, itemIdStr);
				object itemDef = this.context.defs._get(new global::haxe.root.Array(new object[]{"mapItems", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(item, "defId", 1461859584, true))}));
				if (itemDef != null) {
				} else {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MapModule.hx:395: characters 22-72)");
				}
				
				object safeBoxDef = CastTools.as_SafeBoxDef(itemDef);
				// A safe box still being built gives no protection; an upgrading one counts.
				if (safeBoxDef != null && !string.Equals(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(item, "state", 67859985, true), "stateId", 912399436, true)), "building")) {
					return ((global::haxe.root.Array) global::haxe.lang.Runtime.getField(safeBoxDef, "levels", 609205871, true)).__get((int) global::haxe.lang.Runtime.getField_f(item, "level", 1919096196, true));
				}
			}
			
			return null;
		}
		
		
		/// <summary>
		/// Raises the mine level of the current map and then fits its defences to the power band
		/// for the new level. If map.mineLevel exists it is incremented; if not, the level is taken
		/// from the global map cell owned by this map and returned at once with no defence changes,
		/// and when no cell matches newLevel stays 0 and the defence pass still runs. That pass
		/// re-levels outposts, removes hero places, and then either adds a new defence by chance or
		/// upgrades random defences until total defensePower reaches the next minPower without
		/// passing maxPower.
		/// </summary>
		public virtual int upgradeMine(double time) {
			int level = 0;
			int newLevel = 0;
			// The value is read twice; the second read is the one used.
			if (this.context.storage._get(new global::haxe.root.Array(new object[]{"map", "mineLevel"})) != null) {
				object levelValue = this.context.storage._get(new global::haxe.root.Array(new object[]{"map", "mineLevel"}));
				if (levelValue != null) {
					level = global::haxe.lang.Runtime.toInt(levelValue);
				} else {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MapModule.hx:408: characters 23-64)");
				}
				
				global::haxe.Log.trace.__hx_invoke2_o(0.0, global::haxe.lang.Runtime.concat("map.mineLevel = ", global::haxe.lang.Runtime.toString((object) level)), 0.0, new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"upgradeMine", "evtedor.modules.MapModule", "MapModule.hx"}, new int[]{1981972957}, new double[]{409.0}));
				// The incremented level is written before any defence work, so it stays even if a
				// later step throws.
				newLevel = level + 1;
				this.context.storage._set(new global::haxe.root.Array(new object[]{"map", "mineLevel"}), (object) newLevel);
			} else {
				global::haxe.Log.trace.__hx_invoke2_o(0.0, "map.mineLevel doesnt exists ", 0.0, new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"upgradeMine", "evtedor.modules.MapModule", "MapModule.hx"}, new int[]{1981972957}, new double[]{414.0}));
				object openCells = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "globalMap", "openCells"}));
				if (openCells != null) {
				} else {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MapModule.hx:416: characters 24-76)");
				}
				
				// map.id is matched against each open cell's playerMapId to find the cell this map
				// sits on.
				string playerMapId = global::haxe.lang.Runtime.toString(this.context.storage._get(new global::haxe.root.Array(new object[]{"map", "id"})));
				if (!string.Equals(playerMapId, (string) null)) {
				} else {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MapModule.hx:417: characters 24-58)");
				}
				
				int cellIndex = 0;
				global::haxe.root.Array cellIds = global::haxe.root.Reflect.fields(openCells);
				while (cellIndex < cellIds.length) {
					string cellId = global::haxe.lang.Runtime.toString(cellIds.__get(cellIndex));
					cellIndex++;
					bool isMap = false;
					// Cells without playerMapId never match.
					if (global::haxe.root.Reflect.hasField(global::haxe.root.Reflect.field(openCells, cellId), "playerMapId")) {
						object openCell = global::haxe.root.Reflect.field(openCells, cellId);
						string cellPlayerMapId = null;
						if (global::haxe.root.Reflect.hasField(openCell, "playerMapId")) {
							cellPlayerMapId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(openCell, "playerMapId", 167693942, true));
						} else {
							throw global::haxe.lang.HaxeException.wrap("Field \"playerMapId\" is missing");
						}
						
						isMap = string.Equals(cellPlayerMapId, playerMapId);
					} else {
						isMap = false;
					}
					
					if (isMap) {
						// The cell definition's mineLevel becomes the stored level as it is, not
						// old level plus one.
						object newLevelValue = this.context.defs._get(new global::haxe.root.Array(new object[]{"globalMap", "cells", cellId, "mineLevel"}));
						if (newLevelValue != null) {
							newLevel = global::haxe.lang.Runtime.toInt(newLevelValue);
						} else {
							throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MapModule.hx:420: characters 32-116)");
						}
						
						global::haxe.Log.trace.__hx_invoke2_o(0.0, global::haxe.lang.Runtime.concat("mine captured from npc. cur level is ", global::haxe.lang.Runtime.toString((object) newLevel)), 0.0, new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"upgradeMine", "evtedor.modules.MapModule", "MapModule.hx"}, new int[]{1981972957}, new double[]{421.0}));
						// The cell's level is stored and returned before outposts or defences are
						// touched.
						this.context.storage._set(new global::haxe.root.Array(new object[]{"map", "mineLevel"}), (object) newLevel);
						return newLevel;
					}
				}
			}
			
			// From here level is one below the old stored level: stored 3 gives newLevel 4 and
			// level 2, and with no stored value and no matching cell level becomes -1.
			level--;
			int curPower = 0;
			object items = this.context.storage._get(new global::haxe.root.Array(new object[]{"map", "items"}));
			if (items != null) {
			} else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MapModule.hx:430: characters 23-60)");
			}
			
			global::haxe.root.Array defenseToGrade = new global::haxe.root.Array(new object[0]);
			global::haxe.root.Array toRemove = new global::haxe.root.Array(new object[0]);
			int itemIndex = 0;
			global::haxe.root.Array itemIds = global::haxe.root.Reflect.fields(items);
			while (itemIndex < itemIds.length) {
				string itemIdStr = global::haxe.lang.Runtime.toString(itemIds.__get(itemIndex));
				itemIndex++;
				object item = global::haxe.root.Reflect.field(items, itemIdStr);
				object itemDef = this.context.defs._get(new global::haxe.root.Array(new object[]{"mapItems", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(item, "defId", 1461859584, true))}));
				if (itemDef != null) {
				} else {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MapModule.hx:435: characters 24-74)");
				}
				
				if (string.Equals(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(itemDef, "type", 1292432058, true)), "outpost")) {
					int maxLevel = ((global::haxe.root.Array) global::haxe.lang.Runtime.getField(itemDef, "levels", 609205871, true)).length - 1;
					// Outposts follow level / 2 + 1, capped at their last level index: level 2
					// gives 2, level 5 gives 3, and level -1 gives 1 because C# integer division
					// truncates toward zero.
					int outpostLevel = level / 2 + 1;
					if (outpostLevel > maxLevel) {
						outpostLevel = maxLevel;
					}
					
					this.context.storage._set(new global::haxe.root.Array(new object[]{"map", "items", itemIdStr, "level"}), (object) outpostLevel);
				} else if (string.Equals(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(itemDef, "type", 1292432058, true)), "heroPlace")) {
					// Hero places are only collected here and deleted after the scan finishes.
					toRemove.push((object) global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(itemIdStr)));
				} else {
					object itemLevelDef = ((global::haxe.root.Array) global::haxe.lang.Runtime.getField(itemDef, "levels", 609205871, true)).__get((int) global::haxe.lang.Runtime.getField_f(item, "level", 1919096196, true));
					// Power comes from the item's current level entry, 0 when that entry has no
					// defensePower; items with positive power become upgrade candidates and all
					// power counts toward curPower.
					int dpower = global::haxe.root.Reflect.hasField(itemLevelDef, "defensePower") ? global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(itemLevelDef, "defensePower", 1528160869, true)) : 0;
					if (dpower > 0) {
						defenseToGrade.push((object) global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(itemIdStr)));
						global::haxe.Log.trace.__hx_invoke2_o(0.0, global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(itemIdStr, "can be graded. cur power: "), global::haxe.lang.Runtime.toString((object) dpower)), 0.0, new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"upgradeMine", "evtedor.modules.MapModule", "MapModule.hx"}, new int[]{1981972957}, new double[]{454.0}));
					}
					
					curPower += dpower;
				}
			}
			
			// Deletion goes through mapStorage, one id at a time.
			int removeIndex = 0;
			while (removeIndex < toRemove.length) {
				int removeItemId = global::haxe.lang.Runtime.toInt(toRemove.__get(removeIndex));
				removeIndex++;
				this.context.mapStorage.deleteItem(removeItemId);
			}
			
			// minePowerTable is indexed by level + 1, which is the old stored level; its entries
			// hold minPower and maxPower.
			global::haxe.root.Array minePowerTable = (global::haxe.root.Array) this.context.defs._get(new global::haxe.root.Array(new object[]{"minePowerTable"}));
			// With no entry at that index the method stops after outposts and hero places are
			// handled, still returning the new level.
			if (minePowerTable.length <= level + 1) {
				global::haxe.Log.trace.__hx_invoke2_o(0.0, "max level accured", 0.0, new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"upgradeMine", "evtedor.modules.MapModule", "MapModule.hx"}, new int[]{1981972957}, new double[]{466.0}));
				return newLevel;
			}
			
			// nextPower supplies the minPower and maxPower band the defences are fitted to.
			object nextPower = minePowerTable.__get(level + 1);
			global::haxe.Log.trace.__hx_invoke2_o(0.0, global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat("cur level:", global::haxe.lang.Runtime.toString((object) level)), " curPower: "), global::haxe.root.Std.@string(minePowerTable.__get(level))), " next power: "), global::haxe.root.Std.@string(nextPower)), 0.0, new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"upgradeMine", "evtedor.modules.MapModule", "MapModule.hx"}, new int[]{1981972957}, new double[]{471.0}));
			// A roll from 0 to 99 if random() returns values in [0, 1); a roll below
			// addDefensePercent adds a new defence instead of grading existing ones, so
			// addDefensePercent 30 sends rolls 0 to 29 that way.
			int needAddNewOne = (int) (this.context.modules.random.random() * 100.0);
			global::haxe.Log.trace.__hx_invoke2_o(0.0, global::haxe.lang.Runtime.concat("needAddNewOne:", global::haxe.lang.Runtime.toString((object) needAddNewOne)), 0.0, new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"upgradeMine", "evtedor.modules.MapModule", "MapModule.hx"}, new int[]{1981972957}, new double[]{474.0}));
			if (needAddNewOne < global::haxe.lang.Runtime.toDouble(this.context.defs._get(new global::haxe.root.Array(new object[]{"upgradeMineSettings", "addDefensePercent"})))) {
				global::haxe.Log.trace.__hx_invoke2_o(0.0, "+++", 0.0, new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"upgradeMine", "evtedor.modules.MapModule", "MapModule.hx"}, new int[]{1981972957}, new double[]{477.0}));
				this.AddNewDefense(newLevel, curPower, (int) global::haxe.lang.Runtime.getField_f(nextPower, "minPower", 1037154579, true), (int) global::haxe.lang.Runtime.getField_f(nextPower, "maxPower", 1891081921, true), time);
				return newLevel;
			}
			
			global::haxe.Log.trace.__hx_invoke2_o(0.0, "---", 0.0, new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"upgradeMine", "evtedor.modules.MapModule", "MapModule.hx"}, new int[]{1981972957}, new double[]{482.0}));
			// Grades random candidates until curPower reaches minPower; each candidate is removed
			// when drawn, so the loop ends at the latest once the list is empty, at which point a
			// new defence is added instead.
			while (curPower < (int) global::haxe.lang.Runtime.getField_f(nextPower, "minPower", 1037154579, true)) {
				if (defenseToGrade.length == 0) {
					global::haxe.Log.trace.__hx_invoke2_o(0.0, "not enought power. lets add new defence.", 0.0, new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"upgradeMine", "evtedor.modules.MapModule", "MapModule.hx"}, new int[]{1981972957}, new double[]{491.0}));
					this.AddNewDefense(newLevel, curPower, (int) global::haxe.lang.Runtime.getField_f(nextPower, "minPower", 1037154579, true), (int) global::haxe.lang.Runtime.getField_f(nextPower, "maxPower", 1891081921, true), time);
					return newLevel;
				}
				
				int tryLength = defenseToGrade.length;
				// The index is random() times the current length, truncated.
				int itemToGrade = global::haxe.lang.Runtime.toInt(defenseToGrade.__get((int) (this.context.modules.random.random() * tryLength)));
				// Removing the drawn id keeps the same item from being graded twice in one call.
				defenseToGrade.remove((object) itemToGrade);
				global::haxe.Log.trace.__hx_invoke2_o(0.0, global::haxe.lang.Runtime.concat("item to grade : ", global::haxe.lang.Runtime.toString((object) itemToGrade)), 0.0, new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"upgradeMine", "evtedor.modules.MapModule", "MapModule.hx"}, new int[]{1981972957}, new double[]{508.0}));
				object itemMk = global::haxe.root.Reflect.field(items, global::haxe.root.Std.@string((object) itemToGrade));
				object gradeItemDef = this.context.defs._get(new global::haxe.root.Array(new object[]{"mapItems", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(itemMk, "defId", 1461859584, true))}));
				if (gradeItemDef != null) {
				} else {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MapModule.hx:511: characters 22-72)");
				}
				
				// A candidate already at its last level is dropped without adding power.
				if (((global::haxe.root.Array) global::haxe.lang.Runtime.getField(gradeItemDef, "levels", 609205871, true)).length <= (int) global::haxe.lang.Runtime.getField_f(itemMk, "level", 1919096196, true) + 1) {
					global::haxe.Log.trace.__hx_invoke2_o(0.0, "max level occured", 0.0, new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"upgradeMine", "evtedor.modules.MapModule", "MapModule.hx"}, new int[]{1981972957}, new double[]{515.0}));
				} else {
					object nextLevel = ((global::haxe.root.Array) global::haxe.lang.Runtime.getField(gradeItemDef, "levels", 609205871, true)).__get((int) global::haxe.lang.Runtime.getField_f(itemMk, "level", 1919096196, true) + 1);
					int nextDefensePower = global::haxe.root.Reflect.hasField(nextLevel, "defensePower") ? global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(nextLevel, "defensePower", 1528160869, true)) : 0;
					object curLevel = ((global::haxe.root.Array) global::haxe.lang.Runtime.getField(gradeItemDef, "levels", 609205871, true)).__get((int) global::haxe.lang.Runtime.getField_f(itemMk, "level", 1919096196, true));
					int curDefensePower = global::haxe.root.Reflect.hasField(curLevel, "defensePower") ? global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(curLevel, "defensePower", 1528160869, true)) : 0;
					// Only the difference between the next and current level's power is added.
					int dDMG = nextDefensePower - curDefensePower;
					global::haxe.Log.trace.__hx_invoke2_o(0.0, (object) nextDefensePower, 0.0, new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351, 1830310359}, new object[]{"upgradeMine", "evtedor.modules.MapModule", "MapModule.hx", new global::haxe.root.Array(new object[]{curDefensePower, dDMG})}, new int[]{1981972957}, new double[]{519.0}));
					curPower += dDMG;
					global::haxe.Log.trace.__hx_invoke2_o(0.0, global::haxe.lang.Runtime.concat("curPower: ", global::haxe.lang.Runtime.toString((object) curPower)), 0.0, new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"upgradeMine", "evtedor.modules.MapModule", "MapModule.hx"}, new int[]{1981972957}, new double[]{521.0}));
					global::haxe.Log.trace.__hx_invoke2_o(0.0, global::haxe.lang.Runtime.concat("nextPower: ", global::haxe.root.Std.@string(nextPower)), 0.0, new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"upgradeMine", "evtedor.modules.MapModule", "MapModule.hx"}, new int[]{1981972957}, new double[]{522.0}));
					// An upgrade that would pass maxPower is undone and the item stays at its
					// level; for example curPower 180 with a gain of 30 and max 200 is rejected.
					if (curPower > (int) global::haxe.lang.Runtime.getField_f(nextPower, "maxPower", 1891081921, true)) {
						global::haxe.Log.trace.__hx_invoke2_o(0.0, "too much", 0.0, new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"upgradeMine", "evtedor.modules.MapModule", "MapModule.hx"}, new int[]{1981972957}, new double[]{525.0}));
						curPower -= dDMG;
					} else {
						int itemLevel = (int) global::haxe.lang.Runtime.getField_f(itemMk, "level", 1919096196, true);
						this.context.mapStorage.changeItemLevel(itemToGrade, itemLevel + 1);
						global::haxe.Log.trace.__hx_invoke2_o(0.0, global::haxe.lang.Runtime.concat("increse map item level to : ", global::haxe.lang.Runtime.toString((object) (itemLevel + 1))), 0.0, new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"upgradeMine", "evtedor.modules.MapModule", "MapModule.hx"}, new int[]{1981972957}, new double[]{531.0}));
						// Strictly above minPower stops here; exactly minPower also ends the loop
						// through its condition. Example with 100, min 150, max 200: a gain of 30
						// gives 130 and continues, a further gain of 70 gives 200 and stops.
						if (curPower > (int) global::haxe.lang.Runtime.getField_f(nextPower, "minPower", 1037154579, true)) {
							global::haxe.Log.trace.__hx_invoke2_o(0.0, "it`s enought. lets stop.", 0.0, new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"upgradeMine", "evtedor.modules.MapModule", "MapModule.hx"}, new int[]{1981972957}, new double[]{534.0}));
							break;
						}
					}
				}
			}
			
			return newLevel;
		}
		
		
		/// <summary>
		/// Places at most one new defence item on the map, chosen at random among the keys of
		/// upgradeMineSettings.defenseDefs. A type is dropped from the draw when its required mine
		/// level exceeds mineLevel, when getNearestFreeRect finds no room near (0, 0) in the cell's
		/// player location, or when even its first level would push curPower past nextMaxPower. The
		/// first type that survives is placed idle at the level the power walk reaches; if every
		/// type is dropped nothing is added.
		/// </summary>
		public virtual void AddNewDefense(int mineLevel, int curPower, int nextMinPower, int nextMaxPower, double time) {
			// Only a starting value; the type placed is one drawn from the settings.
			string defToSelect = "machinegun";
			global::haxe.Log.trace.__hx_invoke2_o(0.0, "Add new defence function", 0.0, new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"AddNewDefense", "evtedor.modules.MapModule", "MapModule.hx"}, new int[]{1981972957}, new double[]{544.0}));
			global::haxe.Log.trace.__hx_invoke2_o(0.0, global::haxe.lang.Runtime.concat("cur power     : ", global::haxe.lang.Runtime.toString((object) curPower)), 0.0, new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"AddNewDefense", "evtedor.modules.MapModule", "MapModule.hx"}, new int[]{1981972957}, new double[]{545.0}));
			global::haxe.Log.trace.__hx_invoke2_o(0.0, global::haxe.lang.Runtime.concat("next min power: ", global::haxe.lang.Runtime.toString((object) nextMinPower)), 0.0, new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"AddNewDefense", "evtedor.modules.MapModule", "MapModule.hx"}, new int[]{1981972957}, new double[]{546.0}));
			global::haxe.Log.trace.__hx_invoke2_o(0.0, global::haxe.lang.Runtime.concat("next max power: ", global::haxe.lang.Runtime.toString((object) nextMaxPower)), 0.0, new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"AddNewDefense", "evtedor.modules.MapModule", "MapModule.hx"}, new int[]{1981972957}, new double[]{547.0}));
			string cellId = global::haxe.lang.Runtime.toString(this.context.storage._get(new global::haxe.root.Array(new object[]{"map", "cellId"})));
			if (!string.Equals(cellId, (string) null)) {
			} else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MapModule.hx:549: characters 21-59)");
			}
			
			object cellDef = this.context.defs._get(new global::haxe.root.Array(new object[]{"globalMap", "cells", cellId}));
			if (cellDef != null) {
			} else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MapModule.hx:550: characters 19-69)");
			}
			
			// The settings map each defence defId to the minimum mine level it needs.
			object defenseInfo_settings = global::elravan.core.CopyObject.copyObjectDynamic(this.context.defs._get(new global::haxe.root.Array(new object[]{"upgradeMineSettings", "defenseDefs"})));
			global::haxe.Log.trace.__hx_invoke2_o(0.0, "defs to create", 0.0, new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351, 1830310359}, new object[]{"AddNewDefense", "evtedor.modules.MapModule", "MapModule.hx", new global::haxe.root.Array(new object[]{defenseInfo_settings})}, new int[]{1981972957}, new double[]{553.0}));
			// Drawn types are removed from this key list, never from the settings object.
			global::haxe.root.Array defenseInfo_keys = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(defenseInfo_settings);
			while (defenseInfo_keys.length > 0) {
				int defsLength = defenseInfo_keys.length;
				// A pick over the remaining keys, truncating random() times the count.
				defToSelect = global::haxe.lang.Runtime.toString(defenseInfo_keys.__get((int) (this.context.modules.random.random() * defsLength)));
				// A type whose required level exceeds mineLevel, the new level, is dropped; an
				// equal level is allowed.
				if (global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(defenseInfo_settings, defToSelect)) > mineLevel) {
					global::haxe.Log.trace.__hx_invoke2_o(0.0, global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat("defence too powerfull for mine level ", global::haxe.lang.Runtime.toString((object) mineLevel)), ". def: "), defToSelect), 0.0, new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"AddNewDefense", "evtedor.modules.MapModule", "MapModule.hx"}, new int[]{1981972957}, new double[]{564.0}));
					defenseInfo_keys.remove(defToSelect);
					continue;
				}
				
				object defInfo = this.context.defs._get(new global::haxe.root.Array(new object[]{"mapItems", defToSelect}));
				if (defInfo != null) {
				} else {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MapModule.hx:569: characters 22-62)");
				}
				
				global::haxe.Log.trace.__hx_invoke2_o(0.0, global::haxe.lang.Runtime.concat("selected: ", defToSelect), 0.0, new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"AddNewDefense", "evtedor.modules.MapModule", "MapModule.hx"}, new int[]{1981972957}, new double[]{570.0}));
				// Size sets the square footprint searched for.
				int size = (int) global::haxe.lang.Runtime.getField_f(defInfo, "size", 1280549057, true);
				object location = null;
				if (global::haxe.root.Reflect.hasField(cellDef, "location")) {
					location = global::haxe.lang.Runtime.getField(cellDef, "location", 1699114549, true);
				} else {
					throw global::haxe.lang.HaxeException.wrap("Field \"location\" is missing");
				}
				
				// The search starts at (0, 0), so new defences go to the free spot nearest that
				// point in the player location of the current cell.
				object res = this.getNearestFreeRect(0, 0, size, global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.field(location, "player")));
				// No room for this size drops the type; a smaller type may still fit.
				if (res == null) {
					defenseInfo_keys.remove(defToSelect);
					continue;
				}
				
				int level = 0;
				// curPower is a parameter; it is saved so a rejected type does not carry its added
				// power into the next draw.
				int curPower_savedOld = curPower;
				global::haxe.Log.trace.__hx_invoke2_o(0.0, "try to select defence level", 0.0, new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"AddNewDefense", "evtedor.modules.MapModule", "MapModule.hx"}, new int[]{1981972957}, new double[]{576.0}));
				// Walks levels upward from 0, adding power until nextMinPower is reached, the next
				// level would not exist, or the total passes nextMaxPower. For powers [20, 35,
				// 55], curPower 100, min 130 and max 150: level 0 adds 20 to reach 120 and moves
				// to 1, then 55 − 35 = 20 reaches 140 and moves to 2, where the walk ends at level
				// 2.
				while (curPower < nextMinPower) {
					// level never goes past the last index: with three levels the walk stops once
					// level is 2.
					if (((global::haxe.root.Array) global::haxe.lang.Runtime.getField(defInfo, "levels", 609205871, true)).length <= level + 1) {
						break;
					}
					
					object curLevel = ((global::haxe.root.Array) global::haxe.lang.Runtime.getField(defInfo, "levels", 609205871, true)).__get(level);
					int tryDMG = global::haxe.root.Reflect.hasField(curLevel, "defensePower") ? global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(curLevel, "defensePower", 1528160869, true)) : 0;
					// From level 1 on, each step adds the power gained between the current and the
					// following level entry.
					if (level > 0) {
						object upperLevel = ((global::haxe.root.Array) global::haxe.lang.Runtime.getField(defInfo, "levels", 609205871, true)).__get(level + 1);
						int upperPower = global::haxe.root.Reflect.hasField(upperLevel, "defensePower") ? global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(upperLevel, "defensePower", 1528160869, true)) : 0;
						tryDMG = upperPower - (global::haxe.root.Reflect.hasField(curLevel, "defensePower") ? global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(curLevel, "defensePower", 1528160869, true)) : 0);
					}
					
					global::haxe.Log.trace.__hx_invoke2_o(0.0, global::haxe.lang.Runtime.concat("curPower: ", global::haxe.lang.Runtime.toString((object) curPower)), 0.0, new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"AddNewDefense", "evtedor.modules.MapModule", "MapModule.hx"}, new int[]{1981972957}, new double[]{584.0}));
					global::haxe.Log.trace.__hx_invoke2_o(0.0, global::haxe.lang.Runtime.concat("dDMG: ", global::haxe.lang.Runtime.toString((object) tryDMG)), 0.0, new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"AddNewDefense", "evtedor.modules.MapModule", "MapModule.hx"}, new int[]{1981972957}, new double[]{585.0}));
					curPower += tryDMG;
					// Overshooting undoes the step and steps level back; on the first step that
					// leaves level at -1.
					if (curPower > nextMaxPower) {
						curPower -= tryDMG;
						level--;
						global::haxe.Log.trace.__hx_invoke2_o(0.0, global::haxe.lang.Runtime.concat("final by max: ", global::haxe.lang.Runtime.toString((object) level)), 0.0, new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"AddNewDefense", "evtedor.modules.MapModule", "MapModule.hx"}, new int[]{1981972957}, new double[]{591.0}));
						break;
					}
					
					level++;
				}
				
				// -1 means the cheapest level alone is already too strong, so the type is dropped.
				if (level < 0) {
					global::haxe.Log.trace.__hx_invoke2_o(0.0, global::haxe.lang.Runtime.concat("first level of defence too powerfull. def: ", defToSelect), 0.0, new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"AddNewDefense", "evtedor.modules.MapModule", "MapModule.hx"}, new int[]{1981972957}, new double[]{599.0}));
					// Restores the total from before the rejected type's steps.
					curPower = curPower_savedOld;
					defenseInfo_keys.remove(defToSelect);
					continue;
				}
				
				global::haxe.Log.trace.__hx_invoke2_o(0.0, global::haxe.lang.Runtime.concat("good defence accepted. DefId: ", defToSelect), 0.0, new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351, 1830310359}, new object[]{"AddNewDefense", "evtedor.modules.MapModule", "MapModule.hx", new global::haxe.root.Array(new object[]{global::haxe.lang.Runtime.concat("level: ", global::haxe.lang.Runtime.toString((object) level))})}, new int[]{1981972957}, new double[]{604.0}));
				// The id is taken only for a type that has passed all checks.
				int itemId = this.context.mapStorage.getNextItemId();
				// The free spot was found above, so types with no room never reach this point.
				int x = (int) global::haxe.lang.Runtime.getField_f(res, "x", 120, true);
				// Coordinates from the search result are truncated to int and stored as a new
				// coords object.
				int y = (int) global::haxe.lang.Runtime.getField_f(res, "y", 121, true);
				object coords = new global::haxe.lang.DynamicObject(new int[0], new object[0], new int[]{120, 121}, new double[]{x, y});
				// Defences appear already idle, with startTime and endTime both 0.
				object state = new global::haxe.lang.DynamicObject(new int[]{912399436}, new object[]{"idle"}, new int[]{99632527, 790726024}, new double[]{0.0, 0.0});
				// The record holds state, coords and defId, plus the id and the chosen level as
				// numbers.
				object item = new global::haxe.lang.DynamicObject(new int[]{67859985, 1216652318, 1461859584}, new object[]{state, coords, defToSelect}, new int[]{151629774, 1919096196}, new double[]{itemId, level});
				this.context.mapStorage.addItem(itemId, item);
				// Returns after the first placement.
				return;
			}
		}
		
		
		/// <summary>
		/// Builds a fresh obstacle map from the location's buildContour, marks every item from
		/// map.items on it, and asks it for the free size-by-size spot nearest (pointX, pointY);
		/// callers treat a null result as no room. Items are added regardless of which location
		/// they sit in, and the work per call grows with the item count.
		/// </summary>
		public virtual object getNearestFreeRect(int pointX, int pointY, int size, string locationId) {
			object currentLocation = this.context.defs._get(new global::haxe.root.Array(new object[]{"locations", locationId}));
			if (currentLocation != null) {
			} else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MapModule.hx:625: characters 23-69)");
			}
			
			// A new controller per call; nothing is kept between calls.
			global::evtedor.modules.MapObstaclesController mapObstaclesController = new global::evtedor.modules.MapObstaclesController((global::haxe.root.Array) global::haxe.lang.Runtime.getField(currentLocation, "buildContour", 735533132, true));
			object items = this.context.storage._get(new global::haxe.root.Array(new object[]{"map", "items"}));
			if (items != null) {
			} else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MapModule.hx:628: characters 23-60)");
			}
			
			int index = 0;
			global::haxe.root.Array itemIds = global::haxe.root.Reflect.fields(items);
			// Every item, including zero-size ones, is added as an obstacle.
			while (index < itemIds.length) {
				string itemIdStr = global::haxe.lang.Runtime.toString(itemIds.__get(index));
				index++;
				object rect = this.getRect(global::haxe.root.Reflect.field(items, itemIdStr));
				// Only x, y and w are passed; footprints are square, so w stands for both sides.
				mapObstaclesController.addItemToWorldMap((int) global::haxe.lang.Runtime.getField_f(rect, "x", 120, true), (int) global::haxe.lang.Runtime.getField_f(rect, "y", 121, true), (int) global::haxe.lang.Runtime.getField_f(rect, "w", 119, true));
			}
			
			// The answer comes straight from the controller without further checks.
			return mapObstaclesController.getNearestFreeRect(pointX, pointY, size);
		}
		
		
		/// <summary>
		/// Dynamic writes by name: only the context field is handled here, matched by the same
		/// number __hx_getField uses for it; any other name goes to the base class.
		/// </summary>
		public override object __hx_setField(string field, int hash, object value, bool handleProperties) {
			switch (hash) {
				case 427267567:
				{
					this.context = (global::evtedor.Context) value;
					return value;
				}
				
				default:
				{
					return base.__hx_setField(field, hash, value, handleProperties);
				}
			}
		}
		
		
		/// <summary>
		/// Dynamic reads by name: each method name returns a new Closure bound to this instance,
		/// context returns the field, and unknown names go to the base class.
		/// </summary>
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			switch (hash) {
				case 1902829176:
				{
					return new global::haxe.lang.Closure(this, "getNearestFreeRect", 1902829176);
				}
				
				case 228533857:
				{
					return new global::haxe.lang.Closure(this, "AddNewDefense", 228533857);
				}
				
				case 1976806735:
				{
					return new global::haxe.lang.Closure(this, "upgradeMine", 1976806735);
				}
				
				case 1140329672:
				{
					return new global::haxe.lang.Closure(this, "getSafeBox", 1140329672);
				}
				
				case 1333647316:
				{
					return new global::haxe.lang.Closure(this, "applyPlundering", 1333647316);
				}
				
				case 344866959:
				{
					return new global::haxe.lang.Closure(this, "isPrimaryOwnedMap", 344866959);
				}
				
				case 1117576182:
				{
					return new global::haxe.lang.Closure(this, "getAcademy", 1117576182);
				}
				
				case 776488799:
				{
					return new global::haxe.lang.Closure(this, "segmentsIntersect", 776488799);
				}
				
				case 1303141392:
				{
					return new global::haxe.lang.Closure(this, "rectsIntersect", 1303141392);
				}
				
				case 506068186:
				{
					return new global::haxe.lang.Closure(this, "getRect", 506068186);
				}
				
				case 1722775704:
				{
					return new global::haxe.lang.Closure(this, "collectResource", 1722775704);
				}
				
				case 934919277:
				{
					return new global::haxe.lang.Closure(this, "swapItems", 934919277);
				}
				
				case 1752641732:
				{
					return new global::haxe.lang.Closure(this, "moveItem", 1752641732);
				}
				
				case 701949644:
				{
					return new global::haxe.lang.Closure(this, "abortUpgrade", 701949644);
				}
				
				case 801545353:
				{
					return new global::haxe.lang.Closure(this, "finishUpgrade", 801545353);
				}
				
				case 1035783831:
				{
					return new global::haxe.lang.Closure(this, "setUpgradeState", 1035783831);
				}
				
				case 420258526:
				{
					return new global::haxe.lang.Closure(this, "deleteItem", 420258526);
				}
				
				case 858640895:
				{
					return new global::haxe.lang.Closure(this, "abortCreateItem", 858640895);
				}
				
				case 1831506018:
				{
					return new global::haxe.lang.Closure(this, "finishCreateItem", 1831506018);
				}
				
				case 1819119819:
				{
					return new global::haxe.lang.Closure(this, "spendCost", 1819119819);
				}
				
				case 162088831:
				{
					return new global::haxe.lang.Closure(this, "collectHeroTombs", 162088831);
				}
				
				case 750043590:
				{
					return new global::haxe.lang.Closure(this, "createHeroTomb", 750043590);
				}
				
				case 567655377:
				{
					return new global::haxe.lang.Closure(this, "createHeroPlace", 567655377);
				}
				
				case 1481475631:
				{
					return new global::haxe.lang.Closure(this, "createItem", 1481475631);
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
		
		
		/// <summary>
		/// Dynamic calls by name: arguments are taken from dynargs by position and converted with
		/// the Runtime helpers. Methods with results return them directly; void methods break out
		/// of the switch and yield null at the end.
		/// </summary>
		public override object __hx_invokeField(string field, int hash, global::haxe.root.Array dynargs) {
			switch (hash) {
				case 1902829176:
				{
					return this.getNearestFreeRect(global::haxe.lang.Runtime.toInt(dynargs.__get(0)), global::haxe.lang.Runtime.toInt(dynargs.__get(1)), global::haxe.lang.Runtime.toInt(dynargs.__get(2)), global::haxe.lang.Runtime.toString(dynargs.__get(3)));
				}
				
				case 228533857:
				{
					this.AddNewDefense(global::haxe.lang.Runtime.toInt(dynargs.__get(0)), global::haxe.lang.Runtime.toInt(dynargs.__get(1)), global::haxe.lang.Runtime.toInt(dynargs.__get(2)), global::haxe.lang.Runtime.toInt(dynargs.__get(3)), global::haxe.lang.Runtime.toDouble(dynargs.__get(4)));
					break;
				}
				
				case 1976806735:
				{
					return this.upgradeMine(global::haxe.lang.Runtime.toDouble(dynargs.__get(0)));
				}
				
				case 1140329672:
				{
					return this.getSafeBox();
				}
				
				case 1333647316:
				{
					return this.applyPlundering(global::haxe.lang.Runtime.toDouble(dynargs.__get(0)));
				}
				
				case 344866959:
				{
					return this.isPrimaryOwnedMap();
				}
				
				case 1117576182:
				{
					return this.getAcademy();
				}
				
				case 776488799:
				{
					return this.segmentsIntersect(global::haxe.lang.Runtime.toInt(dynargs.__get(0)), global::haxe.lang.Runtime.toInt(dynargs.__get(1)), global::haxe.lang.Runtime.toInt(dynargs.__get(2)), global::haxe.lang.Runtime.toInt(dynargs.__get(3)));
				}
				
				case 1303141392:
				{
					return this.rectsIntersect(dynargs.__get(0), dynargs.__get(1));
				}
				
				case 506068186:
				{
					return this.getRect(dynargs.__get(0));
				}
				
				case 1722775704:
				{
					this.collectResource(global::haxe.lang.Runtime.toDouble(dynargs.__get(0)), global::haxe.lang.Runtime.toInt(dynargs.__get(1)));
					break;
				}
				
				case 934919277:
				{
					this.swapItems((global::evtedor.interfaces.MapStorage) dynargs.__get(0), global::haxe.lang.Runtime.toInt(dynargs.__get(1)), global::haxe.lang.Runtime.toInt(dynargs.__get(2)), global::haxe.lang.Runtime.toInt(dynargs.__get(3)), global::haxe.lang.Runtime.toInt(dynargs.__get(4)), global::haxe.lang.Runtime.toInt(dynargs.__get(5)), global::haxe.lang.Runtime.toInt(dynargs.__get(6)));
					break;
				}
				
				case 1752641732:
				{
					this.moveItem((global::evtedor.interfaces.MapStorage) dynargs.__get(0), global::haxe.lang.Runtime.toInt(dynargs.__get(1)), global::haxe.lang.Runtime.toInt(dynargs.__get(2)), global::haxe.lang.Runtime.toInt(dynargs.__get(3)));
					break;
				}
				
				case 701949644:
				{
					this.abortUpgrade(global::haxe.lang.Runtime.toDouble(dynargs.__get(0)), global::haxe.lang.Runtime.toInt(dynargs.__get(1)));
					break;
				}
				
				case 801545353:
				{
					this.finishUpgrade(global::haxe.lang.Runtime.toDouble(dynargs.__get(0)), global::haxe.lang.Runtime.toInt(dynargs.__get(1)), global::haxe.lang.Runtime.toBool(dynargs.__get(2)));
					break;
				}
				
				case 1035783831:
				{
					this.setUpgradeState(global::haxe.lang.Runtime.toDouble(dynargs.__get(0)), global::haxe.lang.Runtime.toInt(dynargs.__get(1)), global::haxe.lang.Runtime.toBool(dynargs.__get(2)), global::haxe.lang.Runtime.toBool(dynargs.__get(3)));
					break;
				}
				
				case 420258526:
				{
					this.deleteItem(global::haxe.lang.Runtime.toInt(dynargs.__get(0)));
					break;
				}
				
				case 858640895:
				{
					this.abortCreateItem(global::haxe.lang.Runtime.toDouble(dynargs.__get(0)), global::haxe.lang.Runtime.toInt(dynargs.__get(1)));
					break;
				}
				
				case 1831506018:
				{
					this.finishCreateItem(global::haxe.lang.Runtime.toDouble(dynargs.__get(0)), global::haxe.lang.Runtime.toInt(dynargs.__get(1)), global::haxe.lang.Runtime.toBool(dynargs.__get(2)));
					break;
				}
				
				case 1819119819:
				{
					this.spendCost(dynargs.__get(0), (global::evtedor.ResourceChangeReason) dynargs.__get(1), global::haxe.lang.Runtime.toInt(dynargs.__get(2)), global::haxe.lang.Runtime.toBool(dynargs.__get(3)), global::haxe.lang.Runtime.toBool(dynargs.__get(4)));
					break;
				}
				
				case 162088831:
				{
					this.collectHeroTombs();
					break;
				}
				
				case 750043590:
				{
					// coords is passed through as a raw object, unconverted.
					this.createHeroTomb(global::haxe.lang.Runtime.toDouble(dynargs.__get(0)), dynargs.__get(1), global::haxe.lang.Runtime.toString(dynargs.__get(2)));
					break;
				}
				
				case 567655377:
				{
					return this.createHeroPlace(global::haxe.lang.Runtime.toDouble(dynargs.__get(0)), global::haxe.lang.Runtime.toString(dynargs.__get(1)), global::haxe.lang.Runtime.toInt(dynargs.__get(2)), global::haxe.lang.Runtime.toInt(dynargs.__get(3)));
				}
				
				case 1481475631:
				{
					this.createItem(global::haxe.lang.Runtime.toDouble(dynargs.__get(0)), global::haxe.lang.Runtime.toString(dynargs.__get(1)), global::haxe.lang.Runtime.toInt(dynargs.__get(2)), global::haxe.lang.Runtime.toInt(dynargs.__get(3)), global::haxe.lang.Runtime.toBool(dynargs.__get(4)), global::haxe.lang.Runtime.toString(dynargs.__get(5)));
					break;
				}
				
				default:
				{
					return base.__hx_invokeField(field, hash, dynargs);
				}
			}
			
			// Reached only by the void methods.
			return null;
		}
		
		
		/// <summary>
		/// Reports context ahead of the base class's field names.
		/// </summary>
		public override void __hx_getFields(global::haxe.root.Array baseArr) {
			baseArr.push("context");
			base.__hx_getFields(baseArr);
		}
		
		
		/// <summary>
		/// The only field, set by the normal constructor or by __hx_setField; null after the
		/// EmptyObject constructor.
		/// </summary>
		public global::evtedor.Context context;
	}
}

/*
 * Keeps the player's numbers in `context.storage` under "self"/"player" paths: resources, exp,
 * rating, npc rating, flag, clan donate data, resource rates and clan war rewards. Level tables,
 * limits and costs come from `context.defs`. Single-resource writes go through `removeResource`
 * and `addResource`, which clamp at zero or at the perk-adjusted limit from `getResourceLimit`.
 * The batch methods build a stat object from `context.createResourceChangeStat`, add the real
 * per-resource amounts to it, and push a `Change.Stat` onto `storage.changes` only when the stat
 * carries one of six amount fields. `addExp` compares levels before and after the change and
 * reports a change to the global map and to the `PlayerChangeHandler` made in the constructor.
 */
using haxe.lang;
using haxe.root;
using elravan.core;
using evtedor.modules;
using evtedor.modules._Stats;

namespace evtedor.modules
{
	/// <summary>
	/// Holds no player data of its own: every value is read from or written to the storage and defs
	/// reached through `context`, so two instances on one context see the same state.
	/// </summary>
	public class PlayerModule : HxObject
	{
		
		/// <summary>
		/// Skips all setup. `context` and `changeHandler` stay null and no listeners are added, so
		/// the fields must be filled, for example through `__hx_setField`, before any method that
		/// reads `context` is called.
		/// </summary>
		public PlayerModule(EmptyObject empty)
		{
			unchecked
			{
			}
		}
		
		
		/// <summary>
		/// Normal constructor; all setup happens in the static helper so that it can also run on an
		/// existing instance.
		/// </summary>
		public PlayerModule(global::evtedor.Context context)
		{
			unchecked
			{
				global::evtedor.modules.PlayerModule.__hx_ctor_evtedor_modules_PlayerModule(this, context);
			}
		}
		
		
		/// <summary>
		/// Stores the context first, then registers six listeners on `context.mapStorage`, each
		/// built with the same context, and finally creates the handler that `addExp` calls on
		/// level changes. Each call registers the listeners again.
		/// </summary>
		public static void __hx_ctor_evtedor_modules_PlayerModule(global::evtedor.modules.PlayerModule __hx_this, global::evtedor.Context context)
		{
			unchecked
			{
				__hx_this.context = context;
				context.mapStorage.addChangeListener(new global::evtedor.modules.ResourceStorageListener(context));
				context.mapStorage.addChangeListener(new global::evtedor.modules._PlayerModule.EnergyListener(context));
				context.mapStorage.addChangeListener(new global::evtedor.modules._PlayerModule.HeadquartersLevelListener(context));
				context.mapStorage.addChangeListener(new global::evtedor.modules._PlayerModule.BuildersBaseLevelListener(context));
				context.mapStorage.addChangeListener(new global::evtedor.modules._PlayerModule.SafeBoxLevelListener(context));
				context.mapStorage.addChangeListener(new global::evtedor.modules.ResGeneratorLevelListener(context));
				__hx_this.changeHandler = new global::evtedor.modules.PlayerChangeHandler();
			}
		}
		
		
		/// <summary>
		/// Shared source of storage, defs, modules and event queues; every method reads through it.
		/// </summary>
		public global::evtedor.Context context;
		
		/// <summary>
		/// Receives `levelChanged` from `addExp` after the global map has been updated.
		/// </summary>
		public global::evtedor.modules.PlayerChangeHandler changeHandler;
		
		/// <summary>
		/// Counts table entries from the start while `exp` is at least the entry's "exp", stopping
		/// at the first entry above it. For example, with table exps [0, 100, 250], exp 150 passes
		/// 0 and 100 and stops at 250, giving level 2. Exp 300 gives 3, the table length. An empty
		/// table gives 0. The result is only meaningful if the table is sorted ascending.
		/// </summary>
		public virtual int getLevel(int exp)
		{
			unchecked
			{
				int level = 0;
				int index = 0;
				global::haxe.root.Array levelsTable = ((global::haxe.root.Array) (this.context.defs._get(new global::haxe.root.Array(new object[]{"playerLevelsTable"}))) );
				while (index < levelsTable.length)
				{
					object levelDef = levelsTable.__get(index);
					++index;
					// A strict less-than check, so reaching an entry's exp exactly already counts
					// that level: exp 100 gives level 2 in the example above.
					if (global::haxe.lang.Runtime.compare(((object) (exp) ), ((object) (((int) (global::haxe.lang.Runtime.getField_f(levelDef, "exp", 5049501, true)) )) )) < 0)
					{
						break;
					}
					++level;
				}
				
				return level;
			}
		}
		
		
		/// <summary>
		/// Inverse of `getLevel`. Level n needs the "exp" of entry n-1, so with exps [0, 100, 250],
		/// level 2 needs 100 and `getLevel(100)` returns 2.
		/// </summary>
		public virtual int getExpToLevel(int level)
		{
			unchecked
			{
				// Level 0 is reached with no exp and has no table entry of its own.
				if (level == 0)
				{
					return 0;
				}
				
				global::haxe.root.Array levelsTable = ((global::haxe.root.Array) (this.context.defs._get(new global::haxe.root.Array(new object[]{"playerLevelsTable"}))) );
				// Any level past the end of the table reuses the last entry's exp. With the
				// example table, level 5 returns 250.
				if (level >= levelsTable.length)
				{
					return ((int) (global::haxe.lang.Runtime.getField_f(levelsTable.__get(levelsTable.length - 1), "exp", 5049501, true)) );
				}
				
				return ((int) (global::haxe.lang.Runtime.getField_f(levelsTable.__get(level - 1), "exp", 5049501, true)) );
			}
		}
		
		
		/// <summary>
		/// Limit minus the stored count, where a missing count counts as 0. The result goes
		/// negative when the stored count is above the limit: limit 1000 with 1200 stored gives
		/// -200.
		/// </summary>
		public virtual int getRemainStorageCapacity(string resourceName)
		{
			unchecked
			{
				int limit = this.getResourceLimit(resourceName);
				object resourceCount = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "player", "resources", resourceName}));
				return limit - global::haxe.lang.Runtime.toInt(((resourceCount != default(object))) ? (resourceCount) : (((object) (0) )));
			}
		}
		
		
		/// <summary>
		/// A null id removes the flag without any cost. Otherwise any "cost" on the flag's
		/// definition is charged first. `spendReal` lets a shortfall be covered with "real", and an
		/// unpaid cost throws before `flagId` is written, so the old flag stays.
		/// </summary>
		public virtual void setFlag(string flagDefId, bool spendReal)
		{
			unchecked
			{
				if (flagDefId != default(string))
				{
					object flagDef = global::haxe.root.Reflect.field(this.context.defs._get(new global::haxe.root.Array(new object[]{"flags"})), flagDefId);
					if (global::haxe.root.Reflect.hasField(flagDef, "cost"))
					{
						this.spendResources(global::haxe.lang.Runtime.getField(flagDef, "cost", 1103412813, true), global::evtedor.ResourceChangeReason.PlayerFlagSetup(flagDefId), ((object) (spendReal) ));
					}
					
					this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "player", "flagId"}), ((object) (flagDefId) ));
				}
				else
				{
					this.context.storage._delete(new global::haxe.root.Array(new object[]{"self", "player", "flagId"}));
				}
			}
		}
		
		
		/// <summary>
		/// Base limit from "self"/"resourceLimits", missing as 0, times one plus the
		/// "BuildingStore" perk value for that resource. The product is truncated by the int cast:
		/// base 333 with perk 0.5 gives 499.5, stored as 499.
		/// </summary>
		public virtual int getResourceLimit(string resourceName)
		{
			unchecked
			{
				object resourceLimit = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "resourceLimits", resourceName}));
				return (int) (global::haxe.lang.Runtime.toDouble(((resourceLimit != default(object))) ? (resourceLimit) : (((object) (0) ))) * (1d + this.context.modules.perks.getPerksValueFromSelf("BuildingStore", resourceName, null)) );
			}
		}
		
		
		/// <summary>
		/// Checks for a shortfall before anything is written. Without `spendReal` a shortfall
		/// throws and nothing changes. With it, the shortfall is priced in "real" and that real is
		/// removed first. Then the full requested amounts are removed, each clamped at zero.
		/// Example: cost {gold:500} with 300 gold gives shortfall {gold:200}; its real price is
		/// removed, then gold drops to 0 and the stat records 300 gold removed.
		/// </summary>
		public virtual void spendResources(object resources, global::evtedor.ResourceChangeReason reason, object spendReal)
		{
			unchecked
			{
				// A null `spendReal` means paying with real is not allowed.
				bool allowPay = ((spendReal == default(object))) ? false : global::haxe.lang.Runtime.toBool(spendReal);
				object stat = this.context.createResourceChangeStat(global::evtedor.modules.ResourceChangeType.Spend, reason);
				object realResources = this.haveResources(resources);
				// `haveResources` returns null when everything is covered, so this branch runs
				// only for a shortfall.
				if (realResources != default(object))
				{
					if (! allowPay)
					{
						throw global::haxe.lang.HaxeException.wrap("Недостаточно ресурсов");
					}
					
					int addCost = this.context.modules.resourceExchange.getResourcesCost(realResources);
					int removedRealCount = this.removeResource("real", addCost);
					// `removeResource` clamps at zero and reports how much it took, so a smaller
					// return value means the stored real could not cover the price.
					if (removedRealCount < addCost)
					{
						throw global::haxe.lang.HaxeException.wrap("Недостаточно реала для докупки ресурсов");
					}
					
					if (stat != default(object))
					{
						global::evtedor.modules._Stats.ResourceChangeStat_Impl_.add(stat, "real", removedRealCount);
					}
				}
				
				// Runs with the full request, not the shortfall, so resources bought with real are
				// simply drained to zero here.
				this.doRemoveResources(resources, stat);
				if (stat != default(object))
				{
					global::elravan.core.DataStorage storage = this.context.storage;
					// The stat is recorded only if it has at least one of these six amount fields.
					// A stat with none of them is dropped without a change entry.
					if (((global::haxe.root.Reflect.hasField(stat, "bucks_amt")) || (global::haxe.root.Reflect.hasField(stat, "gold_amt"))) || (((global::haxe.root.Reflect.hasField(stat, "wood_amt")) || (global::haxe.root.Reflect.hasField(stat, "iron_amt"))) || ((global::haxe.root.Reflect.hasField(stat, "oil_amt")) || (global::haxe.root.Reflect.hasField(stat, "exp_amt")))) )
					{
						storage.changes.push(global::elravan.core.Change.Stat(stat));
					}
					
				}
				
			}
		}
		
		
		/// <summary>
		/// Returns null when every requested amount is covered. Otherwise it returns an object
		/// holding only the missing part per resource. Example: request {gold:500, wood:100}
		/// against 300 gold and 200 wood gives {gold:200}. Missing stored values count as 0, and
		/// zero or negative requests never appear in the result.
		/// </summary>
		public virtual object haveResources(object resources)
		{
			unchecked
			{
				object result = default(object);
				int index = 0;
				global::haxe.root.Array resourceNames = global::haxe.root.Reflect.fields(resources);
				while (index < resourceNames.length)
				{
					string resourceName = global::haxe.lang.Runtime.toString(resourceNames.__get(index));
					++index;
					int value = global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(resources, resourceName));
					object currentValue = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "player", "resources", resourceName}));
					int remainValue = value - global::haxe.lang.Runtime.toInt(((currentValue != default(object))) ? (currentValue) : (((object) (0) )));
					if (remainValue > 0)
					{
						if (result == default(object))
						{
							result = new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{});
						}
						
						global::haxe.root.Reflect.setField(result, resourceName, ((object) (remainValue) ));
					}
					
				}
				
				return result;
			}
		}
		
		
		/// <summary>
		/// Same removal and stat recording as `spendResources`, but with no shortfall check and no
		/// real payment: amounts above what is stored are cut at zero without an error.
		/// </summary>
		public virtual void removeResources(object resources, global::evtedor.ResourceChangeReason reason)
		{
			unchecked
			{
				object stat = this.context.createResourceChangeStat(global::evtedor.modules.ResourceChangeType.Spend, reason);
				this.doRemoveResources(resources, stat);
				if (stat != default(object))
				{
					global::elravan.core.DataStorage storage = this.context.storage;
					if (((global::haxe.root.Reflect.hasField(stat, "bucks_amt")) || (global::haxe.root.Reflect.hasField(stat, "gold_amt"))) || (((global::haxe.root.Reflect.hasField(stat, "wood_amt")) || (global::haxe.root.Reflect.hasField(stat, "iron_amt"))) || ((global::haxe.root.Reflect.hasField(stat, "oil_amt")) || (global::haxe.root.Reflect.hasField(stat, "exp_amt")))) )
					{
						storage.changes.push(global::elravan.core.Change.Stat(stat));
					}
					
				}
				
			}
		}
		
		
		/// <summary>
		/// Goes through the keys in `orderedKeys` order and records in the stat what
		/// `removeResource` actually took, which can be less than requested. A null stat just skips
		/// the recording.
		/// </summary>
		public virtual void doRemoveResources(object resources, object stat)
		{
			unchecked
			{
				int index = 0;
				global::haxe.root.Array resourceNames = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(resources);
				while (index < resourceNames.length)
				{
					string resourceName = global::haxe.lang.Runtime.toString(resourceNames.__get(index));
					++index;
					int removed = this.removeResource(resourceName, global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(resources, resourceName)));
					if (stat != default(object))
					{
						global::evtedor.modules._Stats.ResourceChangeStat_Impl_.add(stat, resourceName, removed);
					}
					
				}
				
			}
		}
		
		
		/// <summary>
		/// Reads the stored value (missing as 0), subtracts and clamps at zero. The value is
		/// written even when the key was missing, and the amount actually taken is returned.
		/// Example: 30 stored, remove 50 stores 0 and returns 30. A negative amount raises the
		/// stored value without any limit check and returns a negative count.
		/// </summary>
		public virtual int removeResource(string resourceName, int amount)
		{
			unchecked
			{
				object currentAmount = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "player", "resources", resourceName}));
				int resultValue = global::haxe.lang.Runtime.toInt(((currentAmount != default(object))) ? (currentAmount) : (((object) (0) )));
				int newValue = resultValue - amount;
				if (newValue < 0)
				{
					newValue = 0;
				}
				
				this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "player", "resources", resourceName}), ((object) (newValue) ));
				return resultValue - newValue;
			}
		}
		
		
		/// <summary>
		/// Adds each listed resource through `addResource`, which applies the limit and queues a
		/// gain event per resource. The stat receives the amounts actually added, not the requested
		/// ones, and is recorded under the same six-field check used elsewhere.
		/// </summary>
		public virtual void addResources(object resources, global::evtedor.ResourceChangeReason source)
		{
			unchecked
			{
				object stat = this.context.createResourceChangeStat(global::evtedor.modules.ResourceChangeType.Receive, source);
				int index = 0;
				global::haxe.root.Array resourceNames = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(resources);
				while (index < resourceNames.length)
				{
					string resourceName = global::haxe.lang.Runtime.toString(resourceNames.__get(index));
					++index;
					int added = this.addResource(resourceName, global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(resources, resourceName)), source);
					if (stat != default(object))
					{
						global::evtedor.modules._Stats.ResourceChangeStat_Impl_.add(stat, resourceName, added);
					}
					
				}
				
				if (stat != default(object))
				{
					global::elravan.core.DataStorage storage = this.context.storage;
					if (((global::haxe.root.Reflect.hasField(stat, "bucks_amt")) || (global::haxe.root.Reflect.hasField(stat, "gold_amt"))) || (((global::haxe.root.Reflect.hasField(stat, "wood_amt")) || (global::haxe.root.Reflect.hasField(stat, "iron_amt"))) || ((global::haxe.root.Reflect.hasField(stat, "oil_amt")) || (global::haxe.root.Reflect.hasField(stat, "exp_amt")))) )
					{
						storage.changes.push(global::elravan.core.Change.Stat(stat));
					}
					
				}
				
			}
		}
		
		
		/// <summary>
		/// Single-resource form of `addResources`, with the same stat handling.
		/// </summary>
		public virtual void addOneResource(string resourceName, int amount, global::evtedor.ResourceChangeReason source)
		{
			unchecked
			{
				object stat = this.context.createResourceChangeStat(global::evtedor.modules.ResourceChangeType.Receive, source);
				int added = this.addResource(resourceName, amount, source);
				if (stat != default(object))
				{
					global::evtedor.modules._Stats.ResourceChangeStat_Impl_.add(stat, resourceName, added);
					global::elravan.core.DataStorage storage = this.context.storage;
					if (((global::haxe.root.Reflect.hasField(stat, "bucks_amt")) || (global::haxe.root.Reflect.hasField(stat, "gold_amt"))) || (((global::haxe.root.Reflect.hasField(stat, "wood_amt")) || (global::haxe.root.Reflect.hasField(stat, "iron_amt"))) || ((global::haxe.root.Reflect.hasField(stat, "oil_amt")) || (global::haxe.root.Reflect.hasField(stat, "exp_amt")))) )
					{
						storage.changes.push(global::elravan.core.Change.Stat(stat));
					}
					
				}
				
			}
		}
		
		
		/// <summary>
		/// Everything except "real" is capped at `getResourceLimit`. The return value and the
		/// queued `GainResource` event both carry the actual difference. Example: 900 gold, limit
		/// 1000, add 300 stores 1000 and reports 100. If 1200 is already stored with limit 1000,
		/// adding 0 stores 1000 and reports -200.
		/// </summary>
		public virtual int addResource(string resourceName, int amount, global::evtedor.ResourceChangeReason source)
		{
			unchecked
			{
				object currentValue = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "player", "resources", resourceName}));
				int originalValue = global::haxe.lang.Runtime.toInt(((currentValue != default(object))) ? (currentValue) : (((object) (0) )));
				int newValue = originalValue + amount;
				if (! (string.Equals(resourceName, "real")))
				{
					int limit = this.getResourceLimit(resourceName);
					if (newValue > limit)
					{
						newValue = limit;
					}
					
				}
				
				this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "player", "resources", resourceName}), ((object) (newValue) ));
				int added = newValue - originalValue;
				// An event is queued on every call, even when nothing was added.
				this.context.commandEvents.events.push(global::evtedor.Event.GainResource(resourceName, added, source));
				return added;
			}
		}
		
		
		/// <summary>
		/// Exp has no cap or floor. The stat records the requested amount. Levels are computed for
		/// the old and new totals, and on any difference the global map gets the new level before
		/// the handler is told. Jumping several levels gives one notification: exps [0,100,250], 90
		/// plus 200 makes 290, level 1 to 3, reported once as 3. A negative amount can lower the
		/// level and also notifies.
		/// </summary>
		public virtual void addExp(int amount, global::evtedor.ResourceChangeReason reason)
		{
			unchecked
			{
				object originalExpValue = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "player", "exp"}));
				int oldValue = global::haxe.lang.Runtime.toInt(((originalExpValue != default(object))) ? (originalExpValue) : (((object) (0) )));
				int newValue = oldValue + amount;
				this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "player", "exp"}), ((object) (newValue) ));
				object stat = this.context.createResourceChangeStat(global::evtedor.modules.ResourceChangeType.Receive, reason);
				if (stat != default(object))
				{
					global::evtedor.modules._Stats.ResourceChangeStat_Impl_.addExp(stat, amount);
					global::elravan.core.DataStorage storage = this.context.storage;
					if (((global::haxe.root.Reflect.hasField(stat, "bucks_amt")) || (global::haxe.root.Reflect.hasField(stat, "gold_amt"))) || (((global::haxe.root.Reflect.hasField(stat, "wood_amt")) || (global::haxe.root.Reflect.hasField(stat, "iron_amt"))) || ((global::haxe.root.Reflect.hasField(stat, "oil_amt")) || (global::haxe.root.Reflect.hasField(stat, "exp_amt")))) )
					{
						storage.changes.push(global::elravan.core.Change.Stat(stat));
					}
					
				}
				
				// Computed after the exp is stored and the stat is pushed, so listeners called
				// below see the new exp.
				int oldLevel = this.getLevel(oldValue);
				int newLevel = this.getLevel(newValue);
				if (newLevel != oldLevel)
				{
					this.context.modules.globalMap.setOwnBaseLevel(newLevel);
					this.changeHandler.levelChanged(newLevel);
				}
				
			}
		}
		
		
		/// <summary>
		/// Rating never goes below zero, and the event reports the applied delta and the new value.
		/// Example: rating 10 with delta -25 stores 0 and reports (-10, 0).
		/// </summary>
		public virtual void changeRating(int delta)
		{
			unchecked
			{
				object originalRatingValue = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "player", "rating"}));
				int oldValue = global::haxe.lang.Runtime.toInt(((originalRatingValue != default(object))) ? (originalRatingValue) : (((object) (0) )));
				int newValue = oldValue + delta;
				if (newValue < 0)
				{
					newValue = 0;
				}
				
				this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "player", "rating"}), ((object) (newValue) ));
				this.context.commandEvents.events.push(global::evtedor.Event.ChangeRating(newValue - oldValue, newValue));
			}
		}
		
		
		/// <summary>
		/// Only positive amounts are accepted. The sum is capped at
		/// "spawnSettings"/"maximumNpcRating": 80 plus 50 with a maximum of 100 stores 100.
		/// </summary>
		public virtual void addNpcRating(int amount)
		{
			unchecked
			{
				if (amount <= 0)
				{
					return;
				}
				
				object originalNpcRatingValue = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "player", "npcRating"}));
				int npcRating = global::haxe.lang.Runtime.toInt(((originalNpcRatingValue != default(object))) ? (originalNpcRatingValue) : (((object) (0) ))) + amount;
				int limit = global::haxe.lang.Runtime.toInt(this.context.defs._get(new global::haxe.root.Array(new object[]{"spawnSettings", "maximumNpcRating"})));
				if (npcRating > limit)
				{
					npcRating = limit;
				}
				
				this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "player", "npcRating"}), ((object) (npcRating) ));
			}
		}
		
		
		/// <summary>
		/// Raises the npc rating to at least `amount`, capped at the same maximum, and never lowers
		/// it. A missing value counts as -1, so any positive amount gets written. Amounts of zero
		/// or less are ignored.
		/// </summary>
		public virtual void setMinimumLimitForNpcRating(int amount)
		{
			unchecked
			{
				if (amount <= 0)
				{
					return;
				}
				
				object originalNpcRatingValue = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "player", "npcRating"}));
				int npcRating = global::haxe.lang.Runtime.toInt(((originalNpcRatingValue != default(object))) ? (originalNpcRatingValue) : (((object) (- 1) )));
				if (npcRating >= amount)
				{
					return;
				}
				
				npcRating = amount;
				int limit = global::haxe.lang.Runtime.toInt(this.context.defs._get(new global::haxe.root.Array(new object[]{"spawnSettings", "maximumNpcRating"})));
				if (amount > limit)
				{
					npcRating = limit;
				}
				
				this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "player", "npcRating"}), ((object) (npcRating) ));
			}
		}
		
		
		/// <summary>
		/// Below the last entry's exp, it scans down from the second-to-last entry and returns the
		/// first index whose exp is reached. Exp below entry 0 throws. From the last entry on, each
		/// further step of (last - previous) exp adds one level. Example: exps [0,100,300]: 150
		/// gives 1, 300 gives 2, and 750 gives 2 plus floor(450/200), which is 4.
		/// </summary>
		public virtual int clanDonateExpToLevel(int exp)
		{
			unchecked
			{
				global::haxe.root.Array levelsTable = ((global::haxe.root.Array) (this.context.defs._get(new global::haxe.root.Array(new object[]{"clanDonateLevels"}))) );
				if (global::haxe.lang.Runtime.compare(((object) (exp) ), ((object) (((int) (global::haxe.lang.Runtime.getField_f(levelsTable.__get(levelsTable.length - 1), "exp", 5049501, true)) )) )) < 0)
				{
					int i = levelsTable.length - 1;
					// Starts at length-2 because the branch already knows exp is below the last
					// entry.
					while ((i = i - 1) >= 0)
					{
						if (global::haxe.lang.Runtime.compare(((object) (exp) ), ((object) (((int) (global::haxe.lang.Runtime.getField_f(levelsTable.__get(i), "exp", 5049501, true)) )) )) >= 0)
						{
							return i;
						}
						
					}
					
					throw global::haxe.lang.HaxeException.wrap("bad clan donate levels");
				}
				
				int lastExp = ((int) (global::haxe.lang.Runtime.getField_f(levelsTable.__get(levelsTable.length - 1), "exp", 5049501, true)) );
				int prevExp = ((int) (global::haxe.lang.Runtime.getField_f(levelsTable.__get(levelsTable.length - 2), "exp", 5049501, true)) );
				// The extrapolation reads the last two entries, so the table needs at least two.
				return levelsTable.length - 1 + ((int) (global::System.Math.Floor(((double) (exp - lastExp) ) / ((double) (lastExp - prevExp) ))) );
			}
		}
		
		
		/// <summary>
		/// Stored donate exp (missing as 0) goes to a level plus one, capped at the last index.
		/// With exps [0,100,300]: 150 returns entry 2, and 750 (level 4, plus one makes 5) also
		/// returns entry 2.
		/// </summary>
		public virtual object getClanDonateNextLevelDef()
		{
			unchecked
			{
				object originalClanExpValue = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "player", "clanDonateExp"}));
				int level = this.clanDonateExpToLevel(global::haxe.lang.Runtime.toInt(((originalClanExpValue != default(object))) ? (originalClanExpValue) : (((object) (0) )))) + 1;
				global::haxe.root.Array levelsTable = ((global::haxe.root.Array) (this.context.defs._get(new global::haxe.root.Array(new object[]{"clanDonateLevels"}))) );
				if (level >= levelsTable.length)
				{
					level = levelsTable.length - 1;
				}
				
				return levelsTable.__get(level);
			}
		}
		
		
		/// <summary>
		/// Returns the highest entry whose exp is reached, without the extrapolation of
		/// `clanDonateExpToLevel`, so exp above the top returns the last entry. Exp below the first
		/// entry throws.
		/// </summary>
		public virtual object clanDonateExpToLevelDef(int exp)
		{
			unchecked
			{
				global::haxe.root.Array levelsTable = ((global::haxe.root.Array) (this.context.defs._get(new global::haxe.root.Array(new object[]{"clanDonateLevels"}))) );
				int i = levelsTable.length;
				while ((i = i - 1) >= 0)
				{
					object levelDef = levelsTable.__get(i);
					if (global::haxe.lang.Runtime.compare(((object) (exp) ), ((object) (((int) (global::haxe.lang.Runtime.getField_f(levelDef, "exp", 5049501, true)) )) )) >= 0)
					{
						return levelDef;
					}
					
				}
				
				throw global::haxe.lang.HaxeException.wrap("bad clan donate levels settings");
			}
		}
		
		
		/// <summary>
		/// Uses the "resourceToExpExchange" rates from the level matching the stored donate exp. It
		/// sums amount times rate and rounds. Example: {gold:100, wood:50} with rates gold 0.5 and
		/// wood 1.2 gives 50 plus 60, which is 110.
		/// </summary>
		public virtual int clanDonateResourcesToExp(object resources)
		{
			unchecked
			{
				object originalExpLevel = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "player", "clanDonateExp"}));
				object exchange = global::haxe.lang.Runtime.getField(this.clanDonateExpToLevelDef(global::haxe.lang.Runtime.toInt(((originalExpLevel != default(object))) ? (originalExpLevel) : (((object) (0) )))), "resourceToExpExchange", 1754069111, true);
				double sum = ((double) (0) );
				int index = 0;
				global::haxe.root.Array resourceNames = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(resources);
				while (index < resourceNames.length)
				{
					string resourceName = global::haxe.lang.Runtime.toString(resourceNames.__get(index));
					++index;
					sum += ( global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(resources, resourceName)) * global::haxe.lang.Runtime.toDouble(global::haxe.root.Reflect.field(exchange, resourceName)) );
				}
				
				return global::haxe.root.Math.round(sum);
			}
		}
		
		
		/// <summary>
		/// Clears the donate limit once `time` reaches the last donate time (missing as 0) plus
		/// "clan"/"clanDonateCooldown", so with no stored time any `time` at or past the cooldown
		/// resets. `time` must use the same units as the stored value.
		/// </summary>
		public virtual void tryResetClanDonateResourcesLimit(double time)
		{
			unchecked
			{
				object lastDonateTimeObj = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "clanDonateTime"}));
				if (time >= ( global::haxe.lang.Runtime.toDouble(((lastDonateTimeObj != default(object))) ? (lastDonateTimeObj) : (((object) (0) ))) + global::haxe.lang.Runtime.toDouble(this.context.defs._get(new global::haxe.root.Array(new object[]{"clan", "clanDonateCooldown"}))) ))
				{
					this.resetClanDonateResourcesLimit();
				}
				
			}
		}
		
		
		/// <summary>
		/// Prices the reset by how many paid resets have been done so far, reusing the last cost
		/// past the end: costs [10,20,50] with 4 resets charges 50. The spend passes no
		/// `spendReal`, so missing real throws before the donated amounts are cleared and the
		/// counter is raised. The donate time is left as it is.
		/// </summary>
		public virtual void resetClanDonateResourcesLimitForReal()
		{
			unchecked
			{
				int limitResets = 0;
				object limitResetsObj = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "clanDonateLimitResets"}));
				if (limitResetsObj != default(object))
				{
					limitResets = global::haxe.lang.Runtime.toInt(limitResetsObj);
				}
				
				global::haxe.root.Array resetCosts = ((global::haxe.root.Array) (this.context.defs._get(new global::haxe.root.Array(new object[]{"clan", "clanDonateLimitResetCost"}))) );
				this.spendResources(global::haxe.root._DynamicObject.DynamicObject_Impl_.make("real", ((object) (global::haxe.lang.Runtime.toInt(resetCosts.__get(((limitResets >= resetCosts.length)) ? (resetCosts.length - 1) : (limitResets)))) )), global::evtedor.ResourceChangeReason.ClanDonate, default(object));
				this.context.storage._delete(new global::haxe.root.Array(new object[]{"self", "clanDonateResources"}));
				this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "clanDonateLimitResets"}), ((object) (limitResets + 1) ));
			}
		}
		
		
		/// <summary>
		/// Clears donated amounts, the donate time and the paid-reset counter together, so the
		/// price of paid resets starts again at the first cost.
		/// </summary>
		public virtual void resetClanDonateResourcesLimit()
		{
			unchecked
			{
				this.context.storage._delete(new global::haxe.root.Array(new object[]{"self", "clanDonateResources"}));
				this.context.storage._delete(new global::haxe.root.Array(new object[]{"self", "clanDonateTime"}));
				this.context.storage._delete(new global::haxe.root.Array(new object[]{"self", "clanDonateLimitResets"}));
			}
		}
		
		
		/// <summary>
		/// A null `types` means the four default resources. Rates are rebuilt from scratch on each
		/// call. Each resource-generator item adds its level's rate times one plus the
		/// "BuildingProduce" perk, truncated per item. Example: two generators at gold 10 with perk
		/// 0.25 give 12 plus 12, which is 24, not 25. Only types produced by at least one generator
		/// are written, so a type with no producer keeps its old stored rate.
		/// </summary>
		public virtual void updateResourceRates(global::haxe.root.Array types)
		{
			unchecked
			{
				if (types == default(global::haxe.root.Array))
				{
					types = new global::haxe.root.Array(new object[]{"gold", "wood", "iron", "oil"});
				}
				
				object incomes = new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{});
				object mapItems = this.context.storage._get(new global::haxe.root.Array(new object[]{"map", "items"}));
				// Missing map items throw before any rate is touched.
				if (mapItems != default(object))
				{
				}
				else
				{
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/PlayerModule.hx:464: characters 23-60)");
				}
				
				int itemIndex = 0;
				global::haxe.root.Array itemIds = global::haxe.root.Reflect.fields(mapItems);
				while (itemIndex < itemIds.length)
				{
					string id = global::haxe.lang.Runtime.toString(itemIds.__get(itemIndex));
					++itemIndex;
					object item = global::haxe.root.Reflect.field(mapItems, id);
					object def = this.context.defs._get(new global::haxe.root.Array(new object[]{"mapItems", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(item, "defId", 1461859584, true))}));
					// Every item must have a definition; one unknown defId throws before any rate
					// is stored.
					if (def != default(object))
					{
					}
					else
					{
						throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/PlayerModule.hx:467: characters 31-79)");
					}
					
					object resDef = global::evtedor.CastTools.as_ResGeneratorDef(def);
					// Items whose definition is not a resource generator add nothing.
					if (resDef == default(object))
					{
						continue;
					}
					
					// The item's "level" is used directly as the index into "levels", so level 0
					// reads the first entry.
					object levelDef = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(resDef, "levels", 609205871, true)) ).__get(((int) (global::haxe.lang.Runtime.getField_f(item, "level", 1919096196, true)) ));
					object rateRes = global::haxe.lang.Runtime.getField(levelDef, "rate", 1269060320, true);
					int typeIndex = 0;
					while (typeIndex < types.length)
					{
						string type = global::haxe.lang.Runtime.toString(types.__get(typeIndex));
						++typeIndex;
						if (global::haxe.root.Reflect.hasField(rateRes, type))
						{
							int currentValue = 0;
							if (global::haxe.root.Reflect.hasField(incomes, type))
							{
								currentValue = global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(incomes, type));
							}
							
							double perkBonus = 1d + this.context.modules.perks.getPerksValueFromSelf("BuildingProduce", type, null);
							global::haxe.root.Reflect.setField(incomes, type, ((object) (((int) (((double) (global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(rateRes, type))) ) * perkBonus)) + currentValue) ));
						}
						
					}
					
				}
				
				int resIndex = 0;
				global::haxe.root.Array resNames = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(incomes);
				while (resIndex < resNames.length)
				{
					string resName = global::haxe.lang.Runtime.toString(resNames.__get(resIndex));
					++resIndex;
					this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "resourcesRate", resName}), global::haxe.root.Reflect.field(incomes, resName));
				}
				
			}
		}
		
		
		/// <summary>
		/// Moves stored clan war rewards into resources, giving each resource at most its remaining
		/// storage capacity and keeping the excess for a later call. Example: reward gold 500 with
		/// room for 200 adds 200 and keeps 300. The reward key is removed once nothing is left.
		/// Each add goes through `addResource`, so gain events are queued but no stat is recorded.
		/// </summary>
		public virtual void collectClanWarReward()
		{
			unchecked
			{
				global::evtedor.modules.PlayerModule me = this;
				object clanWarRewards = me.context.storage._get(new global::haxe.root.Array(new object[]{"self", "clanWarRewards"}));
				if (clanWarRewards != default(object))
				{
					string userId = global::haxe.lang.Runtime.toString(me.context.storage._get(new global::haxe.root.Array(new object[]{"self", "userId"})));
					// A null user id throws before any resource is changed.
					if (! (string.Equals(userId, default(string))))
					{
					}
					else
					{
						throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/PlayerModule.hx:489: characters 16-55)");
					}
					
					object remainRewards = new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{});
					int index = 0;
					global::haxe.root.Array resNames = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(clanWarRewards);
					while (index < resNames.length)
					{
						string resName = global::haxe.lang.Runtime.toString(resNames.__get(index));
						++index;
						int capacity = me.getRemainStorageCapacity(resName);
						int currentCount = global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(clanWarRewards, resName));
						me.addResource(resName, ((int) (global::System.Math.Min(((double) (currentCount) ), ((double) (capacity) ))) ), global::evtedor.ResourceChangeReason.ClanWarReward(userId));
						if (currentCount > capacity)
						{
							global::haxe.root.Reflect.setField(remainRewards, resName, ((object) (currentCount - capacity) ));
						}
						
					}
					
					// Only the excess is saved back, so a later call retries just what did not
					// fit.
					if (global::haxe.root.Reflect.fields(remainRewards).length > 0)
					{
						me.context.storage._set(new global::haxe.root.Array(new object[]{"self", "clanWarRewards"}), ((object) (remainRewards) ));
					}
					else
					{
						me.context.storage._delete(new global::haxe.root.Array(new object[]{"self", "clanWarRewards"}));
					}
					
				}
				
			}
		}
		
		
		/// <summary>
		/// Writes one of the two fields chosen by the name hash; any other hash goes to the base
		/// class.
		/// </summary>
		public override object __hx_setField(string field, int hash, object value, bool handleProperties)
		{
			unchecked
			{
				switch (hash)
				{
					case 648696890:
					{
						this.changeHandler = ((global::evtedor.modules.PlayerChangeHandler) (value) );
						return value;
					}
					
					
					case 427267567:
					{
						this.context = ((global::evtedor.Context) (value) );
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
		/// Method-name hashes return a closure bound to this instance, and the two field hashes
		/// return the current field values. Unknown hashes go to the base class.
		/// </summary>
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties)
		{
			unchecked
			{
				switch (hash)
				{
					case 1195652087:
					{
						return new global::haxe.lang.Closure(this, "collectClanWarReward", 1195652087);
					}
					
					
					case 653201948:
					{
						return new global::haxe.lang.Closure(this, "updateResourceRates", 653201948);
					}
					
					
					case 1427407050:
					{
						return new global::haxe.lang.Closure(this, "resetClanDonateResourcesLimit", 1427407050);
					}
					
					
					case 720612189:
					{
						return new global::haxe.lang.Closure(this, "resetClanDonateResourcesLimitForReal", 720612189);
					}
					
					
					case 1174116495:
					{
						return new global::haxe.lang.Closure(this, "tryResetClanDonateResourcesLimit", 1174116495);
					}
					
					
					case 541729922:
					{
						return new global::haxe.lang.Closure(this, "clanDonateResourcesToExp", 541729922);
					}
					
					
					case 607749396:
					{
						return new global::haxe.lang.Closure(this, "clanDonateExpToLevelDef", 607749396);
					}
					
					
					case 29575535:
					{
						return new global::haxe.lang.Closure(this, "getClanDonateNextLevelDef", 29575535);
					}
					
					
					case 2003075377:
					{
						return new global::haxe.lang.Closure(this, "clanDonateExpToLevel", 2003075377);
					}
					
					
					case 1076717700:
					{
						return new global::haxe.lang.Closure(this, "setMinimumLimitForNpcRating", 1076717700);
					}
					
					
					case 772588157:
					{
						return new global::haxe.lang.Closure(this, "addNpcRating", 772588157);
					}
					
					
					case 582479277:
					{
						return new global::haxe.lang.Closure(this, "changeRating", 582479277);
					}
					
					
					case 519970044:
					{
						return new global::haxe.lang.Closure(this, "addExp", 519970044);
					}
					
					
					case 1140626447:
					{
						return new global::haxe.lang.Closure(this, "addResource", 1140626447);
					}
					
					
					case 1003983027:
					{
						return new global::haxe.lang.Closure(this, "addOneResource", 1003983027);
					}
					
					
					case 956627332:
					{
						return new global::haxe.lang.Closure(this, "addResources", 956627332);
					}
					
					
					case 1559664946:
					{
						return new global::haxe.lang.Closure(this, "removeResource", 1559664946);
					}
					
					
					case 1618696118:
					{
						return new global::haxe.lang.Closure(this, "doRemoveResources", 1618696118);
					}
					
					
					case 2060415745:
					{
						return new global::haxe.lang.Closure(this, "removeResources", 2060415745);
					}
					
					
					case 1596323933:
					{
						return new global::haxe.lang.Closure(this, "haveResources", 1596323933);
					}
					
					
					case 1086733479:
					{
						return new global::haxe.lang.Closure(this, "spendResources", 1086733479);
					}
					
					
					case 241545495:
					{
						return new global::haxe.lang.Closure(this, "getResourceLimit", 241545495);
					}
					
					
					case 155339886:
					{
						return new global::haxe.lang.Closure(this, "setFlag", 155339886);
					}
					
					
					case 544908051:
					{
						return new global::haxe.lang.Closure(this, "getRemainStorageCapacity", 544908051);
					}
					
					
					case 759650082:
					{
						return new global::haxe.lang.Closure(this, "getExpToLevel", 759650082);
					}
					
					
					case 1379542286:
					{
						return new global::haxe.lang.Closure(this, "getLevel", 1379542286);
					}
					
					
					case 648696890:
					{
						return this.changeHandler;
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
		/// Calls a method by its name hash, with arguments unpacked by position from `dynargs` and
		/// converted with the runtime helpers. Methods that return a value return it directly. Void
		/// methods break out of the switch.
		/// </summary>
		public override object __hx_invokeField(string field, int hash, global::haxe.root.Array dynargs)
		{
			unchecked
			{
				switch (hash)
				{
					case 1195652087:
					{
						this.collectClanWarReward();
						break;
					}
					
					
					case 653201948:
					{
						this.updateResourceRates(((global::haxe.root.Array) (dynargs.__get(0)) ));
						break;
					}
					
					
					case 1427407050:
					{
						this.resetClanDonateResourcesLimit();
						break;
					}
					
					
					case 720612189:
					{
						this.resetClanDonateResourcesLimitForReal();
						break;
					}
					
					
					case 1174116495:
					{
						this.tryResetClanDonateResourcesLimit(global::haxe.lang.Runtime.toDouble(dynargs.__get(0)));
						break;
					}
					
					
					case 541729922:
					{
						return this.clanDonateResourcesToExp(dynargs.__get(0));
					}
					
					
					case 607749396:
					{
						return this.clanDonateExpToLevelDef(global::haxe.lang.Runtime.toInt(dynargs.__get(0)));
					}
					
					
					case 29575535:
					{
						return this.getClanDonateNextLevelDef();
					}
					
					
					case 2003075377:
					{
						return this.clanDonateExpToLevel(global::haxe.lang.Runtime.toInt(dynargs.__get(0)));
					}
					
					
					case 1076717700:
					{
						this.setMinimumLimitForNpcRating(global::haxe.lang.Runtime.toInt(dynargs.__get(0)));
						break;
					}
					
					
					case 772588157:
					{
						this.addNpcRating(global::haxe.lang.Runtime.toInt(dynargs.__get(0)));
						break;
					}
					
					
					case 582479277:
					{
						this.changeRating(global::haxe.lang.Runtime.toInt(dynargs.__get(0)));
						break;
					}
					
					
					case 519970044:
					{
						this.addExp(global::haxe.lang.Runtime.toInt(dynargs.__get(0)), ((global::evtedor.ResourceChangeReason) (dynargs.__get(1)) ));
						break;
					}
					
					
					case 1140626447:
					{
						return this.addResource(global::haxe.lang.Runtime.toString(dynargs.__get(0)), global::haxe.lang.Runtime.toInt(dynargs.__get(1)), ((global::evtedor.ResourceChangeReason) (dynargs.__get(2)) ));
					}
					
					
					case 1003983027:
					{
						this.addOneResource(global::haxe.lang.Runtime.toString(dynargs.__get(0)), global::haxe.lang.Runtime.toInt(dynargs.__get(1)), ((global::evtedor.ResourceChangeReason) (dynargs.__get(2)) ));
						break;
					}
					
					
					case 956627332:
					{
						this.addResources(((object) (dynargs.__get(0)) ), ((global::evtedor.ResourceChangeReason) (dynargs.__get(1)) ));
						break;
					}
					
					
					case 1559664946:
					{
						return this.removeResource(global::haxe.lang.Runtime.toString(dynargs.__get(0)), global::haxe.lang.Runtime.toInt(dynargs.__get(1)));
					}
					
					
					case 1618696118:
					{
						this.doRemoveResources(((object) (dynargs.__get(0)) ), ((object) (dynargs.__get(1)) ));
						break;
					}
					
					
					case 2060415745:
					{
						this.removeResources(((object) (dynargs.__get(0)) ), ((global::evtedor.ResourceChangeReason) (dynargs.__get(1)) ));
						break;
					}
					
					
					case 1596323933:
					{
						return this.haveResources(((object) (dynargs.__get(0)) ));
					}
					
					
					case 1086733479:
					{
						this.spendResources(((object) (dynargs.__get(0)) ), ((global::evtedor.ResourceChangeReason) (dynargs.__get(1)) ), ((object) (dynargs.__get(2)) ));
						break;
					}
					
					
					case 241545495:
					{
						return this.getResourceLimit(global::haxe.lang.Runtime.toString(dynargs.__get(0)));
					}
					
					
					case 155339886:
					{
						this.setFlag(global::haxe.lang.Runtime.toString(dynargs.__get(0)), global::haxe.lang.Runtime.toBool(dynargs.__get(1)));
						break;
					}
					
					
					case 544908051:
					{
						return this.getRemainStorageCapacity(global::haxe.lang.Runtime.toString(dynargs.__get(0)));
					}
					
					
					case 759650082:
					{
						return this.getExpToLevel(global::haxe.lang.Runtime.toInt(dynargs.__get(0)));
					}
					
					
					case 1379542286:
					{
						return this.getLevel(global::haxe.lang.Runtime.toInt(dynargs.__get(0)));
					}
					
					
					default:
					{
						return base.__hx_invokeField(field, hash, dynargs);
					}
					
				}
				
				// Reached only by the void-method cases, which therefore return null.
				return default(object);
			}
		}
		
		
		/// <summary>
		/// Adds this class's two field names before the base class adds its own.
		/// </summary>
		public override void __hx_getFields(global::haxe.root.Array baseArr)
		{
			unchecked
			{
				baseArr.push("changeHandler");
				baseArr.push("context");
				{
					base.__hx_getFields(baseArr);
				}
				
			}
		}
		
	}
}

/*
 * Manages a player's chests: buying them (with sale overrides and time-limited availability),
 * keeping inventory counts, opening them to draw rewards, and granting free chests on a schedule
 * or once per unique id. Definitions are read from context.defs and per-player state is read and
 * written through context.storage under "self" paths: chest counts, per-chest urn state, and
 * free-chest records. Opening a chest runs openChest, then receiveChestReward, which calls
 * chooseChestRewardCategory and getRewardFromCategory once per reward. The draw consumes stored
 * urn contents, so results depend on earlier opens. Free chests expect updateFreeChests to keep
 * the regular schedule current before claimFreeChest checks getFreeChestTime, with getRewardDef
 * resolving the schedule step.
 */
using System;
namespace evtedor.modules
{
	/// <summary>
	/// Every chest method reads the single context field, so an instance must have it set before
	/// use.
	/// </summary>
	public class ChestsModule : global::haxe.lang.HxObject
	{
		/// <summary>
		/// Builds an instance with no context; the field stays null until assigned, for example
		/// through __hx_setField.
		/// </summary>
		public ChestsModule(global::haxe.lang.EmptyObject empty)
		{
		}
		
		
		public ChestsModule(global::evtedor.Context context)
		{
			global::evtedor.modules.ChestsModule.__hx_ctor_evtedor_modules_ChestsModule(this, context);
		}
		
		
		/// <summary>
		/// Static constructor body shared with the public constructor; its only effect is storing
		/// the context that all later calls go through.
		/// </summary>
		public static   void __hx_ctor_evtedor_modules_ChestsModule(global::evtedor.modules.ChestsModule __hx_this, global::evtedor.Context context)
		{
			__hx_this.context = context;
		}
		
		
		/// <summary>
		/// Buys one chest at the definition's buyCost; if the sales module reports a current sale
		/// for this chest at this time, the sale's buyCost replaces it completely. A missing chest
		/// definition throws before any cost is read.
		/// </summary>
		public  virtual   void buyChest(string defId, double time)
		{
			object @default = this.context.defs._get(new global::haxe.root.Array<object>(new object[]{"chests", defId}));
			if (@default == null) {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/ChestsModule.hx:16: characters 18-56)");
			}
			object cost = global::haxe.lang.Runtime.getField(@default, "buyCost", 185780403, true);
			object sale = this.context.modules.sales.getCurrentChestSale(defId, time);
			if (sale != null) {
				cost = global::haxe.lang.Runtime.getField(sale, "buyCost", 185780403, true);
			}
			
			this.buyChests(defId, time, cost, 1);
		}
		
		
		/// <summary>
		/// Buys a pack; when a sale is active, both packCost and packAmount come from the sale, so
		/// a sale cannot change just one of them. packAmount is truncated to int by the cast.
		/// </summary>
		public  virtual   void buyChestPack(string defId, double time)
		{
			object @default = this.context.defs._get(new global::haxe.root.Array<object>(new object[]{"chests", defId}));
			if (@default == null) {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/ChestsModule.hx:25: characters 18-56)");
			}
			object cost = global::haxe.lang.Runtime.getField(@default, "packCost", 629580230, true);
			int amount = ((int) (global::haxe.lang.Runtime.getField_f(@default, "packAmount", 396330385, true)) );
			object sale = this.context.modules.sales.getCurrentChestSale(defId, time);
			if (sale != null) {
				cost = global::haxe.lang.Runtime.getField(sale, "packCost", 629580230, true);
				amount = ((int) (global::haxe.lang.Runtime.getField_f(sale, "packAmount", 396330385, true)) );
			}
			
			this.buyChests(defId, time, cost, amount);
		}
		
		
		/// <summary>
		/// Order matters: the activity check runs first, then resources are spent, and only after
		/// that are chests added. If the chest is not active, the method throws before anything is
		/// charged.
		/// </summary>
		public  virtual   void buyChests(string defId, double time, object cost, int amount)
		{
			if ( ! (this.isChestActive(defId, time)) ) {
				throw global::haxe.lang.HaxeException.wrap("Невозможно купить сундук. Он уже не активен");
			}
			
			// The reason passed here tags the spend with this chest id; the third argument is
			// passed as null.
			this.context.modules.player.spendResources(cost, global::evtedor.ResourceChangeReason.ChestBuy(defId), null);
			
			this.addChests(defId, amount, global::evtedor.ChestAddReason.Buy);
		}
		
		
		/// <summary>
		/// A chest without a "limited" field is always active. A limited chest is active in the
		/// half-open window [startTime, startTime + duration). For example, startTime 1000 and
		/// duration 500 make time 1000 and 1499 active, while 999 and 1500 are not.
		/// </summary>
		public  virtual   bool isChestActive(string defId, double time)
		{
			object @default = this.context.defs._get(new global::haxe.root.Array<object>(new object[]{"chests", defId}));
			if (@default == null) {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/ChestsModule.hx:44: characters 18-56)");
			}
			if ( ! (global::haxe.root.Reflect.hasField(@default, "limited")) ) {
				return true;
			}
			
			object limited = null;
			if (global::haxe.root.Reflect.hasField(@default, "limited")) {
				limited = global::haxe.lang.Runtime.getField(@default, "limited", 250870874, true);
			}
			else {
				throw global::haxe.lang.HaxeException.wrap("Field \"limited\" is missing");
			}
			
			double startTime = global::haxe.lang.Runtime.getField_f(limited, "startTime", 99632527, true);
			// Times before startTime return false without reading duration.
			if (time >= startTime) {
				
				object limited1 = null;
				if (global::haxe.root.Reflect.hasField(@default, "limited")) {
					limited1 = global::haxe.lang.Runtime.getField(@default, "limited", 250870874, true);
				}
				else {
					throw global::haxe.lang.HaxeException.wrap("Field \"limited\" is missing");
				}
				
				return time < (startTime + global::haxe.lang.Runtime.getField_f(limited1, "duration", 344854356, true));
			}
			else {
				return false;
			}
		}
		
		
		/// <summary>
		/// Adds count to the stored inventory count at self/chests/&lt;chestId&gt;, treating a
		/// missing entry as 0. For example, a stored 2 plus count 3 is stored as 5. Every call also
		/// queues a ChestAdded client event, carrying the id, count and reason, on storage.changes.
		/// </summary>
		public  virtual   void addChests(string chestId, int count, global::evtedor.ChestAddReason reason)
		{
			object prev = this.context.storage._get(new global::haxe.root.Array<object>(new object[]{"self", "chests", chestId}));
			this.context.storage._set(new global::haxe.root.Array<object>(new object[]{"self", "chests", chestId}), (global::haxe.lang.Runtime.toInt(( (prev != null) ? (prev) : ((object) (0)) )) + count));
			global::haxe.root.Array _this = this.context.storage.changes;
			object o = global::elravan.core.Change.ClientEvent(global::evtedor.ClientEvent.ChestAdded(chestId, count, reason));
			_this.push(o);
		}
		
		
		/// <summary>
		/// Removes one chest from inventory and returns the rewards drawn for it. It throws if the
		/// stored count is missing or below 1. The count key is deleted rather than set to 0, so an
		/// opened-out chest leaves no entry behind.
		/// </summary>
		public  virtual   global::haxe.root.Array<object> openChest(string chestId, ChestOpenReason reason)
		{
			object prev = this.context.storage._get(new global::haxe.root.Array<object>(new object[]{"self", "chests", chestId}));
			int countInInventory = global::haxe.lang.Runtime.toInt(( (prev != null) ? (prev) : ((object) (0)) ));
			if (countInInventory < 1) {
				throw global::haxe.lang.HaxeException.wrap(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat("Нет сундука ", chestId), " в инвентаре"));
			}
			
			int countAfterOpen = countInInventory - 1;
			// With count 1, countAfterOpen is 0 and the key is deleted; with count 4, the stored
			// value becomes 3.
			if (countAfterOpen > 0) {
				this.context.storage._set(new global::haxe.root.Array<object>(new object[]{"self", "chests", chestId}), countAfterOpen);
			}
			else {
				this.context.storage._delete(new global::haxe.root.Array<object>(new object[]{"self", "chests", chestId}));
			}
			
			// Inventory is updated before rewards are drawn, so an exception thrown while drawing
			// happens after the decrement. The OpenChest command event is pushed only after
			// rewards succeed.
			global::haxe.root.Array<object> result = this.receiveChestReward(chestId);
			global::haxe.root.Array _this = this.context.commandEvents.events;
			object o = global::evtedor.Event.OpenChest(chestId);
			_this.push(o);
			return result;
		}
		
		
		/// <summary>
		/// Draws rewardCount rewards, defaulting to 1 when the field is absent, and throws when the
		/// value is below 1. Each iteration makes its own urn draw and grant, so a chest with
		/// rewardCount 3 consumes three urn entries and makes three grants, in order.
		/// </summary>
		public  virtual   global::haxe.root.Array<object> receiveChestReward(string chestId)
		{
			object chestDef = this.context.defs._get(new global::haxe.root.Array<object>(new object[]{"chests", chestId}));
			if (chestDef == null) {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/ChestsModule.hx:72: characters 23-63)");
			}
			
			int count = ( global::haxe.root.Reflect.hasField(chestDef, "rewardCount") ? (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(chestDef, "rewardCount", 1485948640, true))) : (1) );
			if (count < 1) {
				throw global::haxe.lang.HaxeException.wrap(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat("Кол-во наград в сундуке ", chestId), " < 1"));
			}
			
			global::haxe.root.Array<object> result = new global::haxe.root.Array<object>(new object[]{});
			{
				int i = 0;
				while (( i < count )) {
					i = ( i + 1 );
					result.push(this.getRewardFromCategory(this.chooseChestRewardCategory(chestId)));
				}
			}
			
			return result;
		}
		
		
		/// <summary>
		/// Grants the reward described by a category entry and returns a small record describing
		/// what was given. The reward object's first field name selects the type: "hero",
		/// "heroBoostConsumable" or "heroPart". Any other type throws.
		/// </summary>
		public  virtual   object getRewardFromCategory(object rewardCategory)
		{
			object result = default(object);
			string rewardType = global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(global::haxe.lang.Runtime.getField(rewardCategory, "reward", 186260335, true)).__get(0));
			if (string.Equals(rewardType, "hero")) {
				object h = global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(rewardCategory, "reward", 186260335, true), "hero", 1158363130, true);
				string heroId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(h, "heroId", 138734197, true));
				object boost = ( global::haxe.root.Reflect.hasField(h, "boost") ? (global::haxe.lang.Runtime.getField(h, "boost", 922232611, true)) : (null) );
				// addHero is called with the default duplicate mode. Its result index decides the
				// returned shape: index 0 returns the hero id, and index 1 returns a converted
				// parts result.
				global::evtedor.modules.heroModule.AddHeroResult addHeroResult = this.context.modules.heroes.addHero(heroId, boost, default(global::evtedor.modules.heroModule.AddHeroDuplicateMode));
				switch (addHeroResult.index) {
					case 0:
					{
						result = new global::haxe.lang.DynamicObject(new int[]{1158363130}, new object[]{heroId}, new int[]{}, new double[]{});
						break;
					}
					
					
					// Index 1 carries a parts result in its first parameter. It is converted with
					// true as the second argument and stored under the same hashed key that is
					// read for "heroPart", so callers see it as a parts reward.
					case 1:
					{
						object convertedResult = this.context.modules.heroes.convertAddHeroPartsResult(heroId, true, addHeroResult.@params[0]);
						result = new global::haxe.lang.DynamicObject(new int[]{1472908557}, new object[]{convertedResult}, new int[]{}, new double[]{});
						break;
					}
					
					
				}
				
			}
			else {
				// A boost consumable reward names a hero id directly and always adds exactly one
				// consumable for that hero.
				if (string.Equals(rewardType, "heroBoostConsumable")) {
					string heroId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(rewardCategory, "reward", 186260335, true), "heroBoostConsumable", 1380487884, true));
					this.context.modules.heroes.addHeroBoostConsumables(heroId, 1);
					result = new global::haxe.lang.DynamicObject(new int[]{1380487884}, new object[]{heroId}, new int[]{}, new double[]{});
				}
				else {
					// Part count is min + (int)(random() * (max - min + 1)). For example, with min
					// 3, max 5 and random() returning 0.7, this gives 3 + (int)(2.1) = 5. The
					// random module is reached through the heroes module's context.
					if (string.Equals(rewardType, "heroPart")) {
						object h = global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(rewardCategory, "reward", 186260335, true), "heroPart", 1472908557, true);
						global::evtedor.modules.HeroesModule heroes = this.context.modules.heroes;
						int a = ((int) (global::haxe.lang.Runtime.getField_f(h, "min", 5443986, true)) );
						int b = ((int) (global::haxe.lang.Runtime.getField_f(h, "max", 5442212, true)) );
						object partsResult = heroes.addHeroParts(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(h, "heroId", 138734197, true)), ( a + ((int) (( heroes.context.modules.random.random() * ( ( b - a ) + 1 ) )) ) ));
						// Converted with false as the second argument, unlike the duplicate-hero
						// path above, which passes true.
						object convertedResult = this.context.modules.heroes.convertAddHeroPartsResult(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(h, "heroId", 138734197, true)), false, partsResult);
						result = new global::haxe.lang.DynamicObject(new int[]{1472908557}, new object[]{convertedResult}, new int[]{}, new double[]{});
					}
					else {
						throw global::haxe.lang.HaxeException.wrap("invalid choice");
					}
					
				}
				
			}
			
			return result;
		}
		
		
		/// <summary>
		/// Picks one reward category entry using stored urn state at
		/// self/chestUrns/&lt;chestId&gt;, which holds contents (category to remaining count) and
		/// urnIndex. A category is drawn from contents by weightedRandom, its remaining count is
		/// reduced, and then one entry of that category's list is chosen by a second
		/// weightedRandom.
		/// </summary>
		public  virtual   object chooseChestRewardCategory(string chestId)
		{
			ChestsModule self = this;
			object chestDef = this.context.defs._get(new global::haxe.root.Array<object>(new object[]{"chests", chestId}));
			if (chestDef == null) {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/ChestsModule.hx:119: characters 23-63)");
			}
			
			int urnIndex = 0;
			object contents = default(object);
			object prev = this.context.storage._get(new global::haxe.root.Array<object>(new object[]{"self", "chestUrns", chestId}));
			object urns = ( (prev != null) ? (prev) : (default(object)) );
			// First draw for this chest: state is created from rewardUrns[0] with urnIndex 0 and
			// saved before use.
			if (urns == null) {
				object firstContents = global::elravan.core.CopyObject.copyObjectDynamic(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(chestDef, "rewardUrns", 331612913, true)) ).__get(0));
				urns = new global::haxe.lang.DynamicObject(new int[]{790889754}, new object[]{firstContents}, new int[]{1965082081}, new double[]{0.0});
				this.context.storage._set(new global::haxe.root.Array<object>(new object[]{"self", "chestUrns", chestId}), urns);
			}
			
			urnIndex = ((int) (global::haxe.lang.Runtime.getField_f(urns, "urnIndex", 1965082081, true)) );
			contents = global::haxe.lang.Runtime.getField(urns, "contents", 790889754, true);
			// An empty urn is refilled before drawing, never after. The index advances until it
			// reaches the last urn, and then the last urn is refilled repeatedly. For example,
			// with two urns, emptying urn 0 moves to urn 1, and later emptying urn 1 refills urn 1
			// again.
			if (global::haxe.root.Reflect.fields(contents).length == 0) {
				if (urnIndex < ( ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(chestDef, "rewardUrns", 331612913, true)) ).length - 1 )) {
					urnIndex++;
					this.context.storage._set(new global::haxe.root.Array<object>(new object[]{"self", "chestUrns", chestId, "urnIndex"}), urnIndex);
				}
				
				contents = global::elravan.core.CopyObject.copyObjectDynamic(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(chestDef, "rewardUrns", 331612913, true)) ).__get(urnIndex));
				this.context.storage._set(new global::haxe.root.Array<object>(new object[]{"self", "chestUrns", chestId, "contents"}), contents);
			}
			
			// Category names come from orderedKeys of the current contents, weighted through a
			// function object built over those same contents.
			string selectedCategory = global::haxe.lang.Runtime.toString(this.context.modules.random.weightedRandom(global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(contents), new global::evtedor.modules.ChestsModule_chooseChestRewardCategory_142__Fun(contents)));
			int urnCount = ((int) (global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.@field(contents, selectedCategory))) );
			// A count above 1 is decremented in storage; a count of 1 deletes the category key, so
			// contents becomes empty once every category is used up, which triggers the refill on
			// the next call.
			if (urnCount > 1) {
				this.context.storage._set(new global::haxe.root.Array<object>(new object[]{"self", "chestUrns", chestId, "contents", selectedCategory}), ( urnCount - 1 ));
			}
			else {
				this.context.storage._delete(new global::haxe.root.Array<object>(new object[]{"self", "chestUrns", chestId, "contents", selectedCategory}));
			}
			
			global::haxe.root.Array<object> categories = ((global::haxe.root.Array<object>) (global::haxe.root.Reflect.@field(global::haxe.lang.Runtime.getField(chestDef, "rewardCategories", 2097871659, true), selectedCategory)) );
			// Non-tutorial chests drop entries the player cannot receive, while tutorial chests
			// skip this filter entirely. Hero and heroPart entries need an existing hero
			// definition and, if it has a "restriction", areRestrictionsMet must pass. Boost
			// consumables always pass, and an unknown reward type throws.
			if (( ! (global::haxe.root.Reflect.hasField(chestDef, "tutorial")) || ! (global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(chestDef, "tutorial", 45453214, true))) )) {
				global::haxe.root.Array<object> filteredCategories = new global::haxe.root.Array<object>(new object[]{});
				{
					int i = 0;
					while (( i < categories.length )) {
						object category = categories.__get(i);
						i = ( i + 1 );
						bool result = false;
						string rewardType = global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(global::haxe.lang.Runtime.getField(category, "reward", 186260335, true)).__get(0));
						if (string.Equals(rewardType, "hero")) {
							string heroId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(category, "reward", 186260335, true), "hero", 1158363130, true), "heroId", 138734197, true));
							result = true;
							object heroDef = self.context.defs._get(new global::haxe.root.Array<object>(new object[]{"heroes", heroId}));
							if (heroDef == null) {
								throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/ChestsModule.hx:162: characters 16-55)");
							}
							
							if (global::haxe.root.Reflect.hasField(heroDef, "restriction")) {
								object heroDef1 = self.context.defs._get(new global::haxe.root.Array<object>(new object[]{"heroes", heroId}));
								if (heroDef1 == null) {
									throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/ChestsModule.hx:162: characters 16-55)");
								}
								
								result = self.context.modules.restrictions.areRestrictionsMet(global::haxe.lang.Runtime.getField(heroDef, "restriction", 996864012, true));
							}
							
						}
						else {
							if (string.Equals(rewardType, "heroBoostConsumable")) {
								result = true;
							}
							else {
								if (string.Equals(rewardType, "heroPart")) {
									string heroId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(category, "reward", 186260335, true), "heroPart", 1472908557, true), "heroId", 138734197, true));
									result = true;
									object heroDef2 = self.context.defs._get(new global::haxe.root.Array<object>(new object[]{"heroes", heroId}));
									if (heroDef2 == null) {
										throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/ChestsModule.hx:162: characters 16-55)");
									}
									
									if (global::haxe.root.Reflect.hasField(heroDef2, "restriction")) {
										object heroDef3 = self.context.defs._get(new global::haxe.root.Array<object>(new object[]{"heroes", heroId}));
										if (heroDef3 == null) {
											throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/ChestsModule.hx:162: characters 16-55)");
										}
										
										result = self.context.modules.restrictions.areRestrictionsMet(global::haxe.lang.Runtime.getField(heroDef2, "restriction", 996864012, true));
									}
									
								}
								else {
									throw global::haxe.lang.HaxeException.wrap("invalid choice");
								}
								
							}
							
						}
						
						if (result) {
							filteredCategories.push(category);
						}
						
					}
					
				}
				
				categories = filteredCategories;
			}
			
			// The final pick reuses one lazily created weight-function instance kept in a static
			// field, creating it only on the first call.
			RandomModule random = this.context.modules.random;
			return random.weightedRandom(categories, ( ( global::evtedor.modules.ChestsModule_chooseChestRewardCategory_180__Fun.__hx_current != null ) ? ( global::evtedor.modules.ChestsModule_chooseChestRewardCategory_180__Fun.__hx_current ) : ( global::evtedor.modules.ChestsModule_chooseChestRewardCategory_180__Fun.__hx_current = (new global::evtedor.modules.ChestsModule_chooseChestRewardCategory_180__Fun()) ) ));
		}
		
		
		/// <summary>
		/// Lists every reward object in the current urn's definition, taken from rewardUrns at the
		/// stored urnIndex, or 0 when there is no urn state yet. It reads neither remaining
		/// contents nor restrictions, so it shows the whole urn definition rather than what is
		/// still drawable. Order follows orderedKeys, then each category's list order.
		/// </summary>
		public  virtual   global::haxe.root.Array<object> getAllChestRewards(string chestId)
		{
			global::haxe.root.Array<object> result = new global::haxe.root.Array<object>();
			int urnIndex = 0;
			object prev = this.context.storage._get(new global::haxe.root.Array<object>(new object[]{"self", "chestUrns", chestId}));
			object urns = ( (prev != null) ? (prev) : (default(object)) );
			if (urns != null) {
				urnIndex = ((int) (global::haxe.lang.Runtime.getField_f(urns, "urnIndex", 1965082081, true)) );
			}
			
			object chestDef = this.context.defs._get(new global::haxe.root.Array<object>(new object[]{"chests", chestId}));
			if (chestDef == null) {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/ChestsModule.hx:194: characters 23-63)");
			}
			
			{
				int keyIndex = 0;
				global::haxe.root.Array<object> keys = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(chestDef, "rewardUrns", 331612913, true)) ).__get(urnIndex));
				while (( keyIndex < keys.length )) {
					string category = global::haxe.lang.Runtime.toString(keys.__get(keyIndex));
					keyIndex = ( keyIndex + 1 );
					{
						int i = 0;
						global::haxe.root.Array<object> categories = ((global::haxe.root.Array<object>) (global::haxe.root.Reflect.@field(global::haxe.lang.Runtime.getField(chestDef, "rewardCategories", 2097871659, true), category)) );
						while (( i < categories.length )) {
							object category1 = categories.__get(i);
							i = ( i + 1 );
							result.push(global::haxe.lang.Runtime.getField(category1, "reward", 186260335, true));
						}
						
					}
					
				}
				
			}
			
			return result;
		}
		
		
		/// <summary>
		/// Grants the current regular free chest once its stored time has arrived, then schedules
		/// the next one. Missing stored time reads as 0, so the first claim is never blocked by
		/// time. The reward index defaults to 0, and the next index is the current reward's "next"
		/// field or index + 1.
		/// </summary>
		public  virtual   void claimFreeChest(double time)
		{
			double time1 = this.getFreeChestTime();
			if (time < time1) {
				// The message includes the remaining wait, computed as stored time minus now.
				throw global::haxe.lang.HaxeException.wrap(global::haxe.lang.Runtime.concat("Время бесплатного сундука не настало! Будет доступно через ", global::haxe.lang.Runtime.toString(( time1 - time ))));
			}
			
			object prevRewardIdx = this.context.storage._get(new global::haxe.root.Array<object>(new object[]{"self", "freeChest", "regular", "idx"}));
			int curRewardIdx = global::haxe.lang.Runtime.toInt(( (prevRewardIdx != null) ? (prevRewardIdx) : ((object) (0)) ));
			object curReward = this.getRewardDef(curRewardIdx);
			int nextRewardIdx = ( global::haxe.root.Reflect.hasField(curReward, "next") ? (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(curReward, "next", 1224901875, true))) : (( curRewardIdx + 1 )) );
			object nextReward = this.getRewardDef(nextRewardIdx);
			int claimCount = 0;
			double newTime = 0.0;
			string nextTimeoutType = global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(global::haxe.lang.Runtime.getField(nextReward, "timeoutType", 1995546107, true)).__get(0));
			// When the next reward is "daily", it opens at the start of the next local day: (time
			// + tz) minus (time + tz) mod 86400000, minus tz, plus one day. For example, with tz 0
			// and time 90,000,000, this is 86,400,000 + 86,400,000 = 172,800,000.
			if (string.Equals(nextTimeoutType, "daily")) {
				int tzOffset = 0;
				// The offset is read from storage at self/tzOffset through the time-zone module's
				// context, defaulting to 0. The same lookup is repeated for each day computation
				// below.
				object prev = this.context.modules.timeZone.context.storage._get(new global::haxe.root.Array<object>(new object[]{"self", "tzOffset"}));
				if (prev != null) {
					tzOffset = ((int) (global::haxe.lang.Runtime.toInt(prev)) );
				}
				else {
					tzOffset = ((int) (0) );
				}
				
				newTime = ( global::System.Math.Floor(( ( ( time + tzOffset ) - ( ( time + tzOffset ) % 86400000.0 ) ) - tzOffset + 0.5 )) + 24.0 * 60.0 * 60.0 * 1000 );
			}
			else {
				// When the next reward is a "timeout" reward, it opens a fixed timeout after the
				// claim.
				if (string.Equals(nextTimeoutType, "timeout")) {
					newTime = ( time + global::haxe.lang.Runtime.toDouble(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(nextReward, "timeoutType", 1995546107, true), "timeout", 1492589217, true)) );
				}
				else {
					throw global::haxe.lang.HaxeException.wrap("invalid choice");
				}
				
			}
			
			// A "daily" current reward can be claimed several times per day, up to its count. The
			// repeat is allowed only if prevCount + 1 < count and the stored time falls on the
			// same local day as now. For example, with count 3, prevCount 0 and 1 allow a repeat,
			// while prevCount 2 moves on.
			string curTimeoutType = global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(global::haxe.lang.Runtime.getField(curReward, "timeoutType", 1995546107, true)).__get(0));
			if (string.Equals(curTimeoutType, "daily")) {
				object dailyDef = global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(curReward, "timeoutType", 1995546107, true), "daily", 1417658329, true);
				object prev = this.context.storage._get(new global::haxe.root.Array<object>(new object[]{"self", "freeChest", "regular", "claimCount"}));
				int prevCount = global::haxe.lang.Runtime.toInt(( (prev != null) ? (prev) : ((object) (0)) ));
				int tzOffset = 0;
				object prev1 = this.context.modules.timeZone.context.storage._get(new global::haxe.root.Array<object>(new object[]{"self", "tzOffset"}));
				if (prev1 != null) {
					tzOffset = ((int) (global::haxe.lang.Runtime.toInt(prev1)) );
				}
				else {
					tzOffset = ((int) (0) );
				}
				
				// The +0.5 before Math.Floor rounds the day-start value to a whole number. With tz
				// 3,600,000 and time 90,000,000, the result is 93,600,000 - 7,200,000 - 3,600,000
				// = 82,800,000.
				double prevDay = global::System.Math.Floor(( ( ( time1 + tzOffset ) - ( ( time1 + tzOffset ) % 86400000.0 ) ) - tzOffset + 0.5 ));
				int tzOffset1 = 0;
				object prev2 = this.context.modules.timeZone.context.storage._get(new global::haxe.root.Array<object>(new object[]{"self", "tzOffset"}));
				if (prev2 != null) {
					tzOffset1 = ((int) (global::haxe.lang.Runtime.toInt(prev2)) );
				}
				else {
					tzOffset1 = ((int) (0) );
				}
				
				double currentDay = global::System.Math.Floor(( ( ( time + tzOffset1 ) - ( ( time + tzOffset1 ) % 86400000.0 ) ) - tzOffset1 + 0.5 ));
				if (( (int) (global::haxe.lang.Runtime.compare(( prevCount + 1 ), ((int) (global::haxe.lang.Runtime.getField_f(dailyDef, "count", 1248019663, true)) ))) < 0 ) && ( prevDay == currentDay )) {
					double nextTime = time + global::haxe.lang.Runtime.getField_f(dailyDef, "timeout", 1492589217, true);
					int tzOffset2 = 0;
					object prev3 = this.context.modules.timeZone.context.storage._get(new global::haxe.root.Array<object>(new object[]{"self", "tzOffset"}));
					if (prev3 != null) {
						tzOffset2 = ((int) (global::haxe.lang.Runtime.toInt(prev3)) );
					}
					else {
						tzOffset2 = ((int) (0) );
					}
					
					double nextDay = global::System.Math.Floor(( ( ( nextTime + tzOffset2 ) - ( ( nextTime + tzOffset2 ) % 86400000.0 ) ) - tzOffset2 + 0.5 ));
					// If waiting the daily timeout would cross into the next local day, the repeat
					// is abandoned. The schedule opens the next reward at that day's start, and
					// claimCount is reset to 0.
					if (nextDay > currentDay) {
						newTime = nextDay;
						claimCount = 0;
					}
					else {
						// Otherwise, the same reward index is kept, the claim count grows by one,
						// and the same reward opens again after the daily timeout.
						newTime = nextTime;
						nextRewardIdx = curRewardIdx;
						claimCount = ( prevCount + 1 );
					}
					
				}
				
			}
			
			// The whole regular record is replaced with the next index, the claim count (0 unless
			// a same-day repeat was scheduled) and the new time. The chest from the reward that
			// was just claimed is then added through the context's chests module.
			this.context.storage._set(new global::haxe.root.Array<object>(new object[]{"self", "freeChest", "regular"}), new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{5243965, 126264243, 1291635725}, new double[]{((double) (nextRewardIdx) ), ((double) (claimCount) ), newTime}));
			this.context.modules.chests.addChests(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(curReward, "chest", 1169598145, true)), 1, global::evtedor.ChestAddReason.FreeChest);
		}
		
		
		/// <summary>
		/// Keeps the regular schedule in step with the calendar. With no record yet, it creates one
		/// at index 0 with time set to now, so the first chest is claimable immediately. Otherwise,
		/// only a "daily" current reward is considered: if today is later than the local day of the
		/// stored time, the schedule skips ahead to the next reward.
		/// </summary>
		public  virtual   void updateFreeChests(double time)
		{
			object regularDef = this.context.storage._get(new global::haxe.root.Array<object>(new object[]{"self", "freeChest", "regular"}));
			if (regularDef == null) {
				this.context.storage._set(new global::haxe.root.Array<object>(new object[]{"self", "freeChest", "regular"}), new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{5243965, 126264243, 1291635725}, new double[]{0.0, 0.0, time}));
				return;
			}
			
			double curTime = this.getFreeChestTime();
			object prevRewardIdx = this.context.storage._get(new global::haxe.root.Array<object>(new object[]{"self", "freeChest", "regular", "idx"}));
			int curRewardIdx = global::haxe.lang.Runtime.toInt(( (prevRewardIdx != null) ? (prevRewardIdx) : ((object) (0)) ));
			object curReward = this.getRewardDef(curRewardIdx);
			string curTimeoutType = global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(global::haxe.lang.Runtime.getField(curReward, "timeoutType", 1995546107, true)).__get(0));
			if (string.Equals(curTimeoutType, "daily")) {
				int tzOffset = 0;
				object prev = this.context.modules.timeZone.context.storage._get(new global::haxe.root.Array<object>(new object[]{"self", "tzOffset"}));
				if (prev != null) {
					tzOffset = ((int) (global::haxe.lang.Runtime.toInt(prev)) );
				}
				else {
					tzOffset = ((int) (0) );
				}
				
				double curDay = global::System.Math.Floor(( ( ( curTime + tzOffset ) - ( ( curTime + tzOffset ) % 86400000.0 ) ) - tzOffset + 0.5 ));
				int tzOffset1 = 0;
				object prev1 = this.context.modules.timeZone.context.storage._get(new global::haxe.root.Array<object>(new object[]{"self", "tzOffset"}));
				if (prev1 != null) {
					tzOffset1 = ((int) (global::haxe.lang.Runtime.toInt(prev1)) );
				}
				else {
					tzOffset1 = ((int) (0) );
				}
				
				double dayNow = global::System.Math.Floor(( ( ( time + tzOffset1 ) - ( ( time + tzOffset1 ) % 86400000.0 ) ) - tzOffset1 + 0.5 ));
				// Advancing resets claimCount to 0, and by default the next reward opens at
				// today's start, so it is already claimable.
				if (dayNow > curDay) {
					int nextRewardIdx = ( global::haxe.root.Reflect.hasField(curReward, "next") ? (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(curReward, "next", 1224901875, true))) : (( curRewardIdx + 1 )) );
					object nextRewardDef = this.getRewardDef(nextRewardIdx);
					double newTime = dayNow;
					string nextTimeoutType = global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(global::haxe.lang.Runtime.getField(nextRewardDef, "timeoutType", 1995546107, true)).__get(0));
					// A "timeout" next reward instead opens at the start of the day after the
					// stored time's day, plus its timeout. For example, with tz 0, stored time
					// 90,000,000 and timeout 3,600,000, it opens at 176,400,000.
					if (string.Equals(nextTimeoutType, "timeout")) {
						object timeout = global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(nextRewardDef, "timeoutType", 1995546107, true), "timeout", 1492589217, true);
						int tzOffset2 = 0;
						object prev2 = this.context.modules.timeZone.context.storage._get(new global::haxe.root.Array<object>(new object[]{"self", "tzOffset"}));
						if (prev2 != null) {
							tzOffset2 = ((int) (global::haxe.lang.Runtime.toInt(prev2)) );
						}
						else {
							tzOffset2 = ((int) (0) );
						}
						
						newTime = ( ( global::System.Math.Floor(( ( ( curTime + tzOffset2 ) - ( ( curTime + tzOffset2 ) % 86400000.0 ) ) - tzOffset2 + 0.5 )) + 24.0 * 60.0 * 60.0 * 1000 ) + global::haxe.lang.Runtime.toDouble(timeout) );
					}
					
					this.context.storage._set(new global::haxe.root.Array<object>(new object[]{"self", "freeChest", "regular"}), new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{5243965, 126264243, 1291635725}, new double[]{((double) (nextRewardIdx) ), 0.0, newTime}));
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Grants a one-time chest from freeChestSettings.unique, keyed by the id's string form.
		/// Three things are required: a definition for the id, a stored self/dailySession at least
		/// the definition's dailySession, and an id not already in the claimed list. Each failed
		/// check throws before anything changes.
		/// </summary>
		public  virtual   void claimUniqueFreeChest(int id)
		{
			object config = this.context.defs._get(new global::haxe.root.Array<object>(new object[]{"freeChestSettings", "unique"}));
			if ( ! (global::haxe.root.Reflect.hasField(config, global::haxe.root.Std.@string(((object) (id) )))) ) {
				throw global::haxe.lang.HaxeException.wrap(global::haxe.lang.Runtime.concat("Нельзя забрать уникальный ежедневный сундук. Нет дефа для id = ", global::haxe.lang.Runtime.toString(((object) (id) ))));
			}
			
			object dailySessionStorage = this.context.storage._get(new global::haxe.root.Array<object>(new object[]{"self", "dailySession"}));
			int dailySession = 0;
			if (dailySessionStorage != null) {
				dailySession = global::haxe.lang.Runtime.toInt(dailySessionStorage);
			}
			else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/ChestsModule.hx:279: characters 34-79)");
			}
			
			if (( (int) (global::haxe.lang.Runtime.compare(((object) (dailySession) ), ((int) (global::haxe.lang.Runtime.getField_f(global::haxe.root.Reflect.@field(config, global::haxe.root.Std.@string(((object) (id) ))), "dailySession", 1228020861, true)) ))) < 0 )) {
				throw global::haxe.lang.HaxeException.wrap(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat("Нельзя забрать уникальный ежедневный сундук. Слишком рано (", global::haxe.lang.Runtime.toString(((object) (dailySession) ))), " < "), global::haxe.lang.Runtime.toString(((object) (((int) (global::haxe.lang.Runtime.getField_f(global::haxe.root.Reflect.@field(config, global::haxe.root.Std.@string(((object) (id) ))), "dailySession", 1228020861, true)) )) ))), ")"));
			}
			
			global::haxe.root.Array<object> alreadyClaimed = new global::haxe.root.Array<object>(new object[]{});
			// When no unique record exists, the claimed list starts empty. When the record exists,
			// its claimed list must be present, and the result of copyObjectDynamic over it
			// becomes the list that is appended to.
			if (this.context.storage._get(new global::haxe.root.Array<object>(new object[]{"self", "freeChest", "unique"})) != null) {
				global::haxe.root.Array<object> claimed = ((global::haxe.root.Array<object>) (this.context.storage._get(new global::haxe.root.Array<object>(new object[]{"self", "freeChest", "unique", "claimed"}))) );
				if (claimed == null) {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/ChestsModule.hx:284: characters 33-90)");
				}
				
				alreadyClaimed = ((global::haxe.root.Array<object>) (global::elravan.core.CopyObject.copyObjectDynamic(claimed)) );
				if (alreadyClaimed.indexOf(((object) (id) ), default(object)) != -1) {
					throw global::haxe.lang.HaxeException.wrap(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat("Нельзя забрать уникальный ежедневный сундук. Сундук с id = ", global::haxe.lang.Runtime.toString(((object) (id) ))), " уже забран"));
				}
				
			}
			
			// The chest is added before the record is written. The written record holds only the
			// claimed list, with this id appended.
			object freeChest = global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.@field(config, global::haxe.root.Std.@string(((object) (id) ))), "chest", 1169598145, true);
			alreadyClaimed.push(((object) (id) ));
			this.context.modules.chests.addChests(global::haxe.lang.Runtime.toString(freeChest), 1, global::evtedor.ChestAddReason.FreeChest);
			this.context.storage._set(new global::haxe.root.Array<object>(new object[]{"self", "freeChest", "unique"}), new global::haxe.lang.DynamicObject(new int[]{1659936475}, new object[]{alreadyClaimed}, new int[]{}, new double[]{}));
		}
		
		
		/// <summary>
		/// Returns the stored regular free-chest time, or 0 when none is stored, which makes a
		/// missing record always count as already available in claimFreeChest.
		/// </summary>
		public  virtual   double getFreeChestTime()
		{
			object time = this.context.storage._get(new global::haxe.root.Array<object>(new object[]{"self", "freeChest", "regular", "time"}));
			if (time != null) {
				return global::haxe.lang.Runtime.toDouble(time);
			}
			else {
				return 0.0;
			}
		}
		
		
		/// <summary>
		/// Resolves a schedule step from freeChestSettings.regular, whose keys are index strings.
		/// An exact key is returned directly; otherwise the scan goes downward to the nearest lower
		/// defined key. For example, with keys "0", "1" and "5", index 3 returns entry "1". It
		/// throws when nothing at or below the index exists, including any negative index.
		/// </summary>
		public  virtual   object getRewardDef(int rewardIdx)
		{
			object hFreeChestSettings = this.context.defs._get(new global::haxe.root.Array<object>(new object[]{"freeChestSettings"}));
			if (global::haxe.root.Reflect.hasField(global::haxe.lang.Runtime.getField(hFreeChestSettings, "regular", 42488412, true), global::haxe.root.Std.@string(((object) (rewardIdx) )))) {
				return global::haxe.root.Reflect.@field(global::haxe.lang.Runtime.getField(hFreeChestSettings, "regular", 42488412, true), global::haxe.root.Std.@string(((object) (rewardIdx) )));
			}
			
			for (int i = rewardIdx; i >= 0; i--) {
				if (global::haxe.root.Reflect.hasField(global::haxe.lang.Runtime.getField(hFreeChestSettings, "regular", 42488412, true), global::haxe.root.Std.@string(((object) (i) )))) {
					return global::haxe.root.Reflect.@field(global::haxe.lang.Runtime.getField(hFreeChestSettings, "regular", 42488412, true), global::haxe.root.Std.@string(((object) (i) )));
				}
				
			}
			
			throw global::haxe.lang.HaxeException.wrap("Неверные настройки ежедневных сундуков, нет 0-го элемента");
		}
		
		
		/// <summary>
		/// Returns the chest id of the current regular reward, with the index defaulting to 0,
		/// without checking whether it is claimable yet.
		/// </summary>
		public  virtual   string getFreeChestId()
		{
			object prevRewardIdx = this.context.storage._get(new global::haxe.root.Array<object>(new object[]{"self", "freeChest", "regular", "idx"}));
			return global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(this.getRewardDef(global::haxe.lang.Runtime.toInt(( (prevRewardIdx != null) ? (prevRewardIdx) : ((object) (0)) ))), "chest", 1169598145, true));
		}
		
		
		/// <summary>
		/// Overwrites only the stored regular time, leaving index and claim count as they were.
		/// Passing the current time makes the next claimFreeChest pass its time check.
		/// </summary>
		public  virtual   void test_getFreeChestRightNow(double time)
		{
			this.context.storage._set(new global::haxe.root.Array<object>(new object[]{"self", "freeChest", "regular", "time"}), time);
		}
		
		
		/// <summary>
		/// The only field handled here is the one __hx_getField also maps to context; any other
		/// hash goes to the base class.
		/// </summary>
		public override   object __hx_setField(string field, int hash, object value, bool handleProperties)
		{
			if (hash == 427267567) {
				this.context = ((global::evtedor.Context) (value) );
				return value;
			}
			
			return base.__hx_setField(field, hash, value, handleProperties);
		}
		
		
		/// <summary>
		/// Method hashes return a Closure bound to this instance for dynamic calls, the context
		/// hash returns the field value, and unknown hashes defer to the base class.
		/// </summary>
		public override   object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties)
		{
			switch (hash) {
				case 548517275:
				{
					return new global::haxe.lang.Closure(this, "buyChest", 548517275);
				}
				
				
				case 1215767060:
				{
					return new global::haxe.lang.Closure(this, "buyChestPack", 1215767060);
				}
				
				
				case 2060268152:
				{
					return new global::haxe.lang.Closure(this, "buyChests", 2060268152);
				}
				
				
				case 182760349:
				{
					return new global::haxe.lang.Closure(this, "isChestActive", 182760349);
				}
				
				
				case 1916762003:
				{
					return new global::haxe.lang.Closure(this, "addChests", 1916762003);
				}
				
				
				case 953947799:
				{
					return new global::haxe.lang.Closure(this, "openChest", 953947799);
				}
				
				
				case 1958103021:
				{
					return new global::haxe.lang.Closure(this, "receiveChestReward", 1958103021);
				}
				
				
				case 1249696461:
				{
					return new global::haxe.lang.Closure(this, "getRewardFromCategory", 1249696461);
				}
				
				
				case 626873239:
				{
					return new global::haxe.lang.Closure(this, "chooseChestRewardCategory", 626873239);
				}
				
				
				case 1201980462:
				{
					return new global::haxe.lang.Closure(this, "getAllChestRewards", 1201980462);
				}
				
				
				case 605334361:
				{
					return new global::haxe.lang.Closure(this, "claimFreeChest", 605334361);
				}
				
				
				case 1051126727:
				{
					return new global::haxe.lang.Closure(this, "updateFreeChests", 1051126727);
				}
				
				
				case 62017800:
				{
					return new global::haxe.lang.Closure(this, "claimUniqueFreeChest", 62017800);
				}
				
				
				case 137595564:
				{
					return new global::haxe.lang.Closure(this, "getFreeChestTime", 137595564);
				}
				
				
				case 315752992:
				{
					return new global::haxe.lang.Closure(this, "getRewardDef", 315752992);
				}
				
				
				case 916186298:
				{
					return new global::haxe.lang.Closure(this, "getFreeChestId", 916186298);
				}
				
				
				case 628057350:
				{
					return new global::haxe.lang.Closure(this, "test_getFreeChestRightNow", 628057350);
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
		/// Converts each dynamic argument by position to the parameter's type and calls the
		/// matching method. Value-returning methods return directly, while void methods fall
		/// through to return null at the end.
		/// </summary>
		public override   object __hx_invokeField(string field, int hash, global::haxe.root.Array dynargs)
		{
			switch (hash) {
				case 548517275:
				{
					this.buyChest(global::haxe.lang.Runtime.toString(dynargs.__get(0)), global::haxe.lang.Runtime.toDouble(dynargs.__get(1)));
					break;
				}
				
				
				case 1215767060:
				{
					this.buyChestPack(global::haxe.lang.Runtime.toString(dynargs.__get(0)), global::haxe.lang.Runtime.toDouble(dynargs.__get(1)));
					break;
				}
				
				
				case 2060268152:
				{
					this.buyChests(global::haxe.lang.Runtime.toString(dynargs.__get(0)), global::haxe.lang.Runtime.toDouble(dynargs.__get(1)), dynargs.__get(2), global::haxe.lang.Runtime.toInt(dynargs.__get(3)));
					break;
				}
				
				
				case 182760349:
				{
					return this.isChestActive(global::haxe.lang.Runtime.toString(dynargs.__get(0)), global::haxe.lang.Runtime.toDouble(dynargs.__get(1)));
				}
				
				
				case 1916762003:
				{
					this.addChests(global::haxe.lang.Runtime.toString(dynargs.__get(0)), global::haxe.lang.Runtime.toInt(dynargs.__get(1)), ((global::evtedor.ChestAddReason) (dynargs.__get(2)) ));
					break;
				}
				
				
				case 953947799:
				{
					return this.openChest(global::haxe.lang.Runtime.toString(dynargs.__get(0)), ((ChestOpenReason) (dynargs.__get(1)) ));
				}
				
				
				case 1958103021:
				{
					return this.receiveChestReward(global::haxe.lang.Runtime.toString(dynargs.__get(0)));
				}
				
				
				case 1249696461:
				{
					return this.getRewardFromCategory(dynargs.__get(0));
				}
				
				
				case 626873239:
				{
					return this.chooseChestRewardCategory(global::haxe.lang.Runtime.toString(dynargs.__get(0)));
				}
				
				
				case 1201980462:
				{
					return this.getAllChestRewards(global::haxe.lang.Runtime.toString(dynargs.__get(0)));
				}
				
				
				case 605334361:
				{
					this.claimFreeChest(global::haxe.lang.Runtime.toDouble(dynargs.__get(0)));
					break;
				}
				
				
				case 1051126727:
				{
					this.updateFreeChests(global::haxe.lang.Runtime.toDouble(dynargs.__get(0)));
					break;
				}
				
				
				case 62017800:
				{
					this.claimUniqueFreeChest(global::haxe.lang.Runtime.toInt(dynargs.__get(0)));
					break;
				}
				
				
				case 137595564:
				{
					return this.getFreeChestTime();
				}
				
				
				case 315752992:
				{
					return this.getRewardDef(global::haxe.lang.Runtime.toInt(dynargs.__get(0)));
				}
				
				
				case 916186298:
				{
					return this.getFreeChestId();
				}
				
				
				case 628057350:
				{
					this.test_getFreeChestRightNow(global::haxe.lang.Runtime.toDouble(dynargs.__get(0)));
					break;
				}
				
				
				default:
				{
					return base.__hx_invokeField(field, hash, dynargs);
				}
				
			}
			
			return default(object);
		}
		
		
		/// <summary>
		/// Reports context as this class's only field, then lets the base class add its own.
		/// </summary>
		public override   void __hx_getFields(global::haxe.root.Array baseArr)
		{
			baseArr.push("context");
			base.__hx_getFields(baseArr);
		}
		
		
		/// <summary>
		/// Shared entry point to definitions, storage, event queues and the other modules; it is
		/// set by the public constructor or through __hx_setField.
		/// </summary>
		public    global::evtedor.Context context;
	}
}

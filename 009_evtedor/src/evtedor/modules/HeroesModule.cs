/*
 * Keeps a player's heroes in a key-path data store: adding whole heroes or parts, fusing, boosting
 * with consumables and sacrificed heroes, placing on a map or in squads, removing, death
 * cooldowns, and skill-power and stat math. Hero records live in context.storage under
 * "self","heroes",heroId, and all tuning values are read from context.defs by path. Methods mutate
 * storage and push events or server-command changes onto context queues. The main chains are
 * addHero → addNewHero or addHeroParts (→ addNewHero, fuseHero, addHeroBoostConsumables);
 * boostHero → calculateHeroBoost → calculateHeroSacrificeExp and getMaxHeroLevel; and removeHero →
 * moveHeroToStorage → removeHeroFromMap → applyResGeneratorHeroBonus → getResGeneratorHeroBonus →
 * calculateSkillPower. The __hx_ overrides let dynamic callers reach every method and the context
 * field by name hash.
 */
using System;
using System.Resources;
using System.Collections.Generic;
using haxe.lang;
using haxe.root;

namespace evtedor.modules{
	/// <summary>
	/// Stateless apart from the shared context field; every method reads defs and storage through
	/// it, so no hero data is cached on the instance.
	/// </summary>
	public class HeroesModule : haxe.lang.HxObject
	{
		/// <summary>
		/// Leaves context unset, so any hero method would dereference null until context is
		/// assigned, for example through __hx_setField.
		/// </summary>
		public HeroesModule(haxe.lang.EmptyObject empty)
		{
		}
		
		/// <summary>
		/// Routes construction through the static initializer so that the same setup logic is
		/// reused by both construction paths.
		/// </summary>
		public HeroesModule(evtedor.Context context)
		{
			unchecked
			{
				global::evtedor.modules.HeroesModule.__hx_ctor_evtedor_modules_HeroesModule(this, context);
			}
		}


		/// <summary>
		/// Stores the context and subscribes a MercenaryCenterLevelListener, built with
		/// context.storage, to changes in context.mapStorage. Each construction registers one more
		/// listener, so creating a second module on the same context subscribes twice.
		/// </summary>
		public static   void __hx_ctor_evtedor_modules_HeroesModule(global::evtedor.modules.HeroesModule __hx_this, global::evtedor.Context context)
		{
			unchecked
			{
				__hx_this.context = context;
				context.mapStorage.addChangeListener(new global::evtedor.modules._HeroesModule.MercenaryCenterLevelListener(context.storage));
			}
		}


		/// <summary>
		/// Returns AddedHero when the player did not own heroId and a new record was created;
		/// otherwise converts the duplicate into hero parts and returns AddedParts carrying the
		/// addHeroParts result. An optional boost object supplies fusionCounter, which both creates
		/// the record with that fusion and raises the parts reward for duplicates.
		/// </summary>
		public virtual  global::evtedor.modules.heroModule.AddHeroResult addHero(string heroId, object boost, global::evtedor.modules.heroModule.AddHeroDuplicateMode duplicateMode)
		{
			unchecked
			{
				object storedHero = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "heroes", heroId})) ;
				object hero = ( (( storedHero != null )) ? (storedHero) : (default(object)) );
				// A hero that is not yet stored is created directly (with the boost applied), and
				// no parts are granted in that case.
				if (( hero == null )) {
					this.addNewHero(heroId, boost);
					return global::evtedor.modules.heroModule.AddHeroResult.AddedHero;
				}
				// A null duplicate mode falls back to Normal, so callers may omit it.
				if (( duplicateMode == default(global::evtedor.modules.heroModule.AddHeroDuplicateMode) )) {
					duplicateMode = global::evtedor.modules.heroModule.AddHeroDuplicateMode.Normal;
				}
				int fusedLevelsCount = 0;
				// Without a boost the duplicate is treated as having zero extra fusions.
				if (( boost != default(object) )) {
					fusedLevelsCount = ((int) (global::haxe.lang.Runtime.getField_f(((object) (boost) ), "fusionCounter", 245947224, true)) );
				}
				// Rarity selects every per-rarity table below; a hero with no rarity in defs
				// aborts before any storage change.
				string rarity = global::haxe.lang.Runtime.toString(this.context.defs._get(new global::haxe.root.Array(new object[]{"heroes", heroId, "rarity"})));
				if (( ! ((global::haxe.lang.Runtime.eq((object) (rarity), (object) (default(string)))) ) )) {
				}
				else {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/HeroesModule.hx:77: characters 25-71)");
				}
				
				object acceptResult = default(object);
				// Chooses how many parts the duplicate yields: index 0 draws a random count from
				// per-fusion bounds, index 1 computes the exact parts needed for the fusions the
				// duplicate represents.
				switch (duplicateMode.index) {
					case 0:
					{
						// The bounds table is indexed by the duplicate's fusion count and must
						// exist for the rarity, otherwise the call throws.
						global::haxe.root.Array duplicateHeroPartsBounds = ((global::haxe.root.Array) (this.context.defs._get(new global::haxe.root.Array(new object[]{"heroPartSettings", rarity, "duplicateHeroParts"}))) );
						if (( duplicateHeroPartsBounds != null )) {
						}
						else {
							throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/HeroesModule.hx:81: characters 49-117)");
						}
						
						// The index is clamped to the last entry, e.g. a table of 3 bounds and
						// fusedLevelsCount 5 reads entry 2.
						object bounds = duplicateHeroPartsBounds.__get(fusedLevelsCount < duplicateHeroPartsBounds.length?fusedLevelsCount:(duplicateHeroPartsBounds.length - 1));
						int min = ((int) (global::haxe.lang.Runtime.getField_f(bounds, "min", 5443986, true)) );
						int max = ((int) (global::haxe.lang.Runtime.getField_f(bounds, "max", 5442212, true)) );
						// If random() returns a value in [0,1), amount lands in min..max
						// inclusive; e.g. min 2, max 5, random 0.6 gives 2 + (int)(0.6 × 4) = 4.
						int amount = (min + ((int) (this.context.modules.random.random() * ((max - min) + 1)) ));
						acceptResult = this.addHeroParts(heroId, amount);
						break;
					}
					
					
					case 1:
					{
						// Uses the stored hero's current fusion (0 when the field is absent) so
						// the reward covers the fusion steps after it.
						int currentFusion = ( (( global::haxe.root.Reflect.hasField(hero, "fusionCounter") )) ? (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(hero, "fusionCounter", 245947224, true))) : (0) );
						int amount1 = this.calculateFuseHeroPartsAmount(rarity, currentFusion, fusedLevelsCount);
						acceptResult = this.addHeroParts(heroId, amount1);
						break;
					}
					
					
					// Any other mode grants nothing, and the result below carries a null parts
					// result.
					default:
					{
						break;
					}
					
				}
				
				return global::evtedor.modules.heroModule.AddHeroResult.AddedParts(acceptResult);
			}
		}


		/// <summary>
		/// Sums requiredParts entries for the fusion steps from currentFusion+1 up to
		/// currentFusion+1+addedFusion, capped at maxFusionCount; steps beyond the cap are summed
		/// again from entry 0. Example with requiredParts [10,20,30,40], maxFusionCount 3,
		/// currentFusion 1, addedFusion 2: maxFusion 4 exceeds 3, so extraFusion 1 and maxFusion 3;
		/// the first loop adds entries 2 and 3 (30+40), the second adds entry 0 (10), returning 80.
		/// </summary>
		public virtual  int calculateFuseHeroPartsAmount(string rarity, int currentFusion, int addedFusion)
		{
			unchecked
			{
				// Both lookups throw when the rarity has no table, so callers need complete defs
				// for every rarity.
				global::haxe.root.Array partsCountSettings = ((global::haxe.root.Array) (this.context.defs._get(new global::haxe.root.Array(new object[]{"heroPartSettings", rarity, "requiredParts"}))) );
				if (( partsCountSettings != null )) {
				}
				else {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/HeroesModule.hx:92: characters 23-86)");
				}
				
				object maxFusionCount = this.context.defs._get(new global::haxe.root.Array(new object[]{"heroBoost", rarity, "maxFusionCount"}));
				int maxFusionCountResult = default(int);
				if (( maxFusionCount != null )) {
					maxFusionCountResult = global::haxe.lang.Runtime.toInt(maxFusionCount);
				}
				else {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/HeroesModule.hx:93: characters 24-81)");
				}
				
				// The first step counted is the one after currentFusion, so addedFusion 0 still
				// yields the parts for a single next fusion.
				int maxFusion = ((currentFusion + 1) + addedFusion);
				int extraFusion = 0;
				// Overflow beyond maxFusionCount is kept in extraFusion rather than dropped, so it
				// still contributes parts in the second loop.
				if (( maxFusion > maxFusionCountResult )) {
					extraFusion = (maxFusion - maxFusionCountResult);
					maxFusion = maxFusionCountResult;
				}
				
				int result = 0;
				{
					int fusion = (currentFusion + 1);
					int fusionEnd = (maxFusion + 1);
					// Indices are clamped to the last requiredParts entry, so a short table
					// repeats its final value for higher fusions.
					while (( fusion < fusionEnd )) {
						int f = fusion++;
						result = (result + global::haxe.lang.Runtime.toInt(partsCountSettings.__get(f < partsCountSettings.length?f:(partsCountSettings.length - 1))));
					}
					
				}
				
				{
					int extra = 0;
					int extraEnd = extraFusion;
					// Walks from index 0 for each overflow step, clamping the same way.
					while (( extra < extraEnd )) {
						int f1 = extra++;
						result = (result + global::haxe.lang.Runtime.toInt(partsCountSettings.__get(f1 < partsCountSettings.length?f1:(partsCountSettings.length - 1))));
					}
					
				}
				
				return result;
			}
		}


		/// <summary>
		/// Builds the record for a newly owned hero with heroId, exp 0 and level 0, stores it under
		/// "self","heroes",heroId and pushes an AddHero event. Any existing record at that path is
		/// overwritten, so callers check ownership first.
		/// </summary>
		public virtual  void addNewHero(string heroId, object boost)
		{
			unchecked
			{
				global::evtedor.modules.HeroesModule self = this;
				object hero = new global::haxe.lang.DynamicObject(new int[]{138734197}, new object[]{heroId}, new int[]{5049501, 1919096196}, new double[]{0, 0});
				// With a boost the hero starts at the boost's fusion and level, and exp is set to
				// that level's requiredExp so it sits at the start of the level; e.g. boost level
				// 3 gives exp equal to heroBoost[rarity].levels[3].requiredExp.
				if (( boost != default(object) )) {
					object heroBoost = boost;
					global::haxe.lang.Runtime.setField(hero, "fusionCounter", 245947224, ((int) (global::haxe.lang.Runtime.getField_f(heroBoost, "fusionCounter", 245947224, true)) ));
					global::haxe.lang.Runtime.setField_f(hero, "level", 1919096196, ((double) (((int) (global::haxe.lang.Runtime.getField_f(heroBoost, "level", 1919096196, true)) )) ));
					string rarity = global::haxe.lang.Runtime.toString(self.context.defs._get(new global::haxe.root.Array(new object[]{"heroes", heroId, "rarity"})));
					if (( ! ((global::haxe.lang.Runtime.eq((object) (rarity), (object) (default(string)))) ) )) {
					}
					else {
						throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/HeroesModule.hx:126: characters 25-71)");
					}
					
					// The heroBoost levels table is required only when a boost is given; a plain
					// new hero never reads it.
					global::haxe.root.Array levels = ((global::haxe.root.Array) (self.context.defs._get(new global::haxe.root.Array(new object[]{"heroBoost", rarity, "levels"}))) );
					if (( levels != null )) {
					}
					else {
						throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/HeroesModule.hx:127: characters 25-74)");
					}
					
					global::haxe.lang.Runtime.setField_f(hero, "exp", 5049501, ((double) (((int) (global::haxe.lang.Runtime.getField_f(levels.__get(((int) (global::haxe.lang.Runtime.getField_f(heroBoost, "level", 1919096196, true)) )), "requiredExp", 231610494, true)) )) ));
				}
				
				// Storage is written before the event is queued, so event consumers can already
				// read the new record.
				this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "heroes", heroId}), hero);
				this.context.commandEvents.events.push(global::evtedor.Event.AddHero(heroId));
			}
		}


		/// <summary>
		/// Raises the hero's fusion counter by one and rewrites exp from the level table while
		/// keeping the hero's fractional progress inside the current level. The passed hero object
		/// is only read; the writes go to storage by path. If the player is in a clan, a
		/// fuseClanHero server command with heroId, new exp and new fusion counter is queued.
		/// </summary>
		public virtual  void fuseHero(object hero)
		{
			unchecked
			{
				string rarity = global::haxe.lang.Runtime.toString(this.context.defs._get(new global::haxe.root.Array(new object[]{"heroes", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(hero, "heroId", 138734197, true)), "rarity"})));
				if (( ! ((global::haxe.lang.Runtime.eq((object) (rarity), (object) (default(string)))) ) )) {
				}
				else {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/HeroesModule.hx:136: characters 21-72)");
				}
				
				// The whole heroBoost entry for the rarity is fetched; its levels array supplies
				// requiredExp per level.
				object maxFusionTable = this.context.defs._get(new global::haxe.root.Array(new object[]{"heroBoost", rarity}));
				if (( maxFusionTable != null )) {
				}
				else {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/HeroesModule.hx:137: characters 23-65)");
				}
				
				int currentFusion = ( (( global::haxe.root.Reflect.hasField(hero, "fusionCounter") )) ? (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(hero, "fusionCounter", 245947224, true))) : (0) );
				global::haxe.root.Array heroLevelsBonus = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(maxFusionTable, "levels", 609205871, true)) );
				// The level cap comes from getMaxHeroLevel, so it reflects both the rarity table
				// and the mercenary center level.
				int maxHeroLevel = ((int) (global::haxe.lang.Runtime.getField_f(this.getMaxHeroLevel(rarity), "level", 1919096196, true)) );
				double percent = ((double) (0) );
				// Below the cap, percent is progress between this level's and the next level's
				// requiredExp; e.g. requiredExp 100 and 200 with exp 150 gives 0.5. At or above
				// the cap it stays 0.
				if (( global::haxe.lang.Runtime.compare(((int) (global::haxe.lang.Runtime.getField_f(hero, "level", 1919096196, true)) ), maxHeroLevel) < 0 )) {
					int levelRequiredExp = ((int) (global::haxe.lang.Runtime.getField_f(heroLevelsBonus.__get(((int) (global::haxe.lang.Runtime.getField_f(hero, "level", 1919096196, true)) )), "requiredExp", 231610494, true)) );
					percent = ((double) ((((int) (global::haxe.lang.Runtime.getField_f(hero, "exp", 5049501, true)) ) - levelRequiredExp)) ) / ((double) ((((int) (global::haxe.lang.Runtime.getField_f(heroLevelsBonus.__get((((int) (global::haxe.lang.Runtime.getField_f(hero, "level", 1919096196, true)) ) + 1)), "requiredExp", 231610494, true)) ) - levelRequiredExp)) );
				}
				else {
					percent = ((double) (0) );
				}
				
				// The new counter is based on the passed hero's value, so a stale hero object
				// would write a stale counter.
				int newFusionCounter = (currentFusion + 1);
				this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "heroes", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(hero, "heroId", 138734197, true)), "fusionCounter"}), ((object) (newFusionCounter) ));
				int newExp = 0;
				// Reapplies percent to the same level span; e.g. 100 + (int)(100 × 0.5) = 150,
				// with truncation toward zero. At the cap, exp is pinned to that level's
				// requiredExp.
				if (( global::haxe.lang.Runtime.compare(((int) (global::haxe.lang.Runtime.getField_f(hero, "level", 1919096196, true)) ), maxHeroLevel) < 0 )) {
					int requiredHeroExp = ((int) (global::haxe.lang.Runtime.getField_f(heroLevelsBonus.__get(((int) (global::haxe.lang.Runtime.getField_f(hero, "level", 1919096196, true)) )), "requiredExp", 231610494, true)) );
					newExp = ( requiredHeroExp + ((int) (( ( ((int) (global::haxe.lang.Runtime.getField_f(heroLevelsBonus.__get((((int) (global::haxe.lang.Runtime.getField_f(hero, "level", 1919096196, true)) ) + 1)), "requiredExp", 231610494, true)) ) - requiredHeroExp ) * percent )) ) );
				}
				else {
					newExp = ((int) (global::haxe.lang.Runtime.getField_f(heroLevelsBonus.__get(((int) (global::haxe.lang.Runtime.getField_f(hero, "level", 1919096196, true)) )), "requiredExp", 231610494, true)) );
				}
				
				this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "heroes", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(hero, "heroId", 138734197, true)), "exp"}), ((object) (newExp) ));
				// The clan command is sent only when self.clanId is set.
				if (( ! ((global::haxe.lang.Runtime.eq((object) (global::haxe.lang.Runtime.toString(this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "clanId"})))), (object) (default(string)))) ) )) {
					global::haxe.root.Array args = new global::haxe.root.Array(new object[]{global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(hero, "heroId", 138734197, true)), newExp, newFusionCounter});
					this.context.serverCommands.changes.push(global::elravan.core.Change.ExecuteServerCommand("fuseClanHero", args));
				}
				
				return;
			}
		}


		/// <summary>
		/// Places an available, living hero on the map at (x,y) and records mapItemId, placeTime
		/// and mapId on the hero. checkHeroAvailability runs first and throws if the hero is
		/// missing, already placed or assigned to a squad.
		/// </summary>
		public virtual  void placeHero(double time, string heroDefId, int x, int y)
		{
			unchecked
			{
				this.checkHeroAvailability(heroDefId);
				object deathEndTime = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "heroes", heroDefId, "deathEndTime"}));
				// Any stored deathEndTime blocks placement, whatever its value; it is cleared only
				// by speedUpHeroDeath, reviveHero or tickHeroDeath.
				if (( deathEndTime != default(object) )) {
					throw global::haxe.lang.HaxeException.wrap("Нельзя поставить мёртвого героя");
				}
				// The map module creates the placed item and returns its id, which later lets
				// moveHeroToStorage delete or clear that item.
				int mapItemId = this.context.modules.map.createHeroPlace(time, heroDefId, x, y);
				this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "heroes", heroDefId, "mapItemId"}), ((object) (mapItemId) ));
				this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "heroes", heroDefId, "placeTime"}), time);
				global::elravan.core.DataStorage storage = this.context.storage;
				// The current map id is required and is stored on the hero so removal code can
				// tell which map it sits on.
				string mapId = global::haxe.lang.Runtime.toString(this.context.storage._get(new global::haxe.root.Array(new object[]{"map", "id"})));
				if (( ! ((global::haxe.lang.Runtime.eq((object) (mapId), (object) (default(string)))) ) )) {
				}
				else {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/HeroesModule.hx:185: characters 58-92)");
				}
				
				storage._set(new global::haxe.root.Array(new object[]{"self", "heroes", heroDefId, "mapId"}), mapId);
			}
		}


		/// <summary>
		/// Assigns an available hero to a squad and records placeTime; the squad key is squadId
		/// converted to a string, matching the keys getHeroOfSquad and the squad scans read.
		/// </summary>
		public virtual  void setHeroToSquad(double time, int squadId, string heroId)
		{
			unchecked
			{
				this.checkHeroAvailability(heroId);
				this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "heroes", heroId, "placeTime"}), time);
				this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "squads", global::haxe.root.Std.@string(((object) (squadId) )), "heroId"}), heroId);
			}
		}


		/// <summary>
		/// Returns the hero id stored on the squad, or null when the squad or its heroId is absent.
		/// </summary>
		public virtual  string getHeroOfSquad(int squadId)
		{
			unchecked
			{
				string squadHeroId = global::haxe.lang.Runtime.toString(this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "squads", global::haxe.root.Std.@string(((object) (squadId) )), "heroId"})));
				if (( ! ((global::haxe.lang.Runtime.eq((object) (squadHeroId), (object) (default(string)))) ) )) {
					return squadHeroId;
				}
				return default(string);
			}
		}


		/// <summary>
		/// Removes from the map every owned hero whose mapId equals the given id, applying each
		/// hero's resource bonus through removeHeroFromMap. Heroes without a mapId field are
		/// skipped.
		/// </summary>
		public virtual  void clearHeroesFromMap(double time, string mapId)
		{
			unchecked
			{
				global::evtedor.modules.HeroesModule self = this;
				object heroes = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "heroes"}));
				if (( heroes != null )) {
				}
				else {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/HeroesModule.hx:197: characters 21-60)");
				}
				
				int heroIndex = 0;
				// Iterates over the key list taken before any removal; removeHeroFromMap deletes
				// only fields inside a hero record, not hero keys.
				global::haxe.root.Array heroIds = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(heroes);
				while (( heroIndex < heroIds.length )) {
					string heroId = global::haxe.lang.Runtime.toString(heroIds.__get(heroIndex));
					heroIndex++;
					object heroLike = global::haxe.root.Reflect.field(heroes, heroId);
					if (global::haxe.root.Reflect.hasField(heroLike, "mapId")) {
						object hero = global::haxe.root.Reflect.field(heroes, heroId);
						if (global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(heroLike, "mapId", 52439447, true)), mapId)) {
							self.removeHeroFromMap(time, heroId);
						}
						
					}
					
				}
				
			}
		}


		/// <summary>
		/// Returns the whole-unit resource bonus a placed hero earned: elapsed time from the later
		/// of timeToCalc and the hero's placeTime, times rate, divided by 3.6e6, times the hero's
		/// skill power, truncated and capped at capacity × skill power. Example: time 7,200,000,
		/// timeToCalc 0, placeTime 0, rate 100, power 0.5 gives (7.2e6 × 100)/3.6e6 × 0.5 = 100,
		/// capped by capacity 80 × 0.5 = 40, so 40.
		/// </summary>
		public virtual  int getResGeneratorHeroBonus(double time, double timeToCalc, double rate, double capacity, object hero)
		{
			unchecked
			{
				double skillPower = this.calculateHeroSkillPower(hero);
				double startTime = default(double);
				// A hero without placeTime is rejected here, before any time arithmetic.
				if (global::haxe.root.Reflect.hasField(hero, "placeTime")) {
					startTime = global::haxe.lang.Runtime.toDouble(global::haxe.lang.Runtime.getField(hero, "placeTime", 556489844, true));
				}
				else {
					throw global::haxe.lang.HaxeException.wrap("Field \"placeTime\" is missing");
				}
				
				// Counting starts no earlier than placement, so time before the hero arrived earns
				// nothing.
				if (( timeToCalc < startTime )) {
					if (global::haxe.root.Reflect.hasField(hero, "placeTime")) {
						timeToCalc = global::haxe.lang.Runtime.toDouble(global::haxe.lang.Runtime.getField(hero, "placeTime", 556489844, true));
					}
					else {
						throw global::haxe.lang.HaxeException.wrap("Field \"placeTime\" is missing");
					}
					
				}
				
				int amount = ((int) ((((time - timeToCalc) * rate) / 3.6e+06 * skillPower)) );
				// Both values are truncated toward zero before the cap is applied.
				int part = ((int) ((capacity * skillPower)) );
				if (( amount > part )) {
					amount = part;
				}
				
				return amount;
			}
		}


		/// <summary>
		/// Adds the hero's earned bonus to the accumulatedBonus of the resource sources it served.
		/// On the player's primary map it credits every resource generator item; elsewhere it
		/// credits the first open global-map cell whose playerMapId matches the hero's mapId. If
		/// resIncrease has a resourceId, only that resource is credited. The hero must still have
		/// its mapId, so this must run before placement fields are deleted.
		/// </summary>
		public virtual  void applyResGeneratorHeroBonus(double time, string heroId, object resIncrease)
		{
			unchecked
			{
				object heroLike = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "heroes", heroId}));
				if (( heroLike != null )) {
				}
				else {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/HeroesModule.hx:219: characters 19-66)");
				}
				
				string mapId = default(string);
				if (global::haxe.root.Reflect.hasField(heroLike, "mapId")) {
					mapId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(heroLike, "mapId", 52439447, true));
				}
				else {
					throw global::haxe.lang.HaxeException.wrap("Field \"mapId\" is missing");
				}
				
				// Chooses the branch by comparing the hero's map with self.primaryMap.
				if (global::haxe.lang.Runtime.eq(mapId, global::haxe.lang.Runtime.toString(this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "primaryMap"}))))) {
					// On the primary map nothing is credited unless the map module reports it as
					// owned.
					if (( ! ((this.context.modules.map.isPrimaryOwnedMap()) ) )) {
						return;
					}
					
					object mapItems = this.context.storage._get(new global::haxe.root.Array(new object[]{"map", "items"}));
					if (( mapItems != null )) {
					}
					else {
						throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/HeroesModule.hx:226: characters 27-64)");
					}
					
					int itemIndex = 0;
					global::haxe.root.Array itemIds = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(mapItems);
					while (( itemIndex < itemIds.length )) {
						string id = global::haxe.lang.Runtime.toString(itemIds.__get(itemIndex));
						itemIndex++;
						// Items that CastTools does not accept as resource generators are skipped.
						object resGeneratorLike = global::evtedor.CastTools.as_ResGenerator(global::haxe.root.Reflect.field(mapItems, id));
						if (( resGeneratorLike == default(object) )) {
							continue;
						}
						
						object bonusIncrease = new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{});
						// The generator's def is looked up by defId and must exist; its level
						// entry supplies per-resource rate and capacity.
						object itemDef = this.context.defs._get(new global::haxe.root.Array(new object[]{"mapItems", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(resGeneratorLike, "defId", 1461859584, true))}));
						if (( itemDef != null )) {
						}
						else {
							throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/HeroesModule.hx:232: characters 30-75)");
						}
						
						object generatorDef = global::evtedor.CastTools.as_ResGeneratorDef(itemDef);
						int rateIndex = 0;
						global::haxe.root.Array rateIds = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(global::haxe.lang.Runtime.getField(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(generatorDef, "levels", 609205871, true)) ).__get(((int) (global::haxe.lang.Runtime.getField_f(resGeneratorLike, "level", 1919096196, true)) )), "rate", 1269060320, true));
						while (( rateIndex < rateIds.length )) {
							string resourceId = global::haxe.lang.Runtime.toString(rateIds.__get(rateIndex));
							rateIndex++;
							// When the skill effect names a resourceId, other resources on this
							// generator are skipped.
							if (global::haxe.root.Reflect.hasField(resIncrease, "resourceId")) {
								if (( ! ((global::haxe.lang.Runtime.eq((object) (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(resIncrease, "resourceId", 1091300425, true))), (object) (resourceId))) ) )) {
									continue;
								}
								
							}
							
							// Each generator is measured from its own state.startTime, and the
							// hero's placeTime is the lower bound for it inside
							// getResGeneratorHeroBonus.
							global::haxe.root.Reflect.setField(bonusIncrease, resourceId, ((object) (this.getResGeneratorHeroBonus(time, global::haxe.lang.Runtime.getField_f(global::haxe.lang.Runtime.getField(resGeneratorLike, "state", 67859985, true), "startTime", 99632527, true), ((int) (global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(global::haxe.lang.Runtime.getField(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(generatorDef, "levels", 609205871, true)) ).__get(((int) (global::haxe.lang.Runtime.getField_f(resGeneratorLike, "level", 1919096196, true)) )), "rate", 1269060320, true), resourceId))) ), ((int) (global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(global::haxe.lang.Runtime.getField(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(generatorDef, "levels", 609205871, true)) ).__get(((int) (global::haxe.lang.Runtime.getField_f(resGeneratorLike, "level", 1919096196, true)) )), "capacity", 1136329018, true), resourceId))) ), heroLike) )) );
						}
						
						// Generators left with no credited resource are not written back.
						if (( global::haxe.root.Reflect.fields(bonusIncrease).length == 0 )) {
							continue;
						}
						
						// Starts from the item's existing accumulatedBonus (an empty object when
						// absent) and adds the new amounts by key; e.g. existing {a:5} plus bonus
						// {a:3,b:2} gives {a:8,b:2}.
						object accumulatedBonus = global::elravan.core.CopyObject.copyObjectDynamic(( (( global::haxe.root.Reflect.hasField(resGeneratorLike, "accumulatedBonus") )) ? (global::haxe.lang.Runtime.getField(resGeneratorLike, "accumulatedBonus", 1245937341, true)) : (new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{})) ));
						int bonusIndex = 0;
						global::haxe.root.Array bonusIds = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(bonusIncrease);
						while (( bonusIndex < bonusIds.length )) {
							string resourceId1 = global::haxe.lang.Runtime.toString(bonusIds.__get(bonusIndex));
							bonusIndex++;
							if (( ! ((global::haxe.root.Reflect.hasField(accumulatedBonus, resourceId1)) ) )) {
								global::haxe.root.Reflect.setField(accumulatedBonus, resourceId1, ((object) (global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(bonusIncrease, resourceId1))) ));
							}
							else {
								global::haxe.root.Reflect.setField(accumulatedBonus, resourceId1, ((object) (( global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(accumulatedBonus, resourceId1)) + global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(bonusIncrease, resourceId1)) )) ));
							}
							
						}
						
						// Written under map.items by item id, the same keys iterated above.
						this.context.storage._set(new global::haxe.root.Array(new object[]{"map", "items", id, "accumulatedBonus"}), accumulatedBonus);
					}
					
				}
				else {
					// Off the primary map, the bonus goes to global-map cells, and the open-cell
					// collection is required.
					object openCells = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "globalMap", "openCells"}));
					if (( openCells != null )) {
					}
					else {
						throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/HeroesModule.hx:255: characters 28-80)");
					}
					
					int cellIndex = 0;
					global::haxe.root.Array cellIds = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(openCells);
					while (( cellIndex < cellIds.length )) {
						string cellId = global::haxe.lang.Runtime.toString(cellIds.__get(cellIndex));
						cellIndex++;
						// Cells that CastTools does not accept as mine cells are skipped; each
						// accepted cell must have a def.
						object openCell = global::evtedor.CastTools.as_MineMapCell(global::haxe.root.Reflect.field(openCells, cellId));
						if (( openCell != null )) {
							object cellDefLike = this.context.defs._get(new global::haxe.root.Array(new object[]{"globalMap", "cells", cellId}));
							if (( cellDefLike != null )) {
							}
							else {
								throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/HeroesModule.hx:259: characters 38-86)");
							}
							
							object cellDef = global::evtedor.CastTools.as_GlobalMapCellMineDef(cellDefLike);
							bool isHeroCell;
							// A cell counts as this hero's only when it has playerMapId equal to
							// the hero's mapId.
							if (global::haxe.root.Reflect.hasField(openCell, "playerMapId")) {
								string playerMapId = default(string);
								if (global::haxe.root.Reflect.hasField(openCell, "playerMapId")) {
									playerMapId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(openCell, "playerMapId", 167693942, true));
								}
								else {
									throw global::haxe.lang.HaxeException.wrap("Field \"playerMapId\" is missing");
								}
								
								isHeroCell = global::haxe.lang.Runtime.eq(playerMapId, global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(heroLike, "mapId", 52439447, true)));
							}
							else {
								isHeroCell = false;
							}
							
							if (isHeroCell) {
								object bonusIncrease1 = new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{});
								int rateIndex1 = 0;
								global::haxe.root.Array rateIds1 = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(global::haxe.lang.Runtime.getField(cellDef, "rate", 1269060320, true));
								while (( rateIndex1 < rateIds1.length )) {
									string resourceId2 = global::haxe.lang.Runtime.toString(rateIds1.__get(rateIndex1));
									rateIndex1++;
									if (global::haxe.root.Reflect.hasField(resIncrease, "resourceId")) {
										if (( ! ((global::haxe.lang.Runtime.eq((object) (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(resIncrease, "resourceId", 1091300425, true))), (object) (resourceId2))) ) )) {
											continue;
										}
										
									}
									
									// Credit starts from lastTributeTime when present, else from
									// takeoverTime; a cell lacking takeoverTime throws even if
									// lastTributeTime exists.
									double startTime = ((double) (0) );
									if (global::haxe.root.Reflect.hasField(openCell, "takeoverTime")) {
										startTime = global::haxe.lang.Runtime.toDouble(global::haxe.lang.Runtime.getField(openCell, "takeoverTime", 1823906504, true));
									}
									else {
										throw global::haxe.lang.HaxeException.wrap("Field \"takeoverTime\" is missing");
									}
									
									if (global::haxe.root.Reflect.hasField(openCell, "lastTributeTime")) {
										if (global::haxe.root.Reflect.hasField(openCell, "lastTributeTime")) {
											startTime = global::haxe.lang.Runtime.toDouble(global::haxe.lang.Runtime.getField(openCell, "lastTributeTime", 1418071462, true));
										}
										else {
											throw global::haxe.lang.HaxeException.wrap("Field \"lastTributeTime\" is missing");
										}
										
									}
									
									global::haxe.root.Reflect.setField(bonusIncrease1, resourceId2, ((object) (this.getResGeneratorHeroBonus(time, startTime, ((int) (global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(global::haxe.lang.Runtime.getField(cellDef, "rate", 1269060320, true), resourceId2))) ), ((int) (global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(global::haxe.lang.Runtime.getField(cellDef, "capacity", 1136329018, true), resourceId2))) ), heroLike) )) );
								}
								
								// Returns without writing when the resourceId filter excluded
								// every rate, and no later cell is examined.
								if (( global::haxe.root.Reflect.fields(bonusIncrease1).length == 0 )) {
									return;
								}
								
								object accumulatedBonus1 = global::elravan.core.CopyObject.copyObjectDynamic(( (( global::haxe.root.Reflect.hasField(openCell, "accumulatedBonus") )) ? (global::haxe.lang.Runtime.getField(openCell, "accumulatedBonus", 1245937341, true)) : (new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{})) ));
								int bonusIndex1 = 0;
								global::haxe.root.Array bonusIds1 = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(bonusIncrease1);
								while (( bonusIndex1 < bonusIds1.length )) {
									string resourceId3 = global::haxe.lang.Runtime.toString(bonusIds1.__get(bonusIndex1));
									bonusIndex1++;
									if (( ! ((global::haxe.root.Reflect.hasField(accumulatedBonus1, resourceId3)) ) )) {
										global::haxe.root.Reflect.setField(accumulatedBonus1, resourceId3, ((object) (global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(bonusIncrease1, resourceId3))) ));
									}
									else {
										global::haxe.root.Reflect.setField(accumulatedBonus1, resourceId3, ((object) (( global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(accumulatedBonus1, resourceId3)) + global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(bonusIncrease1, resourceId3)) )) ));
									}
									
								}
								
								// Only the first matching cell is credited; the method returns
								// after writing it.
								this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "globalMap", "openCells", cellId, "accumulatedBonus"}), accumulatedBonus1);
								return;
							}
							
						}
						
					}
					
				}
				
				return;
			}
		}


		/// <summary>
		/// Takes a placed hero off the map: requires the stored hero, its def and its skill def,
		/// applies the resource-generator bonus if the skill's effect is resGenIncrease, then
		/// deletes mapItemId, mapId and placeTime. The order matters because the bonus reads mapId
		/// and placeTime, which the deletes remove.
		/// </summary>
		public virtual  void removeHeroFromMap(double time, string heroId)
		{
			unchecked
			{
				if (( this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "heroes", heroId})) != null )) {
				}
				else {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/HeroesModule.hx:292: characters 19-66)");
				}
				
				object heroDef = this.context.defs._get(new global::haxe.root.Array(new object[]{"heroes", heroId}));
				if (( heroDef != null )) {
				}
				else {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/HeroesModule.hx:293: characters 22-61)");
				}
				
				object skillDef = this.context.defs._get(new global::haxe.root.Array(new object[]{"heroSkills", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(heroDef, "skillId", 857480140, true))}));
				if (( skillDef != null )) {
				}
				else {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/HeroesModule.hx:294: characters 23-75)");
				}
				
				// The effect type is taken from the first field name of the skill's effect object,
				// the same convention calculateSkillPower uses.
				if (global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(global::haxe.lang.Runtime.getField(skillDef, "effect", 1621318289, true)).__get(0)), "resGenIncrease")) {
					this.applyResGeneratorHeroBonus(time, heroId, global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(skillDef, "effect", 1621318289, true), "resGenIncrease", 664142578, true));
				}
				
				this.context.storage._delete(new global::haxe.root.Array(new object[]{"self", "heroes", heroId, "mapItemId"}));
				this.context.storage._delete(new global::haxe.root.Array(new object[]{"self", "heroes", heroId, "mapId"}));
				this.context.storage._delete(new global::haxe.root.Array(new object[]{"self", "heroes", heroId, "placeTime"}));
			}
		}


		/// <summary>
		/// Moves up to redundantNumber heroes placed on the primary map to storage, lowest rarity
		/// first, and returns their ids in the order chosen. Example: A (rarity order 1), B (0), C
		/// (0) all on the primary map with redundantNumber 2: step one picks B because 0 &lt; 1 and
		/// C does not beat B on a tie, step two picks C, returning [B, C].
		/// </summary>
		public virtual  global::haxe.root.Array moveRedundantHeroesToStorage(double time, int redundantNumber)
		{
			unchecked
			{
				global::evtedor.modules.HeroesModule self = this;
				global::haxe.root.Array redundantHeroes = new global::haxe.root.Array(new object[]{});
				object heroesInMap = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "heroes"}));
				if (( heroesInMap != null )) {
				}
				else {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/HeroesModule.hx:308: characters 33-74)");
				}
				
				// Selection runs on the object returned by copyObjectDynamic and removes each
				// choice from it, so no hero is picked twice within the selection loop.
				object heroesInMap1 = global::elravan.core.CopyObject.copyObjectDynamic(heroesInMap);
				string mapId = global::haxe.lang.Runtime.toString(this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "primaryMap"})));
				int step = 0;
				while (( step < redundantNumber )) {
					step++;
					string minRarityHeroId = default(string);
					int heroIndex = 0;
					global::haxe.root.Array heroIds = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(heroesInMap1);
					while (( heroIndex < heroIds.length )) {
						string heroId = global::haxe.lang.Runtime.toString(heroIds.__get(heroIndex));
						heroIndex++;
						object heroLike = global::haxe.root.Reflect.field(heroesInMap1, heroId);
						if (global::haxe.root.Reflect.hasField(heroLike, "mapId")) {
							if (global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(heroLike, "mapId", 52439447, true)), mapId)) {
								// The first matching hero seeds the minimum; later heroes replace
								// it only with a strictly lower rarity order, so ties keep the
								// earlier key.
								if (( minRarityHeroId == default(string) )) {
									minRarityHeroId = heroId;
								}
								else {
									object ind1Hero = self.context.defs._get(new global::haxe.root.Array(new object[]{"heroes", heroId}));
									if (( ind1Hero != null )) {
									}
									else {
										throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/HeroesModule.hx:320: characters 42-81)");
									}
									
									object ind2Hero = self.context.defs._get(new global::haxe.root.Array(new object[]{"heroes", minRarityHeroId}));
									if (( ind2Hero != null )) {
									}
									else {
										throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/HeroesModule.hx:321: characters 51-97)");
									}
									
									if (( global::evtedor._Rarity.Rarity_Impl_.order.indexOf(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(ind1Hero, "rarity", 976735275, true)), null) < global::evtedor._Rarity.Rarity_Impl_.order.indexOf(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(ind2Hero, "rarity", 976735275, true)), null) )) {
										minRarityHeroId = heroId;
									}
									
								}
								
							}
							
						}
						
					}
					
					// When no placed hero remains, a step adds nothing, so the result can be
					// shorter than redundantNumber.
					if (( minRarityHeroId != default(string) )) {
						redundantHeroes.push(minRarityHeroId);
						global::haxe.root.Reflect.deleteField(heroesInMap1, minRarityHeroId);
					}
					
				}
				
				// Moves are done after selection, through context.modules.heroes, using the same
				// time for each.
				int redundantIndex = 0;
				while (( redundantIndex < redundantHeroes.length )) {
					string v = global::haxe.lang.Runtime.toString(redundantHeroes.__get(redundantIndex));
					redundantIndex++;
					this.context.modules.heroes.moveHeroToStorage(time, v);
				}
				
				return redundantHeroes;
			}
		}


		/// <summary>
		/// Detaches a hero from the map and from every self.squads entry while keeping the hero
		/// record. self.userId must be set. A hero with a mapItemId but no mapId is treated as a
		/// carrier: a removeCarrierHero command is queued and the placement fields are deleted
		/// directly.
		/// </summary>
		public virtual  void moveHeroToStorage(double time, string heroId)
		{
			unchecked
			{
				global::evtedor.modules.HeroesModule self = this;
				object hero = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "heroes", heroId}));
				if (( hero != null )) {
				}
				else {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/HeroesModule.hx:344: characters 19-66)");
				}
				
				if (( ! ((global::haxe.lang.Runtime.eq((object) (global::haxe.lang.Runtime.toString(this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "userId"})))), (object) (default(string)))) ) )) {
				}
				else {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/HeroesModule.hx:345: characters 21-60)");
				}
				
				if (global::haxe.root.Reflect.hasField(hero, "mapItemId")) {
					int mapItemId = ((int) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(hero, "mapItemId", 1810434954, true))) );
					if (( ! ((global::haxe.lang.Runtime.eq((object) (global::haxe.lang.Runtime.toString(self.context.storage._get(new global::haxe.root.Array(new object[]{"self", "heroes", heroId, "mapId"})))), (object) (default(string)))) ) )) {
						string mapId = global::haxe.lang.Runtime.toString(self.context.storage._get(new global::haxe.root.Array(new object[]{"self", "heroes", heroId, "mapId"})));
						if (( mapId != null )) {
						}
						else {
							throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/HeroesModule.hx:350: characters 28-81)");
						}
						
						string baseMapId = global::haxe.lang.Runtime.toString(self.context.mapStorage._get(new global::haxe.root.Array(new object[]{"id"})));
						if (( baseMapId != null )) {
						}
						else {
							throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/HeroesModule.hx:352: characters 29-62)");
						}
						
						// If the hero sits on the map loaded in mapStorage the item is deleted
						// there; otherwise a clearHero service change for that map id is queued
						// with the item id.
						if (global::haxe.lang.Runtime.eq(mapId, baseMapId)) {
							self.context.mapStorage.deleteItem(mapItemId);
						}
						else {
							self.context.storage.changes.push(global::elravan.core.Change.CreateService("clearHero", "map", mapId, new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{2069636348}, new double[]{((double) (mapItemId) )})));
						}
						
						// Removal afterward also credits any resGenIncrease bonus and clears the
						// placement fields.
						self.removeHeroFromMap(time, heroId);
					}
					else {
						self.context.serverCommands.changes.push(global::elravan.core.Change.ExecuteServerCommand("removeCarrierHero", new global::haxe.root.Array(new object[]{mapItemId})));
						self.context.storage._delete(new global::haxe.root.Array(new object[]{"self", "heroes", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(hero, "heroId", 138734197, true)), "mapItemId"}));
						self.context.storage._delete(new global::haxe.root.Array(new object[]{"self", "heroes", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(hero, "heroId", 138734197, true)), "mapId"}));
						self.context.storage._delete(new global::haxe.root.Array(new object[]{"self", "heroes", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(hero, "heroId", 138734197, true)), "placeTime"}));
					}
					
				}
				
				// Every squad holding this hero is cleared, not just the first, and placeTime is
				// deleted for each match.
				object squads = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "squads"}));
				if (( squads != null )) {
					int squadIndex = 0;
					global::haxe.root.Array squadIds = global::haxe.root.Reflect.fields(squads);
					while (( squadIndex < squadIds.length )) {
						string squdIndentifier = global::haxe.lang.Runtime.toString(squadIds.__get(squadIndex));
						squadIndex++;
						object squad = global::haxe.root.Reflect.field(squads, squdIndentifier);
						if (( global::haxe.root.Reflect.hasField(squad, "heroId") && global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(squad, "heroId", 138734197, true)), heroId) )) {
							self.context.storage._delete(new global::haxe.root.Array(new object[]{"self", "squads", squdIndentifier, "heroId"}));
							self.context.storage._delete(new global::haxe.root.Array(new object[]{"self", "heroes", heroId, "placeTime"}));
						}
						
					}
					
				}
				
			}
		}


		/// <summary>
		/// Computes damage and health for heroDef at a level and fusion count: base ×
		/// levelGrowth[rarity]^level × rarityGrowth^rarityOrder × fusionGrowth^fusionCount, with
		/// damage also × burst (1 when absent). Each value is then rounded to a step sized by its
		/// magnitude relative to 30.
		/// </summary>
		public virtual  object calculateHeroStats(object heroDef, int level, int fusionCount)
		{
			unchecked
			{
				object commonVars = this.context.defs._get(new global::haxe.root.Array(new object[]{"commonVariables"}));
				int rarityOrder = global::evtedor._Rarity.Rarity_Impl_.order.indexOf(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(heroDef, "rarity", 976735275, true)), null);
				double unroundedHealth = ( (((double) (((int) (global::haxe.lang.Runtime.getField_f(global::haxe.lang.Runtime.getField(heroDef, "baseStats", 334504014, true), "health", 2097555612, true)) )) * System.Math.Pow(((double) (global::haxe.lang.Runtime.toDouble(global::haxe.root.Reflect.field(global::haxe.lang.Runtime.getField(commonVars, "levelGrowth", 1664102635, true), global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(heroDef, "rarity", 976735275, true))))) ), ((double) (level) ))) * System.Math.Pow(((double) (global::haxe.lang.Runtime.getField_f(commonVars, "rarityGrowth", 619830994, true)) ), ((double) (rarityOrder) ))) * System.Math.Pow(((double) (global::haxe.lang.Runtime.getField_f(commonVars, "fusionGrowth", 2050703211, true)) ), ((double) (fusionCount) )) );
				// Math.Log times 0.4342944819 is log10, so this is log10(value/30); the integer
				// part sets the rounding step.
				double healthMagnitude = System.Math.Log(unroundedHealth / 30) * 0.43429448190325176;
				// Example: 1234.5/30 = 41.15, log10 ≈ 1.61, step 10^1; round(123.45) = 123, giving
				// health 1230. A value of 50 gives log10 ≈ 0.22, step 1, and stays 50.
				int roundedHealth = global::haxe.root.Math.round(unroundedHealth / System.Math.Pow(10, ((double) ((((int) (System.Math.Floor(System.Math.Abs(healthMagnitude))) ) * ( healthMagnitude < 0 ? -1 : 1 ))) )));
				int health = ( roundedHealth * ((int) (System.Math.Pow(10, ((double) ((((int) (System.Math.Floor(System.Math.Abs(healthMagnitude))) ) * ( healthMagnitude < 0 ? -1 : 1 ))) ))) ) );
				int burst = ( (( global::haxe.root.Reflect.hasField(heroDef, "burst") )) ? (((int) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(heroDef, "burst", 988919200, true))) )) : (1) );
				double unroundedDamage = ( (((double) (((int) (global::haxe.lang.Runtime.getField_f(global::haxe.lang.Runtime.getField(heroDef, "baseStats", 334504014, true), "damage", 501518447, true)) )) * ( burst )) * System.Math.Pow(((double) (global::haxe.lang.Runtime.toDouble(global::haxe.root.Reflect.field(global::haxe.lang.Runtime.getField(commonVars, "levelGrowth", 1664102635, true), global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(heroDef, "rarity", 976735275, true))))) ), ((double) (level) )) * System.Math.Pow(((double) (global::haxe.lang.Runtime.getField_f(commonVars, "rarityGrowth", 619830994, true)) ), ((double) (rarityOrder) ))) * System.Math.Pow(((double) (global::haxe.lang.Runtime.getField_f(commonVars, "fusionGrowth", 2050703211, true)) ), ((double) (fusionCount) )) );
				double damageMagnitude = System.Math.Log(unroundedDamage / 30) * 0.43429448190325176;
				int roundedDamage = global::haxe.root.Math.round(unroundedDamage / System.Math.Pow(10, ((double) ((((int) (System.Math.Floor(System.Math.Abs(damageMagnitude))) ) * ( damageMagnitude < 0 ? -1 : 1 ))) )));
				int damage = ( roundedDamage * ((int) (System.Math.Pow(10, ((double) ((((int) (System.Math.Floor(System.Math.Abs(damageMagnitude))) ) * ( damageMagnitude < 0 ? -1 : 1 ))) ))) ) );
				return new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{501518447, 2097555612}, new double[]{((double) (damage) ), ((double) (health) )});
			}
		}


		/// <summary>
		/// Throws when the hero is not stored, is already placed (has mapItemId), or is named by
		/// any self.squads entry; returns silently otherwise. placeHero and setHeroToSquad call it
		/// before writing anything.
		/// </summary>
		public virtual  void checkHeroAvailability(string heroId)
		{
			unchecked
			{
				object hero = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "heroes", heroId}));
				if (( hero != null )) {
				}
				else {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/HeroesModule.hx:399: characters 19-66)");
				}
				
				if (global::haxe.root.Reflect.hasField(hero, "mapItemId")) {
					throw global::haxe.lang.HaxeException.wrap("герой уже занят");
				}
				
				object squads = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "squads"}));
				if (( squads != null )) {
					int squadIndex = 0;
					global::haxe.root.Array squadIds = global::haxe.root.Reflect.fields(squads);
					while (( squadIndex < squadIds.length )) {
						string squdIndentifier = global::haxe.lang.Runtime.toString(squadIds.__get(squadIndex));
						squadIndex++;
						object squad = global::haxe.root.Reflect.field(squads, squdIndentifier);
						if (( global::haxe.root.Reflect.hasField(squad, "heroId") && global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(squad, "heroId", 138734197, true)), heroId) )) {
							throw global::haxe.lang.HaxeException.wrap("Герой установлен в скваде");
						}
						
					}
					
				}
				
			}
		}


		/// <summary>
		/// Returns skill power as a whole number for display: abilAddBoost values are used as they
		/// are, every other effect type is multiplied by 100 and truncated; e.g. multiplier 0.15
		/// becomes 15, an addition of 5 stays 5.
		/// </summary>
		public virtual  int convertHeroSkillPower(object hero)
		{
			unchecked
			{
				string skillId = global::haxe.lang.Runtime.toString(this.context.defs._get(new global::haxe.root.Array(new object[]{"heroes", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(hero, "heroId", 138734197, true)), "skillId"})));
				if (( skillId != null )) {
				}
				else {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/HeroesModule.hx:418: characters 22-74)");
				}
				
				object skillEffectData = this.context.defs._get(new global::haxe.root.Array(new object[]{"heroSkills", skillId, "effect"}));
				if (( skillEffectData != null )) {
				}
				else {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/HeroesModule.hx:420: characters 32-83)");
				}
				
				int percentage = ( (global::haxe.lang.Runtime.eq((object) (global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(skillEffectData).__get(0))), (object) ("abilAddBoost"))) ? (1) : (100) );
				return ((int) ((this.calculateHeroSkillPower(hero) * percentage)) );
			}
		}


		/// <summary>
		/// Same scaling as convertHeroSkillPower but for a skill id and fusion count given
		/// directly, so no owned hero is needed.
		/// </summary>
		public virtual  int calculateSkillPowerForView(string skillId, int fusionCounter)
		{
			unchecked
			{
				object skillEffectData = this.context.defs._get(new global::haxe.root.Array(new object[]{"heroSkills", skillId, "effect"}));
				if (( skillEffectData != null )) {
				}
				else {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/HeroesModule.hx:431: characters 32-83)");
				}
				
				int percentage = ( (global::haxe.lang.Runtime.eq((object) (global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(skillEffectData).__get(0))), (object) ("abilAddBoost"))) ? (1) : (100) );
				return ((int) ((this.calculateSkillPower(skillId, fusionCounter) * percentage)) );
			}
		}


		/// <summary>
		/// Reads the hero's skill id from defs and its fusionCounter (0 when absent) and delegates
		/// to calculateSkillPower.
		/// </summary>
		public virtual  double calculateHeroSkillPower(object hero)
		{
			unchecked
			{
				string skillId = global::haxe.lang.Runtime.toString(this.context.defs._get(new global::haxe.root.Array(new object[]{"heroes", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(hero, "heroId", 138734197, true)), "skillId"})));
				if (( skillId != null )) {
				}
				else {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/HeroesModule.hx:441: characters 22-74)");
				}
				
				int fusionCounter = ( (( global::haxe.root.Reflect.hasField(hero, "fusionCounter") )) ? (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(hero, "fusionCounter", 245947224, true))) : (0) );
				return this.calculateSkillPower(skillId, fusionCounter);
			}
		}


		/// <summary>
		/// Returns the skill value for a fusion count. The effect type is the first field name of
		/// the skill's effect object; abilAddBoost reads its addition array, the other listed types
		/// read a multiplier array. The index is fusionCounter clamped to the last entry, e.g.
		/// multipliers [1.1,1.2,1.3] at fusion 5 yield 1.3. Unlisted effect types return 0.
		/// </summary>
		public virtual  double calculateSkillPower(string skillId, int fusionCounter)
		{
			unchecked
			{
				object skillEffectData = this.context.defs._get(new global::haxe.root.Array(new object[]{"heroSkills", skillId, "effect"}));
				if (( skillEffectData != null )) {
				}
				else {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/HeroesModule.hx:467: characters 15-66)");
				}
				
				string skillEffectType = global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(skillEffectData).__get(0));
				if (string.Equals(skillEffectType, "abilAddBoost")) {
					object effect = global::haxe.lang.Runtime.getField(skillEffectData, "abilAddBoost", 622336102, true);
					return ( ( fusionCounter >= ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(effect, "addition", 675245308, true)) ).length ) ? (((double) (global::haxe.lang.Runtime.toInt(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(effect, "addition", 675245308, true)) ).__get(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(effect, "addition", 675245308, true)) ).length - 1))) )) : (((double) (global::haxe.lang.Runtime.toInt(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(effect, "addition", 675245308, true)) ).__get(fusionCounter))) )) );
				}
				
				if (string.Equals(skillEffectType, "abilMultBoost")) {
					object effect1 = global::haxe.lang.Runtime.getField(skillEffectData, "abilMultBoost", 1629511023, true);
					return ( ( fusionCounter >= ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(effect1, "multiplier", 18409345, true)) ).length ) ? (global::haxe.lang.Runtime.toDouble(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(effect1, "multiplier", 18409345, true)) ).__get(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(effect1, "multiplier", 18409345, true)) ).length - 1))) : (global::haxe.lang.Runtime.toDouble(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(effect1, "multiplier", 18409345, true)) ).__get(fusionCounter))) );
				}
				
				if (string.Equals(skillEffectType, "rangeBuildingBoost")) {
					object effect2 = global::haxe.lang.Runtime.getField(skillEffectData, "rangeBuildingBoost", 1528064018, true);
					return ( ( fusionCounter >= ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(effect2, "multiplier", 18409345, true)) ).length ) ? (global::haxe.lang.Runtime.toDouble(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(effect2, "multiplier", 18409345, true)) ).__get(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(effect2, "multiplier", 18409345, true)) ).length - 1))) : (global::haxe.lang.Runtime.toDouble(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(effect2, "multiplier", 18409345, true)) ).__get(fusionCounter))) );
				}
				
				if (string.Equals(skillEffectType, "resGenIncrease")) {
					object effect3 = global::haxe.lang.Runtime.getField(skillEffectData, "resGenIncrease", 664142578, true);
					return ( ( fusionCounter >= ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(effect3, "multiplier", 18409345, true)) ).length ) ? (global::haxe.lang.Runtime.toDouble(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(effect3, "multiplier", 18409345, true)) ).__get(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(effect3, "multiplier", 18409345, true)) ).length - 1))) : (global::haxe.lang.Runtime.toDouble(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(effect3, "multiplier", 18409345, true)) ).__get(fusionCounter))) );
				}
				
				if (string.Equals(skillEffectType, "rewardIncrease")) {
					object effect4 = global::haxe.lang.Runtime.getField(skillEffectData, "rewardIncrease", 1266981457, true);
					return ( ( fusionCounter >= ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(effect4, "multiplier", 18409345, true)) ).length ) ? (global::haxe.lang.Runtime.toDouble(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(effect4, "multiplier", 18409345, true)) ).__get(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(effect4, "multiplier", 18409345, true)) ).length - 1))) : (global::haxe.lang.Runtime.toDouble(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(effect4, "multiplier", 18409345, true)) ).__get(fusionCounter))) );
				}
				
				if (string.Equals(skillEffectType, "safeboxIncrease")) {
					object effect5 = global::haxe.lang.Runtime.getField(skillEffectData, "safeboxIncrease", 741397696, true);
					return ( ( fusionCounter >= ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(effect5, "multiplier", 18409345, true)) ).length ) ? (global::haxe.lang.Runtime.toDouble(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(effect5, "multiplier", 18409345, true)) ).__get(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(effect5, "multiplier", 18409345, true)) ).length - 1))) : (global::haxe.lang.Runtime.toDouble(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(effect5, "multiplier", 18409345, true)) ).__get(fusionCounter))) );
				}
				
				if (string.Equals(skillEffectType, "unitBoost")) {
					object effect6 = global::haxe.lang.Runtime.getField(skillEffectData, "unitBoost", 903556607, true);
					return ( ( fusionCounter >= ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(effect6, "multiplier", 18409345, true)) ).length ) ? (global::haxe.lang.Runtime.toDouble(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(effect6, "multiplier", 18409345, true)) ).__get(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(effect6, "multiplier", 18409345, true)) ).length - 1))) : (global::haxe.lang.Runtime.toDouble(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(effect6, "multiplier", 18409345, true)) ).__get(fusionCounter))) );
				}
				
				return ((double) (0) );
			}
		}


		/// <summary>
		/// Returns an object with the hero level cap for a rarity and the reason for it. The cap is
		/// the lower of the rarity's top level (levels length − 1) and the mercenary center's
		/// maxHeroLevel; when the center is lower, the reason carries the first center level that
		/// would raise the cap.
		/// </summary>
		public virtual  object getMaxHeroLevel(string rarity)
		{
			unchecked
			{
				global::haxe.root.Array levelsDef = ((global::haxe.root.Array) (this.context.defs._get(new global::haxe.root.Array(new object[]{"heroBoost", rarity, "levels"}))) );
				global::haxe.root.Array heroLevels = null;
				if (( levelsDef != null )) {
					heroLevels = levelsDef;
				}
				else {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/HeroesModule.hx:504: characters 27-76)");
				}
				
				int heroConfigMaxLevel = ( heroLevels.length - 1 );
				bool appropriateMercCenterLevelExists = false;
				int mercCenterLevel = default(int);
				// A stored level of -1 or an absent one leaves mercCenterLevel at 0 and marks the
				// stored level as unusable.
				object storedMercCenterLevel = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "mercenaryCenterLevel"}));
				if (( storedMercCenterLevel != null )) {
					int storedLevel = global::haxe.lang.Runtime.toInt(storedMercCenterLevel);
					if (( storedLevel != -1 )) {
						appropriateMercCenterLevelExists = true;
						mercCenterLevel = storedLevel;
					}
					
				}
				
				object mercenaryCenterDefLike = this.context.defs._get(new global::haxe.root.Array(new object[]{"mapItems", "mercenaryCenter"}));
				if (( mercenaryCenterDefLike != null )) {
				}
				else {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/HeroesModule.hx:515: characters 28-92)");
				}
				
				object mercenaryCenterDef = global::evtedor.CastTools.to_MercenaryCenterDef(mercenaryCenterDefLike);
				global::haxe.root.Array levelsCount = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(mercenaryCenterDef, "levels", 609205871, true)) );
				// The center level is clamped to the last entry of the mercenary center's levels
				// table.
				int mercLevel = ((int) (global::haxe.lang.Runtime.getField_f(levelsCount.__get(( (mercCenterLevel < levelsCount.length) ? mercCenterLevel : (levelsCount.length - 1) )), "maxHeroLevel", 1178174438, true)) );
				// Without a usable stored center level the center's cap is one below center level
				// 0's maxHeroLevel.
				if (( ! (appropriateMercCenterLevelExists) )) {
					(mercLevel)--;
				}
				
				// Example: hero levels length 31 gives a rarity cap of 30; center level 2 with
				// maxHeroLevel 20 and level 3 with 25 returns level 20 and reason
				// MercenaryCenter(3). When no higher center level raises the cap, f ends at the
				// table length.
				if (( heroConfigMaxLevel > mercLevel )) {
					int f = ( mercCenterLevel + 1 );
					global::haxe.root.Array mercenaryLevels = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(mercenaryCenterDef, "levels", 609205871, true)) );
					while (( f < mercenaryLevels.length )) {
						if (( global::haxe.lang.Runtime.compare((int) (global::haxe.lang.Runtime.getField_f(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(mercenaryCenterDef, "levels", 609205871, true)) ).__get(f), "maxHeroLevel", 1178174438, true)), mercLevel) > 0 )) {
							break;
						}
						
						f++;
					}
					
					global::evtedor.modules.heroModule.MaxHeroLevelReason reason = global::evtedor.modules.heroModule.MaxHeroLevelReason.MercenaryCenter(f);
					return new global::haxe.lang.DynamicObject(new int[]{2090667972}, new object[]{reason}, new int[]{1919096196}, new double[]{((double) (mercLevel) )});
				}
				else {
					global::evtedor.modules.heroModule.MaxHeroLevelReason reason1 = global::evtedor.modules.heroModule.MaxHeroLevelReason.Rarity;
					return new global::haxe.lang.DynamicObject(new int[]{2090667972}, new object[]{reason1}, new int[]{1919096196}, new double[]{((double) (heroConfigMaxLevel) )});
				}
				
			}
		}


		/// <summary>
		/// Applies a boost computed by calculateHeroBoost, which throws before any change if the
		/// input is invalid. It then spends the gold cost, writes the new exp and level, queues
		/// boostClanHero when in a clan, consumes the consumables, deletes each sacrificed hero and
		/// its stored parts, and pushes a BoostHero event with the number of levels gained. The
		/// result from calculateHeroBoost is returned unchanged.
		/// </summary>
		public virtual  object boostHero(string heroId, object consumables, global::haxe.root.Array heroes, double time, bool spendReal)
		{
			unchecked
			{
				object boostResult = this.calculateHeroBoost(heroId, consumables, heroes);
				// Gold is spent through the player module with a HeroBoost reason; spendReal is
				// passed on to it.
				this.context.modules.player.spendResources(global::haxe.root._DynamicObject.DynamicObject_Impl_.make("gold", ((object) ((int) (global::haxe.lang.Runtime.getField_f(boostResult, "goldCost", 2052410637, true)) ) )), global::evtedor.ResourceChangeReason.HeroBoost(heroId), ((object) (spendReal) ));
				this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "heroes", heroId, "exp"}), ((object) (global::haxe.lang.Runtime.getField_f(boostResult, "newExp", 1905750045, true)) ));
				this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "heroes", heroId, "level"}), ((object) (global::haxe.lang.Runtime.getField_f(boostResult, "newLevel", 363682052, true)) ));
				if (( ! ((global::haxe.lang.Runtime.eq((object) (global::haxe.lang.Runtime.toString(this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "clanId"})))), (object) (default(string)))) ) )) {
					global::haxe.root.Array args = new global::haxe.root.Array(new object[]{heroId, ((int) (global::haxe.lang.Runtime.getField_f(boostResult, "newExp", 1905750045, true)) ), ((int) (global::haxe.lang.Runtime.getField_f(boostResult, "newLevel", 363682052, true)) )});
					this.context.serverCommands.changes.push(global::elravan.core.Change.ExecuteServerCommand("boostClanHero", args));
				}
				
				{
					int consumableIndex = 0;
					global::haxe.root.Array consumableIds = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(consumables);
					while (( consumableIndex < consumableIds.length )) {
						string k = global::haxe.lang.Runtime.toString(consumableIds.__get(consumableIndex));
						consumableIndex++;
						// removeHeroBoostConsumable throws when stock is short; gold and the
						// hero's new exp are already written at that point.
						this.removeHeroBoostConsumable(k, ((int) (global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(consumables, k))) ));
					}
					
				}
				
				{
					int heroIndex = 0;
					while (( heroIndex < heroes.length )) {
						string v = global::haxe.lang.Runtime.toString(heroes.__get(heroIndex));
						heroIndex++;
						// Each sacrificed hero is fully removed through removeHero before its
						// parts entry is deleted.
						this.removeHero(v, time);
						this.context.storage._delete(new global::haxe.root.Array(new object[]{"self", "heroParts", v}));
					}
					
				}
				
				this.context.commandEvents.events.push(global::evtedor.Event.BoostHero(heroId, ((int) (global::haxe.lang.Runtime.getField_f(boostResult, "newLevel", 363682052, true)) ) - ((int) (global::haxe.lang.Runtime.getField_f(boostResult, "oldLevel", 1496199005, true)) )));
				return boostResult;
			}
		}


		/// <summary>
		/// Deletes an owned hero: moveHeroToStorage first detaches it from the map and every squad,
		/// then its clan-war squad slot is cleared, then the hero record is deleted.
		/// </summary>
		public virtual  void removeHero(string heroId, double time)
		{
			unchecked
			{
				global::evtedor.modules.HeroesModule self = this;
				this.moveHeroToStorage(time, heroId);
				object clanWarSquads = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "clanWarSquads"}));
				if (( clanWarSquads != null )) {
					bool heroFound = false;
					int dayIndex = 0;
					global::haxe.root.Array days = global::haxe.root.Reflect.fields(clanWarSquads);
					while (( dayIndex < days.length )) {
						string day = global::haxe.lang.Runtime.toString(days.__get(dayIndex));
						dayIndex++;
						object daySquads = global::haxe.root.Reflect.field(clanWarSquads, day);
						int squadIndex = 0;
						global::haxe.root.Array squadIds = global::haxe.root.Reflect.fields(daySquads);
						while (( squadIndex < squadIds.length )) {
							string squdIndentifier = global::haxe.lang.Runtime.toString(squadIds.__get(squadIndex));
							squadIndex++;
							object squad = global::haxe.root.Reflect.field(daySquads, squdIndentifier);
							// The scan stops at the first clan-war squad naming the hero, across
							// all days, so only one slot is cleared.
							if (global::haxe.root.Reflect.hasField(squad, "heroId")) {
								if (global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(squad, "heroId", 138734197, true)), heroId)) {
									heroFound = true;
									self.context.storage._delete(new global::haxe.root.Array(new object[]{"self", "clanWarSquads", day, squdIndentifier, "heroId"}));
								}
								
							}
							
							if (heroFound) {
								break;
							}
						}
						
						if (heroFound) {
							break;
						}
					}
					
				}
				
				this.context.storage._delete(new global::haxe.root.Array(new object[]{"self", "heroes", heroId}));
			}
		}


		/// <summary>
		/// Returns the exp a hero is worth when sacrificed: its exp × heroSacrificeExpMultiplier
		/// (truncated), plus partSacrificeExp for every part in requiredParts entries
		/// 0..fusionCounter, plus partSacrificeExp for each stored loose part. Example: exp 1000,
		/// multiplier 0.5 → 500; fusionCounter 1, requiredParts [10,20,…], partSacrificeExp 3 →
		/// (10+20) × 3 = 90; 4 stored parts → 12; total 602.
		/// </summary>
		public virtual  int calculateHeroSacrificeExp(string heroId)
		{
			unchecked
			{
				string rarity = global::haxe.lang.Runtime.toString(this.context.defs._get(new global::haxe.root.Array(new object[]{"heroes", heroId, "rarity"})));
				if (( rarity != null )) {
				}
				else {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/HeroesModule.hx:584: characters 21-67)");
				}
				
				global::haxe.root.Array heroPartsCountSettings = ((global::haxe.root.Array) (this.context.defs._get(new global::haxe.root.Array(new object[]{"heroPartSettings", rarity, "requiredParts"}))) );
				if (( heroPartsCountSettings != null )) {
				}
				else {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/HeroesModule.hx:585: characters 28-91)");
				}
				
				object heroPartCountSacrigficeExp = this.context.defs._get(new global::haxe.root.Array(new object[]{"heroPartSettings", rarity, "partSacrificeExp"}));
				int heroPartCountSacrigficeExpResult = default(int);
				if (( heroPartCountSacrigficeExp != null )) {
					heroPartCountSacrigficeExpResult = global::haxe.lang.Runtime.toInt(heroPartCountSacrigficeExp);
				}
				else {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/HeroesModule.hx:586: characters 31-97)");
				}
				
				object hero = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "heroes", heroId}));
				if (( hero != null )) {
				}
				else {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/HeroesModule.hx:587: characters 19-66)");
				}
				
				int result = default(int);
				result = ((int) ((((int) (((int) (global::haxe.lang.Runtime.getField_f(hero, "exp", 5049501, true)) )) * global::haxe.lang.Runtime.toDouble(this.context.defs._get(new global::haxe.root.Array(new object[]{"commonVariables", "heroSacrificeExpMultiplier"}))))) ) );
				int fusionIndex = 0;
				// The limit is fusionCounter + 1, so an unfused hero still counts
				// requiredParts[0], the parts that created it.
				int fusionLimit = ( (( global::haxe.root.Reflect.hasField(hero, "fusionCounter") )) ? (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(hero, "fusionCounter", 245947224, true))) : (0) ) + 1;
				while (( fusionIndex < fusionLimit )) {
					result = (result + (global::haxe.lang.Runtime.toInt(heroPartsCountSettings.__get(fusionIndex++)) * heroPartCountSacrigficeExpResult));
				}
				
				object hero_parts = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "heroParts", heroId}));
				// A hero with no parts entry adds nothing here.
				result = (result + (((int) (global::haxe.lang.Runtime.toInt(( (( hero_parts != default(object) )) ? (hero_parts) : ( ((object) (0) ) ) ))) ) * heroPartCountSacrigficeExpResult));
				return result;
			}
		}


		/// <summary>
		/// Computes a boost without changing storage: total exp from consumables and sacrificed
		/// heroes is added, capped at the max level's requiredExp, and levels are walked while gold
		/// is charged pro rata per level. Returns newLevel, newExp, oldLevel, goldCost and the
		/// hero's prior exp. Throws when nothing is offered, when defs are missing, or when the
		/// hero is already at its cap.
		/// </summary>
		public virtual  object calculateHeroBoost(string heroId, object consumables, global::haxe.root.Array heroes)
		{
			unchecked
			{
				if (( (global::haxe.root.Reflect.fields(consumables).length == 0) && (heroes.length == 0) )) {
					throw global::haxe.lang.HaxeException.wrap("не выбраны расходники или герои для жертвы");
				}
				
				object hero = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "heroes", heroId}));
				if (( hero != null )) {
				}
				else {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/HeroesModule.hx:608: characters 19-66)");
				}
				
				string rarity = global::haxe.lang.Runtime.toString(this.context.defs._get(new global::haxe.root.Array(new object[]{"heroes", heroId, "rarity"})));
				if (( rarity != null )) {
				}
				else {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/HeroesModule.hx:609: characters 21-67)");
				}
				
				object maxHeroLevelInfo = this.getMaxHeroLevel(rarity);
				int maxHeroLevel = ((int) (global::haxe.lang.Runtime.getField_f(maxHeroLevelInfo, "level", 1919096196, true)) );
				if (( global::haxe.lang.Runtime.compare((int) (global::haxe.lang.Runtime.getField_f(hero, "level", 1919096196, true)), (int) maxHeroLevel) >= 0 )) {
					throw global::haxe.lang.HaxeException.wrap("герой достиг максимального уровня");
				}
				
				int addedExp = 0;
				{
					int consumableIndex = 0;
					global::haxe.root.Array consumableIds = global::haxe.root.Reflect.fields(consumables);
					while (( consumableIndex < consumableIds.length )) {
						string id = global::haxe.lang.Runtime.toString(consumableIds.__get(consumableIndex));
						consumableIndex++;
						int count = ((int) (global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(consumables, id))) );
						// Each consumable id must define exp in heroBoostConsumables; the stock is
						// not checked here, only in removeHeroBoostConsumable.
						object consumableExpLike = this.context.defs._get(new global::haxe.root.Array(new object[]{"heroBoostConsumables", id, "exp"}));
						int consumableExp = 0;
						if (( consumableExpLike != null )) {
							consumableExp = global::haxe.lang.Runtime.toInt(consumableExpLike);
						}
						else {
							throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/HeroesModule.hx:619: characters 24-87)");
						}
						
						addedExp = (addedExp + (((int) (consumableExp) ) * count));
					}
					
				}
				
				{
					int heroIndex = 0;
					while (( heroIndex < heroes.length )) {
						string id1 = global::haxe.lang.Runtime.toString(heroes.__get(heroIndex));
						heroIndex++;
						addedExp = (addedExp + this.calculateHeroSacrificeExp(id1));
					}
					
				}
				
				object levelsDef = this.context.defs._get(new global::haxe.root.Array(new object[]{"heroBoost", rarity, "levels"}));
				if (( levelsDef != null )) {
				}
				else {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/HeroesModule.hx:627: characters 21-70)");
				}
				
				global::haxe.root.Array heroLevelsBonus = ((global::haxe.root.Array) (levelsDef) );
				int resultHeroExp = ((int) (global::haxe.lang.Runtime.getField_f(heroLevelsBonus.__get(maxHeroLevel), "requiredExp", 231610494, true)) );
				int heroExp = ((int) ((((int) (((int) (global::haxe.lang.Runtime.getField_f(hero, "exp", 5049501, true)) )) + addedExp )) ) );
				// Exp above the cap level's requiredExp is discarded.
				int newExp = ( (resultHeroExp < heroExp) ? (resultHeroExp) : (heroExp) );
				int newLevel = ((int) (global::haxe.lang.Runtime.getField_f(hero, "level", 1919096196, true)) );
				int oldExp = ((int) (global::haxe.lang.Runtime.getField_f(hero, "exp", 5049501, true)) );
				int goldCost = 0;
				// Example: level 1, exp 100, requiredExp 100/300/600 for levels 1/2/3, cap 3, 300
				// added → newExp 400. Level 1: used 300−100 = 200 of a 200 span, so its full
				// boostGoldCost is charged and level becomes 2. Level 2: used 400−300 = 100 of
				// 300, so a third of its cost; 400 < 600 stops at level 2.
				while (( newLevel < maxHeroLevel )) {
					object levelInfo = heroLevelsBonus.__get(newLevel);
					object nextLevelInfo = heroLevelsBonus.__get((newLevel + 1));
					int nextLevelExp = ((int) ((((int) (global::haxe.lang.Runtime.getField_f(nextLevelInfo, "requiredExp", 231610494, true)) )) ) );
					int nextAddedExp = ( (nextLevelExp < newExp) ? (nextLevelExp) : (newExp) );
					int currentLevelRequiredExp = ((int) (global::haxe.lang.Runtime.getField_f(levelInfo, "requiredExp", 231610494, true)) );
					int fullRequiredLevelExp = (nextLevelExp - currentLevelRequiredExp);
					int willBeUsedLevelExp = (nextAddedExp - oldExp);
					// Each level's gold share is truncated separately before being summed.
					goldCost = (goldCost + ((int) ((((int) (global::haxe.lang.Runtime.getField_f(levelInfo, "boostGoldCost", 1627360080, true)) ) * ((double) ((((double) (willBeUsedLevelExp) ) / fullRequiredLevelExp)) )) )));
					oldExp = (oldExp + willBeUsedLevelExp);
					if (( global::haxe.lang.Runtime.compare((int) newExp, (int) nextLevelExp) < 0 )) {
						break;
					}
					
					(newLevel)++;
				}
				
				return new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{363682052, 1395772982, 1496199005, 1905750045, 2052410637}, new double[]{((double) (newLevel) ), ((double) (((int) (global::haxe.lang.Runtime.getField_f(hero, "exp", 5049501, true)) )) ), ((double) (((int) (global::haxe.lang.Runtime.getField_f(hero, "level", 1919096196, true)) )) ), ((double) (newExp) ), ((double) (goldCost) )});
			}
		}


		/// <summary>
		/// Adds count to the stored stock, treating a missing entry as 0; a negative count lowers
		/// it without a floor check.
		/// </summary>
		public virtual  void addHeroBoostConsumables(string id, int count)
		{
			unchecked
			{
				object storedAmount = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "heroBoostConsumables", id}));
				object amount = ( (( storedAmount != null )) ? (storedAmount) : (((object) (0) )) );
				this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "heroBoostConsumables", id}), ((object) (( global::haxe.lang.Runtime.toInt(amount) + count )) ));
			}
		}


		/// <summary>
		/// Throws when the stock is below amount; a stock that reaches exactly 0 has its key
		/// deleted instead of storing 0.
		/// </summary>
		public virtual  void removeHeroBoostConsumable(string id, int amount)
		{
			unchecked
			{
				object storedAmount = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "heroBoostConsumables", id}));
				object boostConsumablesAmountObj = ( (( storedAmount != null )) ? (storedAmount) : (((object) (0) )) );
				int boostConsumablesAmount = ((int) (global::haxe.lang.Runtime.toInt(boostConsumablesAmountObj)) );
				if (( boostConsumablesAmount < amount )) {
					throw global::haxe.lang.HaxeException.wrap(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat("Нехватает расходника ", id), " ("), global::haxe.lang.Runtime.toString((object) boostConsumablesAmount)), " < "), global::haxe.lang.Runtime.toString((object) amount)), ")"));
				}
				
				int restAmount = ( boostConsumablesAmount - amount );
				if (( restAmount == 0 )) {
					this.context.storage._delete(new global::haxe.root.Array(new object[]{"self", "heroBoostConsumables", id}));
				}
				else {
					this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "heroBoostConsumables", id}), ((object) (restAmount) ));
				}
				
			}
		}


		/// <summary>
		/// Adds parts for heroId and spends them greedily: the first requiredParts entry creates
		/// the hero, later entries pay for each next fusion, and once maxFusionCount is reached all
		/// remaining parts become ceil(rest / numPartsForConsumable) boost consumables. Leftover
		/// parts are stored. The result holds the added amount and a kind describing what happened.
		/// </summary>
		public virtual  object addHeroParts(string heroId, int addedAmount)
		{
			unchecked
			{
				object storedParts = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "heroParts", heroId}));
				object heroPartsObj = ( (( storedParts != null )) ? (storedParts) : (((object) (0) )) );
				int heroParts = ((int) (global::haxe.lang.Runtime.toInt(heroPartsObj)) );
				int restAmount = ( heroParts + addedAmount );
				string rarity = global::haxe.lang.Runtime.toString(this.context.defs._get(new global::haxe.root.Array(new object[]{"heroes", heroId, "rarity"})));
				if (( rarity != null )) {
				}
				else {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/HeroesModule.hx:686: characters 21-67)");
				}
				
				object rarityConfig = this.context.defs._get(new global::haxe.root.Array(new object[]{"heroPartSettings", rarity}));
				if (( rarityConfig != null )) {
				}
				else {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/HeroesModule.hx:687: characters 27-76)");
				}
				
				object result = new global::haxe.lang.DynamicObject(new int[]{1191829844}, new object[]{global::evtedor.modules.heroModule.AddHeroPartsResultKind.AddedParts}, new int[]{1426264536}, new double[]{((double) (addedAmount) )});
				// The hero record is re-read from storage on every pass so each iteration sees the
				// hero created or fused by the previous one.
				while (( restAmount > 0 )) {
					object storedHero = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "heroes", heroId}));
					object hero = ( (( storedHero != null )) ? (storedHero) : (default(object)) );
					if (( hero == default(object) )) {
						// Example: with no hero and requiredParts[0] = 10, a total of 25 creates
						// the hero and leaves 15 for fusion checks.
						int firstRequiredPartsCount = global::haxe.lang.Runtime.toInt(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(rarityConfig, "requiredParts", 1981421377, true)) ).__get(0));
						if (( restAmount < firstRequiredPartsCount )) {
							break;
						}
						
						restAmount = ( restAmount - firstRequiredPartsCount );
						this.addNewHero(heroId, default(object));
						global::haxe.lang.Runtime.setField(result, "kind", 1191829844, global::evtedor.modules.heroModule.AddHeroPartsResultKind.AddedHero);
					}
					else {
						int fusedCount = ( (( global::haxe.root.Reflect.hasField(hero, "fusionCounter") )) ? (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(hero, "fusionCounter", 245947224, true))) : (0) );
						object maxFusionCountLike = this.context.defs._get(new global::haxe.root.Array(new object[]{"heroBoost", rarity, "maxFusionCount"}));
						int maxFusionCount = 0;
						if (( maxFusionCountLike != null )) {
							maxFusionCount = global::haxe.lang.Runtime.toInt(maxFusionCountLike);
						}
						else {
							throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/HeroesModule.hx:717: characters 37-94)");
						}
						
						if (( fusedCount < maxFusionCount )) {
							global::haxe.root.Array requiredPartsCounts = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(rarityConfig, "requiredParts", 1981421377, true)) );
							int nextFusion = ( fusedCount + 1 );
							// The next fusion's cost index is clamped to the last entry; e.g.
							// stored 5 + added 40 with fusion 0 and requiredParts [10,20,30] pays
							// 20 for fusion 1, leaves 25, then stops because 25 < 30.
							int requiredPartsCount = global::haxe.lang.Runtime.toInt(requiredPartsCounts.__get(( (nextFusion < requiredPartsCounts.length) ? nextFusion : (requiredPartsCounts.length - 1) )));
							if (( restAmount < requiredPartsCount )) {
								break;
							}
							
							restAmount = ( restAmount - requiredPartsCount );
							this.fuseHero(hero);
							global::evtedor.modules.heroModule.AddHeroPartsResultKind currentKind = ((global::evtedor.modules.heroModule.AddHeroPartsResultKind) (global::haxe.lang.Runtime.getField(result, "kind", 1191829844, true)) );
							// A kind already at index 2 has its count raised by one; any other
							// kind, including AddedHero, becomes FusedHero(1).
							global::haxe.lang.Runtime.setField(result, "kind", 1191829844, ( ( currentKind.index == 2 ) ? (global::evtedor.modules.heroModule.AddHeroPartsResultKind.FusedHero(( global::haxe.lang.Runtime.toInt(currentKind.@params[0]) + 1 ))) : (global::evtedor.modules.heroModule.AddHeroPartsResultKind.FusedHero(1)) ));
						}
						else {
							// At the fusion cap every remaining part becomes consumables, rounding
							// up; e.g. 25 parts with 10 per consumable gives 3.
							int neededConsumablesCount = ((int) (System.Math.Ceiling(((double) (restAmount) ) / ((double) (((int) (global::haxe.lang.Runtime.getField_f(rarityConfig, "numPartsForConsumable", 531106738, true)) )) ))) );
							this.addHeroBoostConsumables(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(rarityConfig, "consumableId", 103682910, true)), neededConsumablesCount);
							restAmount = 0;
							// The consumable grant is merged into a prior fusion result, or
							// replaces a plain AddedParts kind; an AddedHero kind stays as it is.
							if (( ((global::evtedor.modules.heroModule.AddHeroPartsResultKind) (global::haxe.lang.Runtime.getField(result, "kind", 1191829844, true)) ).index == 2 )) {
								global::haxe.lang.Runtime.setField(result, "kind", 1191829844, global::evtedor.modules.heroModule.AddHeroPartsResultKind.FusedAndConsumable(global::haxe.lang.Runtime.toInt(global::haxe.root.Type.enumParameters(global::haxe.lang.Runtime.getField(result, "kind", 1191829844, true)).__get(0)), global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(rarityConfig, "consumableId", 103682910, true)), neededConsumablesCount));
							}
							else if (( ((object) (global::haxe.lang.Runtime.getField(result, "kind", 1191829844, true)) ) == ((object) (global::evtedor.modules.heroModule.AddHeroPartsResultKind.AddedParts) ) )) {
								global::haxe.lang.Runtime.setField(result, "kind", 1191829844, global::evtedor.modules.heroModule.AddHeroPartsResultKind.Consumable(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(rarityConfig, "consumableId", 103682910, true)), neededConsumablesCount));
							}
							
						}
						
					}
					
				}
				
				// When everything was spent, the parts entry is deleted only if one existed
				// before; otherwise the leftover is written, replacing the old count.
				if (( restAmount == 0 )) {
					if (( heroParts > 0 )) {
						this.context.storage._delete(new global::haxe.root.Array(new object[]{"self", "heroParts", heroId}));
					}
					
				}
				else {
					this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "heroParts", heroId}), ((object) (restAmount) ));
				}
				
				return result;
			}
		}


		/// <summary>
		/// Converts an addHeroParts result into a plain object with heroId, wholeHero, the added
		/// amount and a kind object chosen by variant index: indexes 0 and 1 set a single true
		/// flag, 2 carries a fusion count, 3 a consumable id and count, 4 a fused count with a
		/// consumable id and count. An unknown index leaves the kind null.
		/// </summary>
		public virtual  object convertAddHeroPartsResult(string heroId, bool wholeHero, object result)
		{
			unchecked
			{
				global::evtedor.modules.heroModule.AddHeroPartsResultKind resultKind = ((global::evtedor.modules.heroModule.AddHeroPartsResultKind) (global::haxe.lang.Runtime.getField(result, "kind", 1191829844, true)) );
				object abstractResultKind = default(object);
				switch (resultKind.index) {
					case 0:
					{
						abstractResultKind = new global::haxe.lang.DynamicObject(new int[]{1315173440}, new object[]{true}, new int[]{}, new double[]{});
						break;
					}
					
					
					case 1:
					{
						abstractResultKind = new global::haxe.lang.DynamicObject(new int[]{697407706}, new object[]{true}, new int[]{}, new double[]{});
						break;
					}
					
					
					case 2:
					{
						abstractResultKind = new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{73674557}, new double[]{((int) (global::haxe.lang.Runtime.toInt(resultKind.@params[0])) )});
						break;
					}
					
					
					case 3:
					{
						object consumable = new global::haxe.lang.DynamicObject(new int[]{23515}, new object[]{global::haxe.lang.Runtime.toString(resultKind.@params[0])}, new int[]{1248019663}, new double[]{((int) (global::haxe.lang.Runtime.toInt(resultKind.@params[1])) )});
						abstractResultKind = new global::haxe.lang.DynamicObject(new int[]{1612784803}, new object[]{consumable}, new int[]{}, new double[]{});
						break;
					}
					
					
					case 4:
					{
						object fusedAndConsumable = new global::haxe.lang.DynamicObject(new int[]{103682910}, new object[]{global::haxe.lang.Runtime.toString(resultKind.@params[1])}, new int[]{1399546411, 1794695468}, new double[]{((int) (global::haxe.lang.Runtime.toInt(resultKind.@params[0])) ), ((int) (global::haxe.lang.Runtime.toInt(resultKind.@params[2])) )});
						abstractResultKind = new global::haxe.lang.DynamicObject(new int[]{514997943}, new object[]{fusedAndConsumable}, new int[]{}, new double[]{});
						break;
					}
					
					
					default:
					{
						break;
					}
					
				}
				
				int amount = ((int) (global::haxe.lang.Runtime.getField_f(result, "amount", 1426264536, true)) );
				return new global::haxe.lang.DynamicObject(new int[]{138734197, 142895325, 1483513041}, new object[]{heroId, abstractResultKind, wholeHero}, new int[]{1426264536}, new double[]{((double) (amount) )});
			}
		}


		/// <summary>
		/// Starts a death cooldown by storing deathEndTime = time + heroDeathCooldowns[rarity]; the
		/// rarity and its cooldown must exist in defs.
		/// </summary>
		public virtual  void markHeroDead(double time, string heroId)
		{
			unchecked
			{
				string rarity = global::haxe.lang.Runtime.toString(this.context.defs._get(new global::haxe.root.Array(new object[]{"heroes", heroId, "rarity"})));
				if (( rarity != null )) {
				}
				else {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/HeroesModule.hx:789: characters 21-67)");
				}
				
				object cooldownLike = this.context.defs._get(new global::haxe.root.Array(new object[]{"heroDeathCooldowns", rarity}));
				int cooldown = 0;
				if (( cooldownLike != null )) {
					cooldown = global::haxe.lang.Runtime.toInt(cooldownLike);
				}
				else {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/HeroesModule.hx:790: characters 23-74)");
				}
				
				this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "heroes", heroId, "deathEndTime"}), ((double) (( time + cooldown )) ));
			}
		}


		/// <summary>
		/// Ends a hero's death early. The remaining time is truncated to an int; if positive, its
		/// price from resourceExchange.exchangeTime(remaining, full cooldown) is spent in the
		/// "real" resource. deathEndTime is then deleted, and a cooldown that has already expired
		/// is cleared at no cost. Throws when the hero has no deathEndTime.
		/// </summary>
		public virtual  void speedUpHeroDeath(double time, string heroId)
		{
			unchecked
			{
				object deathEndTimeLike = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "heroes", heroId, "deathEndTime"}));
				double deathEndTimeObj = 0;
				if (( deathEndTimeLike != null )) {
					deathEndTimeObj = global::haxe.lang.Runtime.toDouble(deathEndTimeLike);
				}
				else {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/HeroesModule.hx:795: characters 22-82)");
				}
				
				int restTime = ((int) ((deathEndTimeObj - time)) );
				if (( restTime > 0 )) {
					string rarity = global::haxe.lang.Runtime.toString(this.context.defs._get(new global::haxe.root.Array(new object[]{"heroes", heroId, "rarity"})));
					if (( rarity != null )) {
					}
					else {
						throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/HeroesModule.hx:798: characters 25-71)");
					}
					
					object cooldownLike = this.context.defs._get(new global::haxe.root.Array(new object[]{"heroDeathCooldowns", rarity}));
					int cooldown = 0;
					if (( cooldownLike != null )) {
						cooldown = global::haxe.lang.Runtime.toInt(cooldownLike);
					}
					else {
						throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/HeroesModule.hx:799: characters 27-78)");
					}
					
					int price = this.context.modules.resourceExchange.exchangeTime(restTime, cooldown);
					this.context.modules.player.spendResources(global::haxe.root._DynamicObject.DynamicObject_Impl_.make("real", ((object) (price) )), global::evtedor.ResourceChangeReason.HeroDeathSpeedup(heroId), default(object));
				}
				
				this.context.storage._delete(new global::haxe.root.Array(new object[]{"self", "heroes", heroId, "deathEndTime"}));
			}
		}


		/// <summary>
		/// Clears the death cooldown without a time check or cost, and does nothing visible when
		/// none is stored.
		/// </summary>
		public virtual  void reviveHero(string heroId)
		{
			unchecked
			{
				this.context.storage._delete(new global::haxe.root.Array(new object[]{"self", "heroes", heroId, "deathEndTime"}));
			}
		}


		/// <summary>
		/// Clears the death cooldown only once time has reached deathEndTime; earlier calls throw
		/// and leave it in place.
		/// </summary>
		public virtual  void tickHeroDeath(double time, string heroId)
		{
			unchecked
			{
				object deathEndTimeLike = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "heroes", heroId, "deathEndTime"}));
				double deathEndTimeObj = 0;
				if (( deathEndTimeLike != null )) {
					deathEndTimeObj = global::haxe.lang.Runtime.toDouble(deathEndTimeLike);
				}
				else {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/HeroesModule.hx:811: characters 22-82)");
				}
				
				if (( time < deathEndTimeObj )) {
					throw global::haxe.lang.HaxeException.wrap("Время истечения смерти героя ещё не пришло");
				}
				
				this.context.storage._delete(new global::haxe.root.Array(new object[]{"self", "heroes", heroId, "deathEndTime"}));
			}
		}


		/// <summary>
		/// Returns the ids of all hero defs whose rarity equals the argument, in orderedKeys order;
		/// an unmatched rarity yields an empty array.
		/// </summary>
		public virtual  global::haxe.root.Array getHeroesByRarity(string rarity)
		{
			unchecked
			{
				global::haxe.root.Array result = new global::haxe.root.Array();
				object heroDefs = this.context.defs._get(new global::haxe.root.Array(new object[]{"heroes"}));
				int heroIndex = 0;
				global::haxe.root.Array heroIds = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(heroDefs);
				while (( heroIndex < heroIds.length )) {
					string heroId = global::haxe.lang.Runtime.toString(heroIds.__get(heroIndex));
					heroIndex++;
					if (global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.field(heroDefs, heroId), "rarity", 976735275, true)), rarity)) {
						result.push(heroId);
					}
					
				}
				
				return result;
			}
		}


		/// <summary>
		/// Grants heroId in Fuse duplicate mode with no boost.
		/// </summary>
		public virtual  void test_test_test_AddHero(string heroId)
		{
			unchecked
			{
				this.addHero(heroId, default(object), global::evtedor.modules.heroModule.AddHeroDuplicateMode.Fuse);
			}
		}


		/// <summary>
		/// Dynamic writes to the context field's hash assign it; every other name goes to the base
		/// object.
		/// </summary>
		public override   object __hx_setField(string field, int hash, object @value, bool handleProperties)
		{
			if (( hash == 427267567 )) {
				this.context = ((global::evtedor.Context) (@value) );
				return value;
			}
			
			return base.__hx_setField(field, hash, value, handleProperties);
		}


		/// <summary>
		/// Dynamic reads of a method name return a Closure bound to this instance; the context hash
		/// returns the field; unknown hashes defer to the base.
		/// </summary>
		public override   object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties)
		{
			switch (hash) {
				case 1014353742:
				{
					return new global::haxe.lang.Closure(this, "test_test_test_AddHero", 1014353742);
				}
				
				
				case 717531040:
				{
					return new global::haxe.lang.Closure(this, "getHeroesByRarity", 717531040);
				}
				
				
				case 2099570109:
				{
					return new global::haxe.lang.Closure(this, "tickHeroDeath", 2099570109);
				}
				
				
				case 1265609967:
				{
					return new global::haxe.lang.Closure(this, "reviveHero", 1265609967);
				}
				
				
				case 1250239160:
				{
					return new global::haxe.lang.Closure(this, "speedUpHeroDeath", 1250239160);
				}
				
				
				case 1214875883:
				{
					return new global::haxe.lang.Closure(this, "markHeroDead", 1214875883);
				}
				
				
				case 152506869:
				{
					return new global::haxe.lang.Closure(this, "convertAddHeroPartsResult", 152506869);
				}
				
				
				case 2029830245:
				{
					return new global::haxe.lang.Closure(this, "addHeroParts", 2029830245);
				}
				
				
				case 673884392:
				{
					return new global::haxe.lang.Closure(this, "removeHeroBoostConsumable", 673884392);
				}
				
				
				case 157971688:
				{
					return new global::haxe.lang.Closure(this, "addHeroBoostConsumables", 157971688);
				}
				
				
				case 132424323:
				{
					return new global::haxe.lang.Closure(this, "calculateHeroBoost", 132424323);
				}
				
				
				case 71266828:
				{
					return new global::haxe.lang.Closure(this, "calculateHeroSacrificeExp", 71266828);
				}
				
				
				case 1110078046:
				{
					return new global::haxe.lang.Closure(this, "removeHero", 1110078046);
				}
				
				
				case 176314557:
				{
					return new global::haxe.lang.Closure(this, "boostHero", 176314557);
				}
				
				
				case 1763957148:
				{
					return new global::haxe.lang.Closure(this, "getMaxHeroLevel", 1763957148);
				}
				
				
				case 118681018:
				{
					return new global::haxe.lang.Closure(this, "calculateSkillPower", 118681018);
				}
				
				
				case 883204436:
				{
					return new global::haxe.lang.Closure(this, "calculateHeroSkillPower", 883204436);
				}
				
				
				case 1053664116:
				{
					return new global::haxe.lang.Closure(this, "calculateSkillPowerForView", 1053664116);
				}
				
				
				case 432080545:
				{
					return new global::haxe.lang.Closure(this, "convertHeroSkillPower", 432080545);
				}
				
				
				case 694097117:
				{
					return new global::haxe.lang.Closure(this, "checkHeroAvailability", 694097117);
				}
				
				
				case 1425535359:
				{
					return new global::haxe.lang.Closure(this, "calculateHeroStats", 1425535359);
				}
				
				
				case 35587541:
				{
					return new global::haxe.lang.Closure(this, "moveHeroToStorage", 35587541);
				}
				
				
				case 429070268:
				{
					return new global::haxe.lang.Closure(this, "moveRedundantHeroesToStorage", 429070268);
				}
				
				
				case 1404876948:
				{
					return new global::haxe.lang.Closure(this, "removeHeroFromMap", 1404876948);
				}
				
				
				case 1008504484:
				{
					return new global::haxe.lang.Closure(this, "applyResGeneratorHeroBonus", 1008504484);
				}
				
				
				case 166810236:
				{
					return new global::haxe.lang.Closure(this, "getResGeneratorHeroBonus", 166810236);
				}
				
				
				case 2017384317:
				{
					return new global::haxe.lang.Closure(this, "clearHeroesFromMap", 2017384317);
				}
				
				
				case 781074515:
				{
					return new global::haxe.lang.Closure(this, "getHeroOfSquad", 781074515);
				}
				
				
				case 936360419:
				{
					return new global::haxe.lang.Closure(this, "setHeroToSquad", 936360419);
				}
				
				
				case 423217249:
				{
					return new global::haxe.lang.Closure(this, "placeHero", 423217249);
				}
				
				
				case 500185147:
				{
					return new global::haxe.lang.Closure(this, "fuseHero", 500185147);
				}
				
				
				case 1549930585:
				{
					return new global::haxe.lang.Closure(this, "addNewHero", 1549930585);
				}
				
				
				case 1379396823:
				{
					return new global::haxe.lang.Closure(this, "calculateFuseHeroPartsAmount", 1379396823);
				}
				
				
				case 21527227:
				{
					return new global::haxe.lang.Closure(this, "addHero", 21527227);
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
		/// Dynamic calls unpack arguments by position with runtime conversions; methods with no
		/// return value break and fall through to the null return at the end.
		/// </summary>
		public override   object __hx_invokeField(string field, int hash, global::haxe.root.Array dynargs)
		{
			switch (hash) {
				case 1014353742:
				{
					this.test_test_test_AddHero(global::haxe.lang.Runtime.toString(dynargs.__get(0)));
					break;
				}
				
				
				case 717531040:
				{
					return this.getHeroesByRarity(global::haxe.lang.Runtime.toString(dynargs.__get(0)));
				}
				
				
				case 2099570109:
				{
					this.tickHeroDeath(global::haxe.lang.Runtime.toDouble(dynargs.__get(0)), global::haxe.lang.Runtime.toString(dynargs.__get(1)));
					break;
				}
				
				
				case 1265609967:
				{
					this.reviveHero(global::haxe.lang.Runtime.toString(dynargs.__get(0)));
					break;
				}
				
				
				case 1250239160:
				{
					this.speedUpHeroDeath(global::haxe.lang.Runtime.toDouble(dynargs.__get(0)), global::haxe.lang.Runtime.toString(dynargs.__get(1)));
					break;
				}
				
				
				case 1214875883:
				{
					this.markHeroDead(global::haxe.lang.Runtime.toDouble(dynargs.__get(0)), global::haxe.lang.Runtime.toString(dynargs.__get(1)));
					break;
				}
				
				
				case 152506869:
				{
					return this.convertAddHeroPartsResult(global::haxe.lang.Runtime.toString(dynargs.__get(0)), global::haxe.lang.Runtime.toBool(dynargs.__get(1)), dynargs.__get(2));
				}
				
				
				case 2029830245:
				{
					return this.addHeroParts(global::haxe.lang.Runtime.toString(dynargs.__get(0)), global::haxe.lang.Runtime.toInt(dynargs.__get(1)));
				}
				
				
				case 673884392:
				{
					this.removeHeroBoostConsumable(global::haxe.lang.Runtime.toString(dynargs.__get(0)), global::haxe.lang.Runtime.toInt(dynargs.__get(1)));
					break;
				}
				
				
				case 157971688:
				{
					this.addHeroBoostConsumables(global::haxe.lang.Runtime.toString(dynargs.__get(0)), global::haxe.lang.Runtime.toInt(dynargs.__get(1)));
					break;
				}
				
				
				case 132424323:
				{
					return this.calculateHeroBoost(global::haxe.lang.Runtime.toString(dynargs.__get(0)), dynargs.__get(1), ((global::haxe.root.Array) (dynargs.__get(2)) ));
				}
				
				
				case 71266828:
				{
					return this.calculateHeroSacrificeExp(global::haxe.lang.Runtime.toString(dynargs.__get(0)));
				}
				
				
				case 1110078046:
				{
					this.removeHero(global::haxe.lang.Runtime.toString(dynargs.__get(0)), global::haxe.lang.Runtime.toDouble(dynargs.__get(1)));
					break;
				}
				
				
				case 176314557:
				{
					return this.boostHero(global::haxe.lang.Runtime.toString(dynargs.__get(0)), dynargs.__get(1), ((global::haxe.root.Array) (dynargs.__get(2)) ), global::haxe.lang.Runtime.toDouble(dynargs.__get(3)), global::haxe.lang.Runtime.toBool(dynargs.__get(4)));
				}
				
				
				case 1763957148:
				{
					return this.getMaxHeroLevel(global::haxe.lang.Runtime.toString(dynargs.__get(0)));
				}
				
				
				case 118681018:
				{
					return this.calculateSkillPower(global::haxe.lang.Runtime.toString(dynargs.__get(0)), global::haxe.lang.Runtime.toInt(dynargs.__get(1)));
				}
				
				
				case 883204436:
				{
					return this.calculateHeroSkillPower(dynargs.__get(0));
				}
				
				
				case 1053664116:
				{
					return this.calculateSkillPowerForView(global::haxe.lang.Runtime.toString(dynargs.__get(0)), global::haxe.lang.Runtime.toInt(dynargs.__get(1)));
				}
				
				
				case 432080545:
				{
					return this.convertHeroSkillPower(dynargs.__get(0));
				}
				
				
				case 694097117:
				{
					this.checkHeroAvailability(global::haxe.lang.Runtime.toString(dynargs.__get(0)));
					break;
				}
				
				
				case 1425535359:
				{
					return this.calculateHeroStats(dynargs.__get(0), global::haxe.lang.Runtime.toInt(dynargs.__get(1)), global::haxe.lang.Runtime.toInt(dynargs.__get(2)));
				}
				
				
				case 35587541:
				{
					this.moveHeroToStorage(global::haxe.lang.Runtime.toDouble(dynargs.__get(0)), global::haxe.lang.Runtime.toString(dynargs.__get(1)));
					break;
				}
				
				
				case 429070268:
				{
					return this.moveRedundantHeroesToStorage(global::haxe.lang.Runtime.toDouble(dynargs.__get(0)), global::haxe.lang.Runtime.toInt(dynargs.__get(1)));
				}
				
				
				case 1404876948:
				{
					this.removeHeroFromMap(global::haxe.lang.Runtime.toDouble(dynargs.__get(0)), global::haxe.lang.Runtime.toString(dynargs.__get(1)));
					break;
				}
				
				
				case 1008504484:
				{
					this.applyResGeneratorHeroBonus(global::haxe.lang.Runtime.toDouble(dynargs.__get(0)), global::haxe.lang.Runtime.toString(dynargs.__get(1)), dynargs.__get(2));
					break;
				}
				
				
				case 166810236:
				{
					return this.getResGeneratorHeroBonus(global::haxe.lang.Runtime.toDouble(dynargs.__get(0)), global::haxe.lang.Runtime.toDouble(dynargs.__get(1)), global::haxe.lang.Runtime.toDouble(dynargs.__get(2)), global::haxe.lang.Runtime.toDouble(dynargs.__get(3)), dynargs.__get(4));
				}
				
				
				case 2017384317:
				{
					this.clearHeroesFromMap(global::haxe.lang.Runtime.toDouble(dynargs.__get(0)), global::haxe.lang.Runtime.toString(dynargs.__get(1)));
					break;
				}
				
				
				case 781074515:
				{
					return this.getHeroOfSquad(global::haxe.lang.Runtime.toInt(dynargs.__get(0)));
				}
				
				
				case 936360419:
				{
					this.setHeroToSquad(global::haxe.lang.Runtime.toDouble(dynargs.__get(0)), global::haxe.lang.Runtime.toInt(dynargs.__get(1)), global::haxe.lang.Runtime.toString(dynargs.__get(2)));
					break;
				}
				
				
				case 423217249:
				{
					this.placeHero(global::haxe.lang.Runtime.toDouble(dynargs.__get(0)), global::haxe.lang.Runtime.toString(dynargs.__get(1)), global::haxe.lang.Runtime.toInt(dynargs.__get(2)), global::haxe.lang.Runtime.toInt(dynargs.__get(3)));
					break;
				}
				
				
				case 500185147:
				{
					this.fuseHero(dynargs.__get(0));
					break;
				}
				
				
				case 1549930585:
				{
					this.addNewHero(global::haxe.lang.Runtime.toString(dynargs.__get(0)), dynargs.__get(1));
					break;
				}
				
				
				case 1379396823:
				{
					return this.calculateFuseHeroPartsAmount(global::haxe.lang.Runtime.toString(dynargs.__get(0)), global::haxe.lang.Runtime.toInt(dynargs.__get(1)), global::haxe.lang.Runtime.toInt(dynargs.__get(2)));
				}
				
				
				case 21527227:
				{
					return this.addHero(global::haxe.lang.Runtime.toString(dynargs.__get(0)), dynargs.__get(1), ((global::evtedor.modules.heroModule.AddHeroDuplicateMode) (dynargs.__get(2)) ));
				}
				
				
				default:
				{
					return base.__hx_invokeField(field, hash, dynargs);
				}
				
			}
			
			return default(object);
		}


		/// <summary>
		/// Reports context as this type's only own field before the base type's fields.
		/// </summary>
		public override   void __hx_getFields(global::haxe.root.Array baseArr)
		{
			baseArr.push("context");
			base.__hx_getFields(baseArr);
		}
		
		
		/// <summary>
		/// The shared game context through which all storage, defs, modules and outgoing queues are
		/// reached; it is set once at construction.
		/// </summary>
		public  global::evtedor.Context context;
		
		private static   System.Collections.Generic.Dictionary<string, int> fieldHashCache;
	}
}

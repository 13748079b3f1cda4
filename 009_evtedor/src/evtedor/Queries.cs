/*
 * Answers the client's read-only questions through one shared Context. Most methods pass straight
 * to a game module under context.modules. A few read the state storage or the defs directly by key
 * path and supply a default when the entry is missing. Results that need shaping are converted
 * here before returning: numbers are wrapped into a {real: n} resource set, Option results become
 * booleans, and missing counters become 0. Nothing here writes to the storage. The context must be
 * set through the Context constructor before any query runs, because every method dereferences it.
 */
using haxe.lang;
using haxe.root;

namespace evtedor
{
	/// <summary>
	/// Read-only questions the client asks of the state and defs (lanvetor.QueryAPI locks the
	/// storage for writes around each one). Each answer comes from the module that owns the
	/// subject, or straight from the defs and state where no module computes it.
	/// </summary>
	public class Queries : haxe.lang.HxObject
	{
		/// <summary>
		/// Leaves context unset, so any query on an instance built this way fails until context is
		/// assigned.
		/// </summary>
		public Queries(haxe.lang.EmptyObject empty)
		{
		}
		
		
		public Queries(global::evtedor.Context context)
		{
			// Runs the static constructor body, whose only step is storing the context.
			global::evtedor.Queries.__hx_ctor_evtedor_Queries(this, context);
		}
		
		
		public static   void __hx_ctor_evtedor_Queries(global::evtedor.Queries __hx_this, global::evtedor.Context context)
		{
			__hx_this.context = context;
		}
		
		
		/// <summary>
		/// Shared by every query as the way to reach modules, storage and defs.
		/// </summary>
		public  global::evtedor.Context context;
		
		#region map
		
		/// <summary>
		/// The item a purchase would place, for the client to show before buying: level 0, idle.
		/// </summary>
		public virtual   object createFakeMapItemObject(int itemId, string defId, int x, int y, string slotId)
		{
			object state = new haxe.lang.DynamicObject(new int[]{912399436}, new object[]{"idle"}, new int[]{99632527, 790726024}, new double[]{0.0, 0.0});
			// The item and its nested state are built as dynamic objects with fixed numeric field
			// keys. itemId, x and y go into the double arrays, so they are read back as doubles.
			object item = new haxe.lang.DynamicObject(new int[]{67859985, 1216652318, 1461859584}, new object[]{state, new haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{120, 121}, new double[]{((double) (x) ), ((double) (y) )}), defId}, new int[]{151629774, 1919096196}, new double[]{((double) (itemId) ), 0.0});
			// slotId is added only when given, so a null slot leaves the field absent rather than
			// set to null.
			if (( slotId != null )) {
				global::haxe.root.Reflect.setField(item, "slotId", slotId);
			}
			
			return item;
		}
		
		
		public virtual   bool isPrimaryOwnedMap()
		{
			return this.context.modules.map.isPrimaryOwnedMap();
		}
		
		
		public virtual   int getMineLevel()
		{
			// A missing map.mineLevel entry counts as level 0.
			object mineLevel = this.context.storage._get(new global::haxe.root.Array(new object[]{"map", "mineLevel"}));
			return ( (( mineLevel != null )) ? (global::haxe.lang.Runtime.toInt(mineLevel)) : (0) );
		}
		
		#endregion
		
		#region player and resources
		
		public virtual   int getLevel(int exp)
		{
			return this.context.modules.player.getLevel(exp);
		}
		
		
		/// <summary>
		/// The player's offset from UTC as text, e.g. "10800000"; null before the first session.
		/// </summary>
		public virtual   string getTimeZone()
		{
			object tzOffset = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "tzOffset"}));
			return ( (( tzOffset != null )) ? (global::haxe.root.Std.@string(tzOffset)) : (null) );
		}
		
		
		public virtual   int getResourceLimit(string resourceType)
		{
			return this.context.modules.player.getResourceLimit(resourceType);
		}
		
		
		/// <summary>
		/// True when the storage has no room for value more of the resource.
		/// </summary>
		public virtual   bool isStorageFilledFor(string resType, int @value)
		{
			// The comparison is strict. With 100 capacity left, a value of 100 gives false and 101
			// gives true.
			return ( this.context.modules.player.getRemainStorageCapacity(resType) < @value );
		}
		
		
		/// <summary>
		/// The price in real of the time left, as a resource set {real: n}.
		/// </summary>
		public virtual   object getSpeedUpCost(int remainTime, int duration)
		{
			return global::haxe.root._DynamicObject.DynamicObject_Impl_.make("real", ((object) (this.context.modules.resourceExchange.exchangeTime(remainTime, duration)) ));
		}
		
		
		/// <summary>
		/// The price in real of buying the resources, as a resource set {real: n}.
		/// </summary>
		public virtual   object getResourcesCost(object cost)
		{
			return global::haxe.root._DynamicObject.DynamicObject_Impl_.make("real", ((object) (this.context.modules.resourceExchange.getResourcesCost(cost)) ));
		}
		
		
		public virtual   double getPerksValue(string type, string target)
		{
			// The perks module gets null as its third argument here, and getPerksValueFromSelf
			// below does the same.
			return this.context.modules.perks.getPerksValue(type, target, null);
		}
		
		
		public virtual   double getPerksValueFromSelf(string type, string target)
		{
			return this.context.modules.perks.getPerksValueFromSelf(type, target, null);
		}
		
		
		public virtual   int getClanDonateLevel()
		{
			// The level comes from getClanDonateExp, so a player with no stored donate experience
			// gets the level for 0 exp.
			return this.context.modules.player.clanDonateExpToLevel(this.getClanDonateExp());
		}
		
		
		public virtual   int clanDonateExpToLevel(int exp)
		{
			return this.context.modules.player.clanDonateExpToLevel(exp);
		}
		
		
		public virtual   object getClanDonateLevelDef()
		{
			// Uses the same experience source as getClanDonateLevel but returns that level's def
			// instead of its number.
			return this.context.modules.player.clanDonateExpToLevelDef(this.getClanDonateExp());
		}
		
		
		public virtual   object getClanDonateNextLevelDef()
		{
			return this.context.modules.player.getClanDonateNextLevelDef();
		}
		
		
		public virtual   int clanDonateResourcesToExp(object resources)
		{
			return this.context.modules.player.clanDonateResourcesToExp(resources);
		}
		
		
		public virtual   int getClanDonateExp()
		{
			object exp = this.context.storage._get(new global::haxe.root.Array(new object[]{"self", "player", "clanDonateExp"}));
			// A missing self.player.clanDonateExp entry counts as 0.
			return ( (( exp != null )) ? (global::haxe.lang.Runtime.toInt(exp)) : (0) );
		}
		
		#endregion
		
		#region heroes and units
		
		public virtual   object calculateUnitRecruitCost(int groundId, string unitDefId, bool instant)
		{
			return this.context.modules.units.calculateUnitRecruitCost(groundId, unitDefId, instant);
		}
		
		
		public virtual   double calculateSkillPower(string skillId, int fusionCounter)
		{
			return this.context.modules.heroes.calculateSkillPower(skillId, fusionCounter);
		}
		
		
		public virtual   int calculateSkillPowerForView(string skillId, int fusionCounter)
		{
			return this.context.modules.heroes.calculateSkillPowerForView(skillId, fusionCounter);
		}
		
		
		public virtual   object calculateHeroStats(string defId, int level, int fusionCounter)
		{
			// The def is resolved first through getHeroDef, so an unknown defId throws before the
			// heroes module is called.
			return this.context.modules.heroes.calculateHeroStats(this.getHeroDef(defId), level, fusionCounter);
		}
		
		
		public virtual   object calculateHeroBoost(string heroId, object consumables, global::haxe.root.Array heroes)
		{
			return this.context.modules.heroes.calculateHeroBoost(heroId, consumables, heroes);
		}
		
		
		public virtual   int calculateHeroSacrificeExp(string heroId)
		{
			return this.context.modules.heroes.calculateHeroSacrificeExp(heroId);
		}
		
		
		/// <summary>
		/// The level cap of the hero's rarity.
		/// </summary>
		public virtual   object getMaxHeroLevel(string heroId)
		{
			// heroId is used as a key into defs.heroes, so a missing def throws as in getHeroDef.
			// The def's rarity is turned into a string before the heroes module maps it to a cap.
			return this.context.modules.heroes.getMaxHeroLevel(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(this.getHeroDef(heroId), "rarity", 976735275, true)));
		}
		
		
		public virtual   object getHeroDef(string heroId)
		{
			object heroDef = this.context.defs._get(new global::haxe.root.Array(new object[]{"heroes", heroId}));
			if (( heroDef == null )) {
				// Throws instead of returning null, so calculateHeroStats and getMaxHeroLevel
				// never go on with a missing def.
				throw haxe.lang.HaxeException.wrap(global::haxe.lang.Runtime.concat("No hero def ", heroId));
			}
			
			return heroDef;
		}
		
		#endregion
		
		#region global map and battles
		
		public virtual   bool isCellLocked(string cellId)
		{
			return this.context.modules.globalMap.isCellLocked(cellId);
		}
		
		
		public virtual   bool isCellBuyable(string cellId)
		{
			return this.context.modules.globalMap.isCellBuyable(cellId);
		}
		
		
		public virtual   int getOwnedZonesCount()
		{
			return this.context.modules.globalMap.getOwnZones();
		}
		
		
		public virtual   int getGoldTributeRate(int zonesCount)
		{
			return this.context.modules.globalMap.getGoldTributeRate(zonesCount);
		}
		
		
		public virtual   int getResTributeRate(string type)
		{
			return this.context.modules.globalMap.getResTributeRate(type);
		}
		
		
		public virtual   string getLastCapturedCell(string cellType)
		{
			return this.context.modules.globalMap.getLastCapturedCell(cellType);
		}
		
		
		public virtual   string getFirstPlayerEnemyBaseCellId()
		{
			return this.context.modules.globalMap.getFirstPlayerEnemyBaseCellId();
		}
		
		
		/// <summary>
		/// The open cell whose player or npc map is mapId, or null.
		/// </summary>
		public virtual   string getCellIdByMapId(string mapId)
		{
			object cell = this.context.modules.globalMap.getCellByMapId(mapId);
			return ( (( cell != null )) ? (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(cell, "cellId", 75664925, true))) : (null) );
		}
		
		
		public virtual   object calculateCellRewardResourceWithBonus(string cellId)
		{
			return this.context.modules.battle.calculateCellRewardResourceWithBonus(cellId);
		}
		
		
		public virtual   object calculateBattleReportRewardResourceWithBonus(int battleReportId)
		{
			return this.context.modules.battleReports.calculateBattleReportRewardResourceWithBonus(battleReportId);
		}
		
		
		public virtual   int getWinRating(string cellId)
		{
			return this.context.modules.battle.getWinRating(cellId);
		}
		
		#endregion
		
		#region buffs, offers, chests and prizes
		
		public virtual   double getFirstActiveBuffOfTypeTimeLeft(string buffType, double time)
		{
			return this.context.modules.buffs.getFirstActiveBuffOfTypeTimeLeft(buffType, time);
		}
		
		
		public virtual   bool isBuffOfTypeActive(string buffType, double time)
		{
			// Any positive time left counts as active; zero or less means no buff of that type is
			// running.
			return ( this.context.modules.buffs.getFirstActiveBuffOfTypeTimeLeft(buffType, time) > 0.0 );
		}
		
		
		public virtual   object getCurrentSale(double time)
		{
			return this.context.modules.sales.getCurrentSale(time);
		}
		
		
		public virtual   object getActiveGlobalOffer(double time)
		{
			return this.context.modules.offers.getActiveGlobalOffer(time);
		}
		
		
		public virtual   object getActiveLocalOffer(double time)
		{
			return this.context.modules.offers.getActiveLocalOffer(time);
		}
		
		
		public virtual   bool isFreeChestAvailable(double time)
		{
			// The chest counts as available from the free chest time onward, including the exact
			// moment it is reached.
			return ( time >= this.context.modules.chests.getFreeChestTime() );
		}
		
		
		public virtual   double getFreeChestTime()
		{
			return this.context.modules.chests.getFreeChestTime();
		}
		
		
		public virtual   string getFreeChestId()
		{
			return this.context.modules.chests.getFreeChestId();
		}
		
		
		public virtual   object getRegularChestReward(int id)
		{
			return this.context.modules.chests.getRewardDef(id);
		}
		
		
		public virtual   global::haxe.root.Array getAllChestRewards(string chestId)
		{
			return ((global::haxe.root.Array) (((object) (this.context.modules.chests.getAllChestRewards(chestId)) )) );
		}
		
		
		public virtual   object getPrizePack(string name)
		{
			return this.context.defs._get(new global::haxe.root.Array(new object[]{"prizePacks", name}));
		}
		
		
		public virtual   bool isVideoOfferAvailable(string adConentId, double time)
		{
			return this.context.modules.videoOffers.isVideoOfferAvailable(adConentId, time);
		}
		
		
		public virtual   double videoAdWaitTimeLeft(string adContentId, double time)
		{
			return this.context.modules.videoOffers.videoAdWaitTimeLeft(adContentId, time);
		}
		
		
		/// <summary>
		/// The next daily update: the next UTC midnight after time, moved by the defs'
		/// globalUpdateTimeOffset.
		/// </summary>
		public virtual   double getNextGlobalUpdateTime(double time)
		{
			// The offset from defs.commonVariables.globalUpdateTimeOffset is in milliseconds, the
			// same unit as time, because the day length below is 86,400,000.
			double offset = global::haxe.lang.Runtime.toDouble(this.context.defs._get(new global::haxe.root.Array(new object[]{"commonVariables", "globalUpdateTimeOffset"})));
			// Example: time 100,000,000 with offset 3,600,000 gives 96,400,000 after the shift.
			// Flooring to a whole day gives 86,400,000, adding a day gives 172,800,000, and adding
			// the offset back gives 176,400,000. A time exactly on an update moment returns the
			// next day's moment, never itself.
			double next = ( ( ( time - offset ) - ( ( time - offset ) % 86400000.0 ) ) + 86400000.0 + offset );
			return next;
		}
		
		#endregion
		
		#region advices and invites
		
		public virtual   object chooseAdvice()
		{
			return this.context.modules.advices.chooseAdvice();
		}
		
		
		/// <summary>
		/// Whether the condition of the advice at this index in defs.advices still holds for data.
		/// </summary>
		public virtual   bool checkAdviceCondition(int adviceId, string data)
		{
			global::haxe.ds.Option result = this.context.modules.advices.checkCondition(this.getAdviceCondition(adviceId), data);
			// Index 0 of haxe.ds.Option is Some, so only a Some result from the advices module
			// counts as the condition holding.
			return ( result.index == 0 );
		}
		
		
		public virtual   bool adviceConditionRequiresPrimaryMap(int adviceId)
		{
			// Looks the condition up through getAdviceCondition, so adviceId has the same meaning
			// as in checkAdviceCondition.
			return this.context.modules.advices.conditionRequiresPrimaryMap(this.getAdviceCondition(adviceId));
		}
		
		
		public virtual   object getAdviceCondition(int adviceId)
		{
			// adviceId is a position in the defs.advices array, not a field of an advice; only the
			// condition of that entry is returned.
			global::haxe.root.Array advices = ((global::haxe.root.Array) (this.context.defs._get(new global::haxe.root.Array(new object[]{"advices"}))) );
			return global::haxe.lang.Runtime.getField(advices[adviceId], "condition", 2083776923, true);
		}
		
		
		public virtual   int getRegisterRewardCount()
		{
			return this.context.modules.invites.getRegisterRewardCount();
		}
		
		
		public virtual   int getLevelRewardCount()
		{
			return this.context.modules.invites.getLevelRewardCount();
		}
		
		#endregion
		
		#region clan
		
		public virtual   object calculateClanWarUnitRecruit(int attackId, int squadId, string unitId)
		{
			return this.context.modules.clan.calculateClanWarUnitRecruit(attackId, squadId, unitId);
		}
		
		
		public virtual   bool isClanPerkPackAvailable(string treeId, string packId)
		{
			return this.context.modules.clanPerks.isClanPerkPackAvailable(treeId, packId);
		}
		
		
		/// <summary>
		/// The grade def at gradeIndex of the pack in the clan perks tree, or null.
		/// </summary>
		public virtual   object getClanPerkGrade(string treeId, string packId, int gradeIndex)
		{
			global::haxe.root.Array grades = ((global::haxe.root.Array) (this.context.defs._get(new global::haxe.root.Array(new object[]{"clanPerksTrees", treeId, "packs", packId, "grades"}))) );
			// Null when the tree or pack has no grades entry, or when gradeIndex is at or past the
			// end of the list.
			return ( (( ( grades != null ) && ( gradeIndex < grades.length ) )) ? (grades[gradeIndex]) : (null) );
		}
		
		
		public virtual   int getClanLevel(int exp)
		{
			return this.context.modules.clan.getClanLevel(exp);
		}
		
		
		public virtual   int getAttacksCountPerWar()
		{
			return this.context.modules.clan.getAttacksCountPerWar();
		}
		
		
		public virtual   int calcPointsForCarrierDamage(int initialHqHpPercent, int resultingHqHpPercent)
		{
			return this.context.modules.clan.calcPointsForCarrierDamage(initialHqHpPercent, resultingHqHpPercent);
		}
		
		#endregion
	}
}

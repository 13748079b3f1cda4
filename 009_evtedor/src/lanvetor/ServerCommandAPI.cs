/*
 * Each server command is exposed as a typed method that puts its arguments, in parameter order,
 * into a haxe Array and passes the command name and that array to one delegate supplied at
 * construction. Whatever the delegate returns is handed back unchanged, so T is decided by the
 * caller's executor. The delegate is the only state, and nothing here makes one command depend on
 * another having run first. Two methods convert C# collections before dispatch: DonateResources
 * turns a dictionary into a dynamic object, and AdminAddClanMembers nests a haxe Array of ids.
 */
using System;
using System.Collections.Generic;
using haxe.lang;
using Array = haxe.root.Array;

namespace lanvetor {
	public class ServerCommandAPI<T> {
		/// <summary>
		/// It is protected so subclasses that override a command can still dispatch through it. The
		/// constructor does not check for null, so a null delegate only fails, with a
		/// NullReferenceException, when the first command is invoked.
		/// </summary>
		protected Func<string,Array, T> executor;
		public ServerCommandAPI (Func<string,Array,T> executor) {
			this.executor = executor;
		}

		/// <summary>
		/// Each command string is the method name with its first letter lowercased, and the
		/// executor receives it exactly as written here. Arguments are positional and value types
		/// are boxed. For example, ChangeClan("hi", true, 5, 100, 2) sends "changeClan" with ["hi",
		/// true, 5, 100, 2].
		/// </summary>
		public virtual T ChangeClan (string desc, bool open, int minLevel, int minRating, int logo) {
			return executor("changeClan", new Array( new object [] {
				 desc,  open,  minLevel,  minRating,  logo
			} ));
		}

		/// <summary>
		/// Order is clanId then message. Swapping the parameters in this array would silently send
		/// the message where the id is expected.
		/// </summary>
		public virtual T JoinClan (string clanId, string message) {
			return executor("joinClan", new Array( new object [] {
				 clanId,  message
			} ));
		}

		/// <summary>
		/// Parameterless commands still send an empty Array rather than null, so the executor
		/// always gets an argument list.
		/// </summary>
		public virtual T WithdrawClanRequest () {
			return executor("withdrawClanRequest", new Array( new object [] {
			} ));
		}

		public virtual T AcceptClanRequest (string requestId) {
			return executor("acceptClanRequest", new Array( new object [] {
				 requestId
			} ));
		}

		public virtual T RejectClanRequest (string requestId) {
			return executor("rejectClanRequest", new Array( new object [] {
				 requestId
			} ));
		}

		public virtual T ChangeClanMemberRole (string memberId, string role) {
			return executor("changeClanMemberRole", new Array( new object [] {
				 memberId,  role
			} ));
		}

		public virtual T ChangeClanLeader (string newLeaderId) {
			return executor("changeClanLeader", new Array( new object [] {
				 newLeaderId
			} ));
		}

		public virtual T RemoveClanMember (string memberId) {
			return executor("removeClanMember", new Array( new object [] {
				 memberId
			} ));
		}

		public virtual T LeaveClan () {
			return executor("leaveClan", new Array( new object [] {
			} ));
		}

		public virtual T RemoveClan () {
			return executor("removeClan", new Array( new object [] {
			} ));
		}

		public virtual T DonateResources (Dictionary<string,int> resources, bool spendReal, bool useLimits) {
			// A dynamic object with no fields is built. Each dictionary entry then becomes one
			// named field, since the command takes a keyed object rather than a C# dictionary.
			object resourcesAnon = new DynamicObject(new int[0], new object[0], new int[0], new double[0]);
			// A null dictionary throws here before anything is sent. An empty one sends an object
			// with no fields. For example, {"gold":10, "wood":5} becomes an object with gold=10
			// and wood=5.
			foreach (KeyValuePair<string,int> entry in resources) {
				haxe.root.Reflect.setField(resourcesAnon, entry.Key, entry.Value);
			}
			return executor("donateResources", new Array( new object [] {
				 resourcesAnon,  spendReal,  useLimits
			} ));
		}

		/// <summary>
		/// The time value is forwarded as a double without conversion or validation.
		/// </summary>
		public virtual T TryToCleanDonateLogs (double time) {
			return executor("tryToCleanDonateLogs", new Array( new object [] {
				 time
			} ));
		}

		public virtual T TryToCleanSpeedupLogs (double time) {
			return executor("tryToCleanSpeedupLogs", new Array( new object [] {
				 time
			} ));
		}

		public virtual T CollectFactoryResources () {
			return executor("collectFactoryResources", new Array( new object [] {
			} ));
		}

		/// <summary>
		/// Two ints go in order: the item id first, then the speed-up index.
		/// </summary>
		public virtual T SpeedUpFactory (int itemId, int speedUpIdx) {
			return executor("speedUpFactory", new Array( new object [] {
				 itemId,  speedUpIdx
			} ));
		}

		public virtual T CreateCarrier () {
			return executor("createCarrier", new Array( new object [] {
			} ));
		}

		/// <summary>
		/// Placement here is by grid coordinates, sent as defId, x, y. BuyCarrierMapItemInSlot
		/// below identifies the position by a slot id string instead.
		/// </summary>
		public virtual T BuyCarrierMapItem (string defId, int x, int y) {
			return executor("buyCarrierMapItem", new Array( new object [] {
				 defId,  x,  y
			} ));
		}

		public virtual T BuyCarrierMapItemInSlot (string defId, string slotId) {
			return executor("buyCarrierMapItemInSlot", new Array( new object [] {
				 defId,  slotId
			} ));
		}

		public virtual T FinishCarrierMapItemBuilding (int itemId) {
			return executor("finishCarrierMapItemBuilding", new Array( new object [] {
				 itemId
			} ));
		}

		public virtual T AbortCarrierMapItemBuilding (int itemId) {
			return executor("abortCarrierMapItemBuilding", new Array( new object [] {
				 itemId
			} ));
		}

		public virtual T UpgradeCarrierMapItem (int itemId, bool instantly) {
			return executor("upgradeCarrierMapItem", new Array( new object [] {
				 itemId,  instantly
			} ));
		}

		public virtual T FinishCarrierMapItemUpgrade (int itemId) {
			return executor("finishCarrierMapItemUpgrade", new Array( new object [] {
				 itemId
			} ));
		}

		/// <summary>
		/// The speedup amount is sent as a double, as in SpeedupPerkResearch, while item ids
		/// elsewhere are ints.
		/// </summary>
		public virtual T SpeedupClanMapItemState (int mapItemId, double speedupValue) {
			return executor("speedupClanMapItemState", new Array( new object [] {
				 mapItemId,  speedupValue
			} ));
		}

		public virtual T MoveCarrierMapItem (int itemId, int x, int y) {
			return executor("moveCarrierMapItem", new Array( new object [] {
				 itemId,  x,  y
			} ));
		}

		/// <summary>
		/// Six positional ints are sent: all three values for the first item, then all three for
		/// the second. The result is [itemId1, x1, y1, itemId2, x2, y2].
		/// </summary>
		public virtual T SwapCarrierMapItems (int itemId1, int x1, int y1, int itemId2, int x2, int y2) {
			return executor("swapCarrierMapItems", new Array( new object [] {
				 itemId1,  x1,  y1,  itemId2,  x2,  y2
			} ));
		}

		public virtual T PlaceCarrierHero (string heroId, int x, int y) {
			return executor("placeCarrierHero", new Array( new object [] {
				 heroId,  x,  y
			} ));
		}

		/// <summary>
		/// BoostClanHero and FuseClanHero share the layout heroId, exp and one further int. That
		/// third value is level here and fuse in the next method.
		/// </summary>
		public virtual T BoostClanHero (string heroId, int exp, int level) {
			return executor("boostClanHero", new Array( new object [] {
				 heroId,  exp,  level
			} ));
		}

		public virtual T FuseClanHero (string heroId, int exp, int fuse) {
			return executor("fuseClanHero", new Array( new object [] {
				 heroId,  exp,  fuse
			} ));
		}

		public virtual T RemoveCarrierHero (int itemId) {
			return executor("removeCarrierHero", new Array( new object [] {
				 itemId
			} ));
		}

		public virtual T ResearchPerkPackNextGrade (string treeId, string packId) {
			return executor("researchPerkPackNextGrade", new Array( new object [] {
				 treeId,  packId
			} ));
		}

		public virtual T FinalizeResearchPerkGrade () {
			return executor("finalizeResearchPerkGrade", new Array( new object [] {
			} ));
		}

		public virtual T SpeedupPerkResearch (double speedupValue) {
			return executor("speedupPerkResearch", new Array( new object [] {
				 speedupValue
			} ));
		}

		public virtual T UseClanWarReward (string resType) {
			return executor("useClanWarReward", new Array( new object [] {
				 resType
			} ));
		}

		public virtual T StartClanMatchmaking () {
			return executor("startClanMatchmaking", new Array( new object [] {
			} ));
		}

		public virtual T StopClanMatchmaking () {
			return executor("stopClanMatchmaking", new Array( new object [] {
			} ));
		}

		public virtual T TickMatchmaking () {
			return executor("tickMatchmaking", new Array( new object [] {
			} ));
		}

		public virtual T AttackEnemyCarrier () {
			return executor("attackEnemyCarrier", new Array( new object [] {
			} ));
		}

		public virtual T AttackEnemyClanMember (string attackedUserId) {
			return executor("attackEnemyClanMember", new Array( new object [] {
				 attackedUserId
			} ));
		}

		public virtual T TickClanWar () {
			return executor("tickClanWar", new Array( new object [] {
			} ));
		}

		public virtual T ApplyLastWarResult () {
			return executor("applyLastWarResult", new Array( new object [] {
			} ));
		}

		public virtual T LockMap (string mapId, string clanId) {
			return executor("lockMap", new Array( new object [] {
				 mapId,  clanId
			} ));
		}

		public virtual T UpdatePlayerClanRating () {
			return executor("updatePlayerClanRating", new Array( new object [] {
			} ));
		}

		/// <summary>
		/// The command name keeps the test_test_test prefix unchanged, so the executor has to
		/// dispatch on that exact string.
		/// </summary>
		public virtual T Test_test_test_SetClanResource (string resource, int value) {
			return executor("test_test_test_SetClanResource", new Array( new object [] {
				 resource,  value
			} ));
		}

		public virtual T Test_test_test_setClanExp (int exp) {
			return executor("test_test_test_setClanExp", new Array( new object [] {
				 exp
			} ));
		}

		public virtual T Test_test_test_setResourceLimit (string resource, int value) {
			return executor("test_test_test_setResourceLimit", new Array( new object [] {
				 resource,  value
			} ));
		}

		public virtual T Test_test_test_startClanWarWithOwnClan () {
			return executor("test_test_test_startClanWarWithOwnClan", new Array( new object [] {
			} ));
		}

		public virtual T Test_test_test_tickClanWar () {
			return executor("test_test_test_tickClanWar", new Array( new object [] {
			} ));
		}

		public virtual T Test_test_test_resetAttackForPeriod () {
			return executor("test_test_test_resetAttackForPeriod", new Array( new object [] {
			} ));
		}

		public virtual T Test_test_test_setEnemyMembersWinsCount (int value) {
			return executor("test_test_test_setEnemyMembersWinsCount", new Array( new object [] {
				 value
			} ));
		}

		public virtual T Test_test_test_setUnusedWarReward (string resType, int rewardValue) {
			return executor("test_test_test_setUnusedWarReward", new Array( new object [] {
				 resType,  rewardValue
			} ));
		}

		public virtual T Test_test_test_attackOwnCarrier () {
			return executor("test_test_test_attackOwnCarrier", new Array( new object [] {
			} ));
		}

		public virtual T Test_test_test_rebuildDataForPerk (string perkId) {
			return executor("test_test_test_rebuildDataForPerk", new Array( new object [] {
				 perkId
			} ));
		}

		public virtual T Test_test_test_resetAttackTime () {
			return executor("test_test_test_resetAttackTime", new Array( new object [] {
			} ));
		}

		public virtual T Test_test_test_clearCarrierDamage () {
			return executor("test_test_test_clearCarrierDamage", new Array( new object [] {
			} ));
		}

		/// <summary>
		/// The order is hqLevel then exceptHq. For example, (10, true) sends [10, true].
		/// </summary>
		public virtual T Test_test_test_UpgradeAll (int hqLevel, bool exceptHq) {
			return executor("test_test_test_UpgradeAll", new Array( new object [] {
				 hqLevel,  exceptHq
			} ));
		}

		/// <summary>
		/// The spendReal flag is forwarded as the only element.
		/// </summary>
		public virtual T AdminCreateDock (bool spendReal) {
			return executor("adminCreateDock", new Array( new object [] {
				 spendReal
			} ));
		}

		/// <summary>
		/// desc, open, minLevel, minRating and logo keep the same relative order as in ChangeClan.
		/// Here name comes before them and spendReal after, making seven elements.
		/// </summary>
		public virtual T AdminCreateClan (string name, string desc, bool open, int minLevel, int minRating, int logo, bool spendReal) {
			return executor("adminCreateClan", new Array( new object [] {
				 name,  desc,  open,  minLevel,  minRating,  logo,  spendReal
			} ));
		}

		public virtual T AdminAddClanMembers (string clanId, string[] members) {
			// The array is sized up front to the member count, so a null members array throws here
			// before dispatch. An empty array yields an empty nested list.
			Array memberArray = new Array(new object[members.Length]);
			for (int i = 0; i < members.Length; i++) {
				// Each index is written in order, so member order is kept.
				memberArray.__set(i, members[i]);
			}
			// The member list goes in as a single nested element. The outer array therefore always
			// has two entries, whatever the member count: ("c1", {"a","b"}) sends ["c1",
			// ["a","b"]].
			return executor("adminAddClanMembers", new Array( new object [] {
				 clanId, memberArray
			} ));
		}

		/// <summary>
		/// Source clan comes first, then target clan. Reversing them would copy in the opposite
		/// direction.
		/// </summary>
		public virtual T AdminCopyCarrier (string srcClanId, string tgtClanId) {
			return executor("adminCopyCarrier", new Array( new object [] {
				 srcClanId,  tgtClanId
			} ));
		}

		public virtual T AdminCopyPlayerMap (string playerId) {
			return executor("adminCopyPlayerMap", new Array( new object [] {
				 playerId
			} ));
		}
	}
}

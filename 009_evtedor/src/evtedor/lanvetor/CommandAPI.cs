/*
 * Exposes a typed C# surface over one string-keyed command dispatcher: each method packs its
 * arguments into a haxe.root.Array and calls the injected executor with a fixed command name, so
 * what each command does is decided entirely by that delegate. Arrays and dictionaries are copied
 * into haxe.root.Array or haxe.lang.DynamicObject before the call. Five methods (BattleEnd,
 * OpenChest, BoostHero, CollectDailyQuestReward, ReceiveTournamentReward) wrap the returned Object
 * in a commonTypes result type, and the rest discard it. The only shared state is the executor set
 * at construction, and the class imposes no order on the calls.
 */
using System;
using System.Collections.Generic;
using evtedor.lanvetor.commonTypes;
using haxe.root;

namespace evtedor.lanvetor {
	/// <summary>
	/// Every method is virtual and calls the protected executor, so a subclass can intercept, log
	/// or replace single commands while the argument packing stays here.
	/// </summary>
	public class CommandAPI {

		/// <summary>
		/// Receives the command name and a positional argument array and returns whatever the
		/// command produced; the position of each element is the contract with the receiving side.
		/// </summary>
		protected Func<string, haxe.root.Array, Object> executor;

		/// <summary>
		/// The delegate is stored without a null check, so a null executor only surfaces as a
		/// NullReferenceException on the first command call.
		/// </summary>
		public CommandAPI(Func<string, haxe.root.Array, Object> executor) {
			this.executor = executor;
		}
		
		/// <summary>
		/// The offset is sent as a boxed int with no conversion or range check.
		/// </summary>
		public virtual void SessionStart(int tzOffset) {
			this.executor("sessionStart", new haxe.root.Array(new object[]{tzOffset}));
		}
		
		public virtual void SetRegion(string region) {
			this.executor("setRegion", new haxe.root.Array(new object[]{region}));
		}
		
		/// <summary>
		/// Arguments go in the order flag id, then spendReal; swapping them in the array would hand
		/// the executor a bool where it reads the id.
		/// </summary>
		public virtual void SetFlag(string flagDefId, bool spendReal) {
			this.executor("setFlag", new haxe.root.Array(new object[]{flagDefId, spendReal}));
		}
		
		/// <summary>
		/// Commands without parameters still send an empty Array rather than null, so the executor
		/// can always read the argument count.
		/// </summary>
		public virtual void ApplyMineCapture() {
			this.executor("applyMineCapture", new haxe.root.Array(new object[]{}));
		}
		
		public virtual void SetPlayerName(string name, bool isTemp) {
			this.executor("setPlayerName", new haxe.root.Array(new object[]{name, isTemp}));
		}
		
		public virtual void SetTrackingId(string id, string source) {
			this.executor("setTrackingId", new haxe.root.Array(new object[]{id, source}));
		}
		
		public virtual void SkipTutorStage() {
			this.executor("skipTutorStage", new haxe.root.Array(new object[]{}));
		}
		
		public virtual void ClearMapItemDamage(int itemId) {
			this.executor("clearMapItemDamage", new haxe.root.Array(new object[]{itemId}));
		}
		
		/// <summary>
		/// Coordinates are sent as two separate ints between the definition id and spendReal,
		/// giving four positional arguments.
		/// </summary>
		public virtual void BuyMapItem(string defId, int x, int y, bool spendReal) {
			this.executor("buyMapItem", new haxe.root.Array(new object[]{defId, x, y, spendReal}));
		}
		
		/// <summary>
		/// Same shape as BuyMapItem, but a slot id replaces the x and y pair, giving three
		/// arguments.
		/// </summary>
		public virtual void BuyMapItemInSlot(string defId, string slotId, bool spendReal) {
			this.executor("buyMapItemInSlot", new haxe.root.Array(new object[]{defId, slotId, spendReal}));
		}
		
		public virtual void FinishMapItemBuilding(int itemId) {
			this.executor("finishMapItemBuilding", new haxe.root.Array(new object[]{itemId}));
		}
		
		public virtual void AbortMapItemBuilding(int itemId) {
			this.executor("abortMapItemBuilding", new haxe.root.Array(new object[]{itemId}));
		}
		
		public virtual void SpeedUpMapItemBuilding(int itemId) {
			this.executor("speedUpMapItemBuilding", new haxe.root.Array(new object[]{itemId}));
		}
		
		public virtual void SellMapItem(int itemId) {
			this.executor("sellMapItem", new haxe.root.Array(new object[]{itemId}));
		}
		
		/// <summary>
		/// Sends item id, then x, then y; no bounds are checked here.
		/// </summary>
		public virtual void MoveMapItem(int itemId, int x, int y) {
			this.executor("moveMapItem", new haxe.root.Array(new object[]{itemId, x, y}));
		}
		
		public virtual void CollectResource(int itemId) {
			this.executor("collectResource", new haxe.root.Array(new object[]{itemId}));
		}
		
		/// <summary>
		/// Here instantly comes before spendReal; the three-argument upgrade commands below use the
		/// same order.
		/// </summary>
		public virtual void StartMapItemUpgrade(int itemId, bool instantly, bool spendReal) {
			this.executor("startMapItemUpgrade", new haxe.root.Array(new object[]{itemId, instantly, spendReal}));
		}
		
		public virtual void FinishMapItemUpgrade(int itemId) {
			this.executor("finishMapItemUpgrade", new haxe.root.Array(new object[]{itemId}));
		}
		
		public virtual void AbortMapItemUpgrade(int itemId) {
			this.executor("abortMapItemUpgrade", new haxe.root.Array(new object[]{itemId}));
		}
		
		public virtual void SpeedUpMapItemUpgrade(int itemId) {
			this.executor("speedUpMapItemUpgrade", new haxe.root.Array(new object[]{itemId}));
		}
		
		public virtual void StoreServices() {
			this.executor("storeServices", new haxe.root.Array(new object[]{}));
		}
		
		public virtual void UseServiceResult(string serviceId) {
			this.executor("useServiceResult", new haxe.root.Array(new object[]{serviceId}));
		}
		
		public virtual void ChangeEnemy(string cellId) {
			this.executor("changeEnemy", new haxe.root.Array(new object[]{cellId}));
		}
		
		/// <summary>
		/// Unlike the upgrade commands, spendReal comes before instant here, so the bool order must
		/// not be copied from StartMapItemUpgrade.
		/// </summary>
		public virtual void RecruitUnits(int groundId, string unitId, bool spendReal, bool instant) {
			this.executor("recruitUnits", new haxe.root.Array(new object[]{groundId, unitId, spendReal, instant}));
		}
		
		/// <summary>
		/// Same two flags as RecruitUnits, in the same order, without a ground or unit id.
		/// </summary>
		public virtual void RecruitUnitsToAllSquads(bool spendReal, bool instant) {
			this.executor("recruitUnitsToAllSquads", new haxe.root.Array(new object[]{spendReal, instant}));
		}
		
		/// <summary>
		/// Unit upgrades are keyed by a definition id string rather than by the int item id the map
		/// item upgrades use.
		/// </summary>
		public virtual void StartUnitUpgrade(string unitDefId, bool instantly, bool spendReal) {
			this.executor("startUnitUpgrade", new haxe.root.Array(new object[]{unitDefId, instantly, spendReal}));
		}
		
		public virtual void FinishUnitUpgrade(string unitDefId) {
			this.executor("finishUnitUpgrade", new haxe.root.Array(new object[]{unitDefId}));
		}
		
		public virtual void SpeedUpUnitUpgrade(string unitDefId) {
			this.executor("speedUpUnitUpgrade", new haxe.root.Array(new object[]{unitDefId}));
		}
		
		public virtual void AbortUnitUpgrade(string unitDefId) {
			this.executor("abortUnitUpgrade", new haxe.root.Array(new object[]{unitDefId}));
		}
		
		public virtual void StartActionUpgrade(string actionDefId, bool instantly, bool spendReal) {
			this.executor("startActionUpgrade", new haxe.root.Array(new object[]{actionDefId, instantly, spendReal}));
		}
		
		public virtual void FinishActionUpgrade(string actionDefId) {
			this.executor("finishActionUpgrade", new haxe.root.Array(new object[]{actionDefId}));
		}
		
		public virtual void SpeedUpActionUpgrade(string actionDefId) {
			this.executor("speedUpActionUpgrade", new haxe.root.Array(new object[]{actionDefId}));
		}
		
		public virtual void AbortActionUpgrade(string actionDefId) {
			this.executor("abortActionUpgrade", new haxe.root.Array(new object[]{actionDefId}));
		}
		
		/// <summary>
		/// Mine upgrades follow the unit and action pattern: a string definition id, then
		/// instantly, then spendReal.
		/// </summary>
		public virtual void StartMineUpgrade(string mineDefId, bool instantly, bool spendReal) {
			this.executor("startMineUpgrade", new haxe.root.Array(new object[]{mineDefId, instantly, spendReal}));
		}
		
		public virtual void FinishMineUpgrade(string mineDefId) {
			this.executor("finishMineUpgrade", new haxe.root.Array(new object[]{mineDefId}));
		}
		
		public virtual void SpeedUpMineUpgrade(string mineDefId) {
			this.executor("speedUpMineUpgrade", new haxe.root.Array(new object[]{mineDefId}));
		}
		
		public virtual void AbortMineUpgrade(string mineDefId) {
			this.executor("abortMineUpgrade", new haxe.root.Array(new object[]{mineDefId}));
		}
		
		public virtual void UpdateUnits(int groundId) {
			this.executor("updateUnits", new haxe.root.Array(new object[]{groundId}));
		}
		
		public virtual void BattleRetreat() {
			this.executor("battleRetreat", new haxe.root.Array(new object[]{}));
		}
		
		public virtual void UpdateAllSquads() {
			this.executor("updateAllSquads", new haxe.root.Array(new object[]{}));
		}
		
		public virtual void SpeedUpTraining(int groundId) {
			this.executor("speedUpTraining", new haxe.root.Array(new object[]{groundId}));
		}
		
		public virtual void AbortTraining(int groundId) {
			this.executor("abortTraining", new haxe.root.Array(new object[]{groundId}));
		}
		
		/// <summary>
		/// A cell battle is keyed by a string cell id, while StartBattleReportBattle below is keyed
		/// by an int report id.
		/// </summary>
		public virtual void StartCellBattle(string cellId, bool spendReal) {
			this.executor("startCellBattle", new haxe.root.Array(new object[]{cellId, spendReal}));
		}
		
		public virtual void StartBattleReportBattle(int battleReportId, bool spendReal) {
			this.executor("startBattleReportBattle", new haxe.root.Array(new object[]{battleReportId, spendReal}));
		}
		
		/// <summary>
		/// Copies the actions into a haxe.root.Array and returns the executor's result wrapped in
		/// modules_BattleModule_EndBattleResult.
		/// </summary>
		public virtual modules_BattleModule_EndBattleResult BattleEnd(object[] actions, int duration) {
			// unboxed_actions and unboxed_actions1 end up referring to the same Array instance,
			// which is then passed on.
			haxe.root.Array unboxed_actions = null;
			haxe.root.Array unboxed_actions1 = null;
			// Reading Length throws NullReferenceException for a null actions array; an empty
			// array gives an empty Array and the command is still sent.
			int _g = (actions).Length;
			// The Array is sized up front to match, so for three actions the loop below fills
			// indexes 0, 1 and 2.
			unboxed_actions1 = new haxe.root.Array(new object[_g]);
			haxe.root.Array _g2 = unboxed_actions1;
			int _g3 = 0;
			int _g4 = (actions).Length;
			while(_g3 < _g4) {
				int i = _g3++;
				object v = (actions)[i];
				// Elements are set by reference one at a time; the objects inside are not copied.
				_g2.__set(i, v);
			}
			unboxed_actions = _g2;
			// The whole action list travels as a single nested element, followed by duration, so
			// the executor receives exactly two arguments.
			Object r = this.executor("battleEnd", new haxe.root.Array(new object[]{unboxed_actions, duration}));
			// The raw result is handed unchanged to the result type's constructor.
			return new modules_BattleModule_EndBattleResult(r);
		}
		
		public virtual void OpenGlobalMapCell(string cellId, bool spendReal) {
			this.executor("openGlobalMapCell", new haxe.root.Array(new object[]{cellId, spendReal}));
		}
		
		public virtual void UpdateMineLevel(string cellId) {
			this.executor("updateMineLevel", new haxe.root.Array(new object[]{cellId}));
		}
		
		public virtual void UpdateCellLevel(string cellId) {
			this.executor("updateCellLevel", new haxe.root.Array(new object[]{cellId}));
		}
		
		public virtual void SetCellBattleReward(string cellId) {
			this.executor("setCellBattleReward", new haxe.root.Array(new object[]{cellId}));
		}
		
		public virtual void SetBattleReportBattleReward(int battleReportId) {
			this.executor("setBattleReportBattleReward", new haxe.root.Array(new object[]{battleReportId}));
		}
		
		/// <summary>
		/// Four positional arguments: definition id, x, y and then the hero id.
		/// </summary>
		public virtual void PlaceHero(string defId, int x, int y, string heroId) {
			this.executor("placeHero", new haxe.root.Array(new object[]{defId, x, y, heroId}));
		}
		
		/// <summary>
		/// This command name starts with a capital letter, unlike the others; the executor receives
		/// it exactly as written, so changing its case changes the key it sees.
		/// </summary>
		public virtual void AddTutorialBattleCoins() {
			this.executor("AddTutorialBattleCoins", new haxe.root.Array(new object[]{}));
		}
		
		public virtual void AddTutorialOpenCellCoins() {
			this.executor("AddTutorialOpenCellCoins", new haxe.root.Array(new object[]{}));
		}
		
		public virtual void AddHeroToTrainingGround(int squadId, string heroId) {
			this.executor("addHeroToTrainingGround", new haxe.root.Array(new object[]{squadId, heroId}));
		}
		
		public virtual void MoveHeroToStorage(string heroId) {
			this.executor("moveHeroToStorage", new haxe.root.Array(new object[]{heroId}));
		}
		
		public virtual void SpeedUpHeroDeath(string heroId) {
			this.executor("speedUpHeroDeath", new haxe.root.Array(new object[]{heroId}));
		}
		
		public virtual void TickHeroDeath(string heroId) {
			this.executor("tickHeroDeath", new haxe.root.Array(new object[]{heroId}));
		}
		
		public virtual void BuyChest(string defId) {
			this.executor("buyChest", new haxe.root.Array(new object[]{defId}));
		}
		
		public virtual void BuyChestPack(string defId) {
			this.executor("buyChestPack", new haxe.root.Array(new object[]{defId}));
		}
		
		/// <summary>
		/// The executor's result is cast straight to haxe.root.Array: any other type throws
		/// InvalidCastException, and a null result throws NullReferenceException when length is
		/// read.
		/// </summary>
		public virtual modules_ChestsModule_OpenChestResult[] OpenChest(string defId) {
			haxe.root.Array unboxedReturnResult = (haxe.root.Array)this.executor("openChest", new haxe.root.Array(new object[]{defId}));
			modules_ChestsModule_OpenChestResult[] result = null;
			
			int i = unboxedReturnResult.length;
			result = new modules_ChestsModule_OpenChestResult[i];
			// The loop walks backwards using post-decrement: for length 3 the test sees 3, 2 and
			// 1, and the body runs with i = 2, 1, 0; for length 0 it never runs and an empty array
			// is returned.
			while((i--) > 0) {
				// Each element is wrapped on its own, so result[i] always matches the executor's
				// element i.
				result[i] = new modules_ChestsModule_OpenChestResult(unboxedReturnResult.__get(i));
			}
			return result;
		}
		
		public virtual void ClaimFreeChest() {
			this.executor("claimFreeChest", new haxe.root.Array(new object[]{}));
		}
		
		public virtual void ClaimUniqueFreeChest(int id) {
			this.executor("claimUniqueFreeChest", new haxe.root.Array(new object[]{id}));
		}
		
		public virtual void RepairKeyMapItem(string cellId, bool spendReal) {
			this.executor("repairKeyMapItem", new haxe.root.Array(new object[]{cellId, spendReal}));
		}
		
		public virtual void SpeedUpKeyMapItemRepair(string cellId) {
			this.executor("speedUpKeyMapItemRepair", new haxe.root.Array(new object[]{cellId}));
		}
		
		public virtual void FinishKeyMapItemRepair(string cellId) {
			this.executor("finishKeyMapItemRepair", new haxe.root.Array(new object[]{cellId}));
		}
		
		public virtual void ClearObstacle(int itemId, bool spendReal) {
			this.executor("clearObstacle", new haxe.root.Array(new object[]{itemId, spendReal}));
		}
		
		public virtual void CollectTribute(string resType) {
			this.executor("collectTribute", new haxe.root.Array(new object[]{resType}));
		}
		
		/// <summary>
		/// Converts the consumables dictionary into a DynamicObject with one field per key and the
		/// hero ids into an Array, then sends both alongside the hero id and spendReal.
		/// </summary>
		public virtual modules_HeroesModule_BoostResult BoostHero(string heroId, Dictionary<string, int> consumables, string[] heroes, bool spendReal) {
			Object unboxed_consumables = null;
			// A null consumables dictionary throws here before anything is sent.
			Dictionary<string, int>.Enumerator _g = consumables.GetEnumerator();
			// The DynamicObject starts with no fields; its four empty arrays are the initial field
			// storage.
			haxe.lang.DynamicObject _g1 = new haxe.lang.DynamicObject(new int[0] { }, new object[0] { }, new int[0] { }, new double[0] {});
			while(_g.MoveNext()) {
				string key = _g.Current.Key;
				int value = _g.Current.Value;
				// Fields are set by key, so the dictionary's enumeration order has no effect on
				// the object that results; a key such as "potion" with value 2 becomes a field
				// potion = 2.
				Reflect.setField(_g1, key, value);
			}
			unboxed_consumables = _g1;
			haxe.root.Array unboxed_heroes = null;
			haxe.root.Array unboxed_heroes1 = null;
			// A null heroes array throws here, after the consumables have already been converted
			// but before the executor is called.
			int _g2 = (heroes).Length;
			unboxed_heroes1 = new haxe.root.Array(new object[_g2]);
			haxe.root.Array _g3 = unboxed_heroes1;
			int _g4 = 0;
			int _g5 = (heroes).Length;
			while(_g4 < _g5) {
				int i = _g4++;
				string v = (heroes)[i];
				_g3.__set(i, v);
			}
			unboxed_heroes = _g3;
			// Four positional arguments: hero id, consumables object, heroes array and spendReal.
			Object r = this.executor("boostHero", new haxe.root.Array(new object[]{heroId, unboxed_consumables, unboxed_heroes, spendReal}));
			return new modules_HeroesModule_BoostResult(r);
		}
		
		public virtual void ActivateBuff(string buffId, bool free) {
			this.executor("activateBuff", new haxe.root.Array(new object[]{buffId, free}));
		}
		
		public virtual void DeactivateBuff(string buffId) {
			this.executor("deactivateBuff", new haxe.root.Array(new object[]{buffId}));
		}
		
		public virtual void TryStartTutorialShieldOff() {
			this.executor("tryStartTutorialShieldOff", new haxe.root.Array(new object[]{}));
		}
		
		public virtual void MarkReportsAsViewed() {
			this.executor("markReportsAsViewed", new haxe.root.Array(new object[]{}));
		}
		
		public virtual void SpawnEnemy() {
			this.executor("spawnEnemy", new haxe.root.Array(new object[]{}));
		}
		
		public virtual void UpdateDailyQuests() {
			this.executor("updateDailyQuests", new haxe.root.Array(new object[]{}));
		}
		
		public virtual void MarkDailyQuestsAsSeen() {
			this.executor("markDailyQuestsAsSeen", new haxe.root.Array(new object[]{}));
		}
		
		public virtual void ReplaceDailyQuest(string questId) {
			this.executor("replaceDailyQuest", new haxe.root.Array(new object[]{questId}));
		}
		
		public virtual void RemoveFinishedQuest(string questId) {
			this.executor("removeFinishedQuest", new haxe.root.Array(new object[]{questId}));
		}
		
		/// <summary>
		/// The executor's result is passed unchanged into the quest reward result type.
		/// </summary>
		public virtual modules_DailyQuestsModule_CollectQuestRewardResult CollectDailyQuestReward(string questId) {
			Object r = this.executor("collectDailyQuestReward", new haxe.root.Array(new object[]{questId}));
			return new modules_DailyQuestsModule_CollectQuestRewardResult(r);
		}
		
		public virtual void CollectHeroTombs() {
			this.executor("collectHeroTombs", new haxe.root.Array(new object[]{}));
		}
		
		public virtual void CollectAchievementReward(string achievementId) {
			this.executor("collectAchievementReward", new haxe.root.Array(new object[]{achievementId}));
		}
		
		/// <summary>
		/// Copies the user ids into a haxe.root.Array with the same index-by-index loop as
		/// BattleEnd; a null userIds throws at Length.
		/// </summary>
		public virtual void InviteFbFriends(string requestId, string[] userIds) {
			haxe.root.Array unboxed_userIds = null;
			haxe.root.Array unboxed_userIds1 = null;
			int _g = (userIds).Length;
			unboxed_userIds1 = new haxe.root.Array(new object[_g]);
			haxe.root.Array _g2 = unboxed_userIds1;
			int _g3 = 0;
			int _g4 = (userIds).Length;
			while(_g3 < _g4) {
				int i = _g3++;
				string v = (userIds)[i];
				_g2.__set(i, v);
			}
			unboxed_userIds = _g2;
			// The ids travel as one nested Array after the request id, so the command gets two
			// arguments however many users are invited.
			this.executor("inviteFbFriends", new haxe.root.Array(new object[]{requestId, unboxed_userIds}));
		}
		
		public virtual void ClaimRegisterReward(int rewardIdx) {
			this.executor("claimRegisterReward", new haxe.root.Array(new object[]{rewardIdx}));
		}
		
		public virtual void ClaimLevelReward(string userId) {
			this.executor("claimLevelReward", new haxe.root.Array(new object[]{userId}));
		}
		
		public virtual void DeleteInboxMessage(string id) {
			this.executor("deleteInboxMessage", new haxe.root.Array(new object[]{id}));
		}
		
		public virtual void MarkInboxMessageAsViewed(string id) {
			this.executor("markInboxMessageAsViewed", new haxe.root.Array(new object[]{id}));
		}
		
		public virtual void LockMap(string mapId) {
			this.executor("lockMap", new haxe.root.Array(new object[]{mapId}));
		}
		
		/// <summary>
		/// Sends the advice id and the data string unchanged as two arguments.
		/// </summary>
		public virtual void SetCurrentAdviceId(int adviceId, string data) {
			this.executor("setCurrentAdviceId", new haxe.root.Array(new object[]{adviceId, data}));
		}
		
		public virtual void SetMellanoId(string id) {
			this.executor("setMellanoId", new haxe.root.Array(new object[]{id}));
		}
		
		public virtual void ClearLastPackBought(string productValueId) {
			this.executor("clearLastPackBought", new haxe.root.Array(new object[]{productValueId}));
		}
		
		public virtual void ApplyFacebookReward(bool applyReward) {
			this.executor("applyFacebookReward", new haxe.root.Array(new object[]{applyReward}));
		}
		
		public virtual void StartWatchVideo(string adContentOption) {
			this.executor("startWatchVideo", new haxe.root.Array(new object[]{adContentOption}));
		}
		
		/// <summary>
		/// Builds a DynamicObject from args with the same key-to-field copy as BoostHero; a null
		/// dictionary throws at GetEnumerator and nothing is sent.
		/// </summary>
		public virtual void RewardAdReward(string adContentOption, Dictionary<string, int> args) {
			Object unboxed_args = null;
			Dictionary<string, int>.Enumerator _g = args.GetEnumerator();
			haxe.lang.DynamicObject _g1 = new haxe.lang.DynamicObject(new int[0] { }, new object[0] { }, new int[0] { }, new double[0] {});
			while(_g.MoveNext()) {
				string key = _g.Current.Key;
				int value = _g.Current.Value;
				Reflect.setField(_g1, key, value);
			}
			unboxed_args = _g1;
			// The content option comes first, followed by the converted argument object.
			this.executor("rewardAdReward", new haxe.root.Array(new object[]{adContentOption, unboxed_args}));
		}
		
		public virtual void ReceiveVideoOfferReward() {
			this.executor("receiveVideoOfferReward", new haxe.root.Array(new object[]{}));
		}
		
		public virtual void GenerateVideoOfferReward() {
			this.executor("generateVideoOfferReward", new haxe.root.Array(new object[]{}));
		}
		
		public virtual void TickTournamentEnd() {
			this.executor("tickTournamentEnd", new haxe.root.Array(new object[]{}));
		}
		
		/// <summary>
		/// Takes no arguments and returns the executor's result wrapped in the tournament reward
		/// result type.
		/// </summary>
		public virtual modules_TournamentModule_TournamentRewardReceiveResult ReceiveTournamentReward() {
			Object r = this.executor("receiveTournamentReward", new haxe.root.Array(new object[]{}));
			return new modules_TournamentModule_TournamentRewardReceiveResult(r);
		}
		
		public virtual void PreprocessPrizePack(string name) {
			this.executor("preprocessPrizePack", new haxe.root.Array(new object[]{name}));
		}
		
	}
}

/*
 * Turns typed calls into string-named commands for one delegate given at construction. Each method
 * packs its arguments, in declaration order, into a Haxe Array and passes it with a fixed command
 * name to executor. Native arrays and int dictionaries are first converted by ToHaxeArray and
 * ToDynamicObject. Most methods ignore what executor returns. BattleEnd, BoostHero,
 * CollectDailyQuestReward and ReceiveTournamentReward wrap the reply in a result type, while
 * OpenChest and ClaimInboxMessageRewards expect an Array and map each element to a result object.
 * All methods are virtual, so a subclass can replace any single command.
 */
using System;
namespace lanvetor{
	public class CommandAPI {
		
		/// <summary>
		/// Set in the constructor and only read afterwards in this class. Being protected, it is
		/// also open to subclasses that override the commands.
		/// </summary>
		protected global::System.Func<string, global::haxe.root.Array, object> executor;
		
		/// <summary>
		/// The delegate is stored as given; a null one fails only when the first command is sent.
		/// </summary>
		public CommandAPI(global::System.Func<string, global::haxe.root.Array, object> executor){
			this.executor = executor;
		}
		
		/// <summary>
		/// Copies a native array element by element into a Haxe Array of the same length, keeping
		/// order. A string[] argument arrives here through array covariance, and the copy goes into
		/// a fresh object[], so nothing is written back into the caller's array. An empty input
		/// gives an empty Array, and a null input throws on items.Length.
		/// </summary>
		private static global::haxe.root.Array ToHaxeArray(object[] items){
			global::haxe.root.Array result = new global::haxe.root.Array(new object[items.Length]);
			for (int i = 0; i < items.Length; i++){
				result.__set(i, items[i]);
			}
			
			return result;
		}
		
		/// <summary>
		/// Converts an int dictionary into a Haxe dynamic object with one field per key, each value
		/// boxed as an int. For example, {"gold": 5, "wood": 2} yields an object whose fields gold
		/// and wood hold 5 and 2. An empty dictionary yields an object with no fields, and a null
		/// one throws in the foreach.
		/// </summary>
		protected static object ToDynamicObject(global::System.Collections.Generic.Dictionary<string,int> values){
			object result = new global::haxe.lang.DynamicObject(new int[0], new object[0], new int[0], new double[0]);
			foreach (global::System.Collections.Generic.KeyValuePair<string,int> entry in values){
				global::haxe.root.Reflect.setField(result, entry.Key, ((object) (entry.Value) ));
			}
			
			return result;
		}
		
		/// <summary>
		/// The name strings sent by these methods are the contract with the executor, so each must
		/// match a command name there exactly, case included.
		/// </summary>
		public virtual void SessionStart(int tzOffset){
			executor(("sessionStart"), ( new global::haxe.root.Array(new object[]{tzOffset}) ));
		}
		
		public virtual void SetRegion(string region){
			executor(("setRegion"), ( new global::haxe.root.Array(new object[]{region}) ));
		}
		
		/// <summary>
		/// spendReal travels as a boxed bool after the id. The same flag closes many commands
		/// below, and the receiver reads it by its position in the array.
		/// </summary>
		public virtual void SetFlag(string flagDefId, bool spendReal){
			executor(("setFlag"), ( new global::haxe.root.Array(new object[]{flagDefId, spendReal}) ));
		}
		
		/// <summary>
		/// Parameterless commands such as this one still send an empty Array rather than null, so
		/// the executor always gets an argument list.
		/// </summary>
		public virtual void ApplyMineCapture(){
			executor(("applyMineCapture"), ( new global::haxe.root.Array(new object[]{}) ));
		}
		
		/// <summary>
		/// isTemp defaults to false, so callers that omit it still send two arguments.
		/// </summary>
		public virtual void SetPlayerName(string name, bool isTemp = false){
			executor(("setPlayerName"), ( new global::haxe.root.Array(new object[]{name, isTemp}) ));
		}
		
		public virtual void SetTrackingId(string id, string source){
			executor(("setTrackingId"), ( new global::haxe.root.Array(new object[]{id, source}) ));
		}
		
		public virtual void SkipTutorStage(){
			executor(("skipTutorStage"), ( new global::haxe.root.Array(new object[]{}) ));
		}
		
		public virtual void ClearMapItemDamage(int itemId){
			executor(("clearMapItemDamage"), ( new global::haxe.root.Array(new object[]{itemId}) ));
		}
		
		/// <summary>
		/// Arguments go in the order defId, x, y, spendReal. Reordering them here would shift every
		/// value the receiver reads by position.
		/// </summary>
		public virtual void BuyMapItem(string defId, int x, int y, bool spendReal){
			executor(("buyMapItem"), ( new global::haxe.root.Array(new object[]{defId, x, y, spendReal}) ));
		}
		
		public virtual void BuyMapItemInSlot(string defId, string slotId, bool spendReal){
			executor(("buyMapItemInSlot"), ( new global::haxe.root.Array(new object[]{defId, slotId, spendReal}) ));
		}
		
		public virtual void FinishMapItemBuilding(int itemId){
			executor(("finishMapItemBuilding"), ( new global::haxe.root.Array(new object[]{itemId}) ));
		}
		
		public virtual void AbortMapItemBuilding(int itemId){
			executor(("abortMapItemBuilding"), ( new global::haxe.root.Array(new object[]{itemId}) ));
		}
		
		public virtual void SpeedUpMapItemBuilding(int itemId){
			executor(("speedUpMapItemBuilding"), ( new global::haxe.root.Array(new object[]{itemId}) ));
		}
		
		public virtual void SellMapItem(int itemId){
			executor(("sellMapItem"), ( new global::haxe.root.Array(new object[]{itemId}) ));
		}
		
		public virtual void MoveMapItem(int itemId, int x, int y){
			executor(("moveMapItem"), ( new global::haxe.root.Array(new object[]{itemId, x, y}) ));
		}
		
		/// <summary>
		/// Six values in order: the first item id with its x and y, then the second item id with
		/// its x and y.
		/// </summary>
		public virtual void SwapMapItems(int itemId1, int x1, int y1, int itemId2, int x2, int y2){
			executor(("swapMapItems"), ( new global::haxe.root.Array(new object[]{itemId1, x1, y1, itemId2, x2, y2}) ));
		}
		
		public virtual void CollectResource(int itemId){
			executor(("collectResource"), ( new global::haxe.root.Array(new object[]{itemId}) ));
		}
		
		/// <summary>
		/// instantly comes before spendReal in the array. The unit, action and mine upgrade starts
		/// below use the same three-slot layout, with a string id in front instead of the int.
		/// </summary>
		public virtual void StartMapItemUpgrade(int itemId, bool instantly, bool spendReal){
			executor(("startMapItemUpgrade"), ( new global::haxe.root.Array(new object[]{itemId, instantly, spendReal}) ));
		}
		
		public virtual void FinishMapItemUpgrade(int itemId){
			executor(("finishMapItemUpgrade"), ( new global::haxe.root.Array(new object[]{itemId}) ));
		}
		
		public virtual void AbortMapItemUpgrade(int itemId){
			executor(("abortMapItemUpgrade"), ( new global::haxe.root.Array(new object[]{itemId}) ));
		}
		
		public virtual void SpeedUpMapItemUpgrade(int itemId){
			executor(("speedUpMapItemUpgrade"), ( new global::haxe.root.Array(new object[]{itemId}) ));
		}
		
		public virtual void StoreServices(){
			executor(("storeServices"), ( new global::haxe.root.Array(new object[]{}) ));
		}
		
		public virtual void UseServiceResult(string serviceId){
			executor(("useServiceResult"), ( new global::haxe.root.Array(new object[]{serviceId}) ));
		}
		
		public virtual void ChangeEnemy(string cellId){
			executor(("changeEnemy"), ( new global::haxe.root.Array(new object[]{cellId}) ));
		}
		
		/// <summary>
		/// Four slots: ground id, unit id, then spendReal before instant. This is the reverse of
		/// the instantly-then-spendReal order used by the upgrade commands.
		/// </summary>
		public virtual void RecruitUnits(int groundId, string unitId, bool spendReal, bool instant){
			executor(("recruitUnits"), ( new global::haxe.root.Array(new object[]{groundId, unitId, spendReal, instant}) ));
		}
		
		/// <summary>
		/// Same spendReal-then-instant order as RecruitUnits, without the ground and unit ids.
		/// </summary>
		public virtual void RecruitUnitsToAllSquads(bool spendReal, bool instant){
			executor(("recruitUnitsToAllSquads"), ( new global::haxe.root.Array(new object[]{spendReal, instant}) ));
		}
		
		public virtual void StartUnitUpgrade(string unitDefId, bool instantly, bool spendReal){
			executor(("startUnitUpgrade"), ( new global::haxe.root.Array(new object[]{unitDefId, instantly, spendReal}) ));
		}
		
		public virtual void FinishUnitUpgrade(string unitDefId){
			executor(("finishUnitUpgrade"), ( new global::haxe.root.Array(new object[]{unitDefId}) ));
		}
		
		public virtual void SpeedUpUnitUpgrade(string unitDefId){
			executor(("speedUpUnitUpgrade"), ( new global::haxe.root.Array(new object[]{unitDefId}) ));
		}
		
		public virtual void AbortUnitUpgrade(string unitDefId){
			executor(("abortUnitUpgrade"), ( new global::haxe.root.Array(new object[]{unitDefId}) ));
		}
		
		public virtual void StartActionUpgrade(string actionDefId, bool instantly, bool spendReal){
			executor(("startActionUpgrade"), ( new global::haxe.root.Array(new object[]{actionDefId, instantly, spendReal}) ));
		}
		
		public virtual void FinishActionUpgrade(string actionDefId){
			executor(("finishActionUpgrade"), ( new global::haxe.root.Array(new object[]{actionDefId}) ));
		}
		
		public virtual void SpeedUpActionUpgrade(string actionDefId){
			executor(("speedUpActionUpgrade"), ( new global::haxe.root.Array(new object[]{actionDefId}) ));
		}
		
		public virtual void AbortActionUpgrade(string actionDefId){
			executor(("abortActionUpgrade"), ( new global::haxe.root.Array(new object[]{actionDefId}) ));
		}
		
		public virtual void StartMineUpgrade(string mineDefId, bool instantly, bool spendReal){
			executor(("startMineUpgrade"), ( new global::haxe.root.Array(new object[]{mineDefId, instantly, spendReal}) ));
		}
		
		public virtual void FinishMineUpgrade(string mineDefId){
			executor(("finishMineUpgrade"), ( new global::haxe.root.Array(new object[]{mineDefId}) ));
		}
		
		public virtual void SpeedUpMineUpgrade(string mineDefId){
			executor(("speedUpMineUpgrade"), ( new global::haxe.root.Array(new object[]{mineDefId}) ));
		}
		
		public virtual void AbortMineUpgrade(string mineDefId){
			executor(("abortMineUpgrade"), ( new global::haxe.root.Array(new object[]{mineDefId}) ));
		}
		
		/// <summary>
		/// The only argument is the int ground id, the same key that SpeedUpTraining and
		/// AbortTraining send.
		/// </summary>
		public virtual void UpdateUnits(int groundId){
			executor(("updateUnits"), ( new global::haxe.root.Array(new object[]{groundId}) ));
		}
		
		public virtual void BattleRetreat(){
			executor(("battleRetreat"), ( new global::haxe.root.Array(new object[]{}) ));
		}
		
		public virtual void UpdateAllSquads(){
			executor(("updateAllSquads"), ( new global::haxe.root.Array(new object[]{}) ));
		}
		
		public virtual void SpeedUpTraining(int groundId){
			executor(("speedUpTraining"), ( new global::haxe.root.Array(new object[]{groundId}) ));
		}
		
		public virtual void AbortTraining(int groundId){
			executor(("abortTraining"), ( new global::haxe.root.Array(new object[]{groundId}) ));
		}
		
		/// <summary>
		/// cellId comes first and spendReal second. StartBattleReportBattle sends an int report id
		/// in that first slot instead.
		/// </summary>
		public virtual void StartCellBattle(string cellId, bool spendReal){
			executor(("startCellBattle"), ( new global::haxe.root.Array(new object[]{cellId, spendReal}) ));
		}
		
		public virtual void StartBattleReportBattle(int battleReportId, bool spendReal){
			executor(("startBattleReportBattle"), ( new global::haxe.root.Array(new object[]{battleReportId, spendReal}) ));
		}
		
		/// <summary>
		/// actions is converted with ToHaxeArray and sent together with duration. The executor's
		/// return value is handed to the EndBattleResult constructor without any conversion here.
		/// </summary>
		public virtual global::evtedor.lanvetor.commonTypes.modules_BattleModule_EndBattleResult BattleEnd(object[] actions, int duration){
			return new global::evtedor.lanvetor.commonTypes.modules_BattleModule_EndBattleResult(this.executor(("battleEnd"), ( new global::haxe.root.Array(new object[]{ToHaxeArray(actions), duration}) )));
		}
		
		public virtual void OpenGlobalMapCell(string cellId, bool spendReal){
			executor(("openGlobalMapCell"), ( new global::haxe.root.Array(new object[]{cellId, spendReal}) ));
		}
		
		public virtual void UpdateMineLevel(string cellId){
			executor(("updateMineLevel"), ( new global::haxe.root.Array(new object[]{cellId}) ));
		}
		
		public virtual void UpdateCellLevel(string cellId){
			executor(("updateCellLevel"), ( new global::haxe.root.Array(new object[]{cellId}) ));
		}
		
		public virtual void SetCellBattleReward(string cellId){
			executor(("setCellBattleReward"), ( new global::haxe.root.Array(new object[]{cellId}) ));
		}
		
		public virtual void SetBattleReportBattleReward(int battleReportId){
			executor(("setBattleReportBattleReward"), ( new global::haxe.root.Array(new object[]{battleReportId}) ));
		}
		
		public virtual void PlaceHero(string heroDefId, int x, int y){
			executor(("placeHero"), ( new global::haxe.root.Array(new object[]{heroDefId, x, y}) ));
		}
		
		/// <summary>
		/// Unlike the other commands, this name starts with a capital letter, as does the next one,
		/// and the executor must know it in that exact form.
		/// </summary>
		public virtual void AddTutorialBattleCoins(){
			executor(("AddTutorialBattleCoins"), ( new global::haxe.root.Array(new object[]{}) ));
		}
		
		public virtual void AddTutorialOpenCellCoins(){
			executor(("AddTutorialOpenCellCoins"), ( new global::haxe.root.Array(new object[]{}) ));
		}
		
		/// <summary>
		/// squadId is an int placed before the string hero id.
		/// </summary>
		public virtual void AddHeroToTrainingGround(int squadId, string heroId){
			executor(("addHeroToTrainingGround"), ( new global::haxe.root.Array(new object[]{squadId, heroId}) ));
		}
		
		public virtual void MoveHeroToStorage(string heroId){
			executor(("moveHeroToStorage"), ( new global::haxe.root.Array(new object[]{heroId}) ));
		}
		
		public virtual void SpeedUpHeroDeath(string heroId){
			executor(("speedUpHeroDeath"), ( new global::haxe.root.Array(new object[]{heroId}) ));
		}
		
		public virtual void TickHeroDeath(string heroId){
			executor(("tickHeroDeath"), ( new global::haxe.root.Array(new object[]{heroId}) ));
		}
		
		public virtual void BuyChest(string defId){
			executor(("buyChest"), ( new global::haxe.root.Array(new object[]{defId}) ));
		}
		
		public virtual void BuyChestPack(string defId){
			executor(("buyChestPack"), ( new global::haxe.root.Array(new object[]{defId}) ));
		}
		
		/// <summary>
		/// The reply is cast to a Haxe Array; a non-Array reply throws InvalidCastException, and a
		/// null one throws on chests.length. Each element becomes an OpenChestResult at the same
		/// index. The loop runs from the end: with length 3, the test i-- &gt; 0 passes for 3, 2
		/// and 1, fills indexes 2, 1 and 0, and then stops. An empty Array gives an empty result.
		/// </summary>
		public virtual global::lanvetor.evtedor.gameData.OpenChestResult[] OpenChest(string defId){
			global::haxe.root.Array chests = ((global::haxe.root.Array) (executor(("openChest"), ( new global::haxe.root.Array(new object[]{defId}) ))) );
			int i = chests.length;
			global::lanvetor.evtedor.gameData.OpenChestResult[] data = new global::lanvetor.evtedor.gameData.OpenChestResult[i];
			while (i-- > 0){
				data[i] = new global::lanvetor.evtedor.gameData.OpenChestResult(chests.__get(i));
				
			}
			
			return data;
		}
		
		public virtual void ClaimFreeChest(){
			executor(("claimFreeChest"), ( new global::haxe.root.Array(new object[]{}) ));
		}
		
		public virtual void ClaimUniqueFreeChest(int id){
			executor(("claimUniqueFreeChest"), ( new global::haxe.root.Array(new object[]{id}) ));
		}
		
		/// <summary>
		/// The repair commands are keyed by cell id, not item id; only this one carries spendReal.
		/// </summary>
		public virtual void RepairKeyMapItem(string cellId, bool spendReal){
			executor(("repairKeyMapItem"), ( new global::haxe.root.Array(new object[]{cellId, spendReal}) ));
		}
		
		public virtual void SpeedUpKeyMapItemRepair(string cellId){
			executor(("speedUpKeyMapItemRepair"), ( new global::haxe.root.Array(new object[]{cellId}) ));
		}
		
		public virtual void FinishKeyMapItemRepair(string cellId){
			executor(("finishKeyMapItemRepair"), ( new global::haxe.root.Array(new object[]{cellId}) ));
		}
		
		public virtual void ClearObstacle(int itemId, bool spendReal){
			executor(("clearObstacle"), ( new global::haxe.root.Array(new object[]{itemId, spendReal}) ));
		}
		
		public virtual void CollectTribute(string resType){
			executor(("collectTribute"), ( new global::haxe.root.Array(new object[]{resType}) ));
		}
		
		public virtual void CollectClanWarReward(){
			executor(("collectClanWarReward"), ( new global::haxe.root.Array(new object[]{}) ));
		}
		
		/// <summary>
		/// Three conversions happen: consumables become a dynamic object, heroes become a Haxe
		/// Array, and the reply becomes a BoostResult. The argument order is heroId, consumables,
		/// heroes, spendReal. A null consumables or heroes throws during these conversions, before
		/// anything is sent.
		/// </summary>
		public virtual global::evtedor.lanvetor.commonTypes.modules_HeroesModule_BoostResult BoostHero(string heroId, global::System.Collections.Generic.Dictionary<string,int> consumables, string[] heroes, bool spendReal){
			object consumablesObject = ToDynamicObject(consumables);
			return new global::evtedor.lanvetor.commonTypes.modules_HeroesModule_BoostResult(this.executor(("boostHero"), ( new global::haxe.root.Array(new object[]{heroId, consumablesObject, ToHaxeArray(heroes), spendReal}) )));
		}
		
		public virtual void ActivateBuff(string buffId, bool free){
			executor(("activateBuff"), ( new global::haxe.root.Array(new object[]{buffId, free}) ));
		}
		
		public virtual void DeactivateBuff(string buffId){
			executor(("deactivateBuff"), ( new global::haxe.root.Array(new object[]{buffId}) ));
		}
		
		public virtual void TryStartTutorialShieldOff(){
			executor(("tryStartTutorialShieldOff"), ( new global::haxe.root.Array(new object[]{}) ));
		}
		
		/// <summary>
		/// The string array is wrapped in a Haxe Array and sent as one argument, not spread into
		/// several.
		/// </summary>
		public virtual void MarkReportsAsViewed(string[] types){
			executor(("markReportsAsViewed"), ( new global::haxe.root.Array(new object[]{ToHaxeArray(types)}) ));
		}
		
		public virtual void RemoveBattleReports(string[] types){
			executor(("removeBattleReports"), ( new global::haxe.root.Array(new object[]{ToHaxeArray(types)}) ));
		}
		
		public virtual void SpawnEnemy(){
			executor(("spawnEnemy"), ( new global::haxe.root.Array(new object[]{}) ));
		}
		
		public virtual void UpdateDailyQuests(){
			executor(("updateDailyQuests"), ( new global::haxe.root.Array(new object[]{}) ));
		}
		
		public virtual void MarkDailyQuestsAsSeen(){
			executor(("markDailyQuestsAsSeen"), ( new global::haxe.root.Array(new object[]{}) ));
		}
		
		public virtual void ReplaceDailyQuest(string questId){
			executor(("replaceDailyQuest"), ( new global::haxe.root.Array(new object[]{questId}) ));
		}
		
		public virtual void RemoveFinishedQuest(string questId){
			executor(("removeFinishedQuest"), ( new global::haxe.root.Array(new object[]{questId}) ));
		}
		
		/// <summary>
		/// The reply is passed unchanged into CollectQuestRewardResult.
		/// </summary>
		public virtual global::evtedor.lanvetor.commonTypes.modules_DailyQuestsModule_CollectQuestRewardResult CollectDailyQuestReward(string questId){
			return new global::evtedor.lanvetor.commonTypes.modules_DailyQuestsModule_CollectQuestRewardResult(executor(("collectDailyQuestReward"), ( new global::haxe.root.Array(new object[]{questId}) )));
		}
		
		public virtual void CollectHeroTombs(){
			executor(("collectHeroTombs"), ( new global::haxe.root.Array(new object[]{}) ));
		}
		
		public virtual void CollectAchievementReward(string achievementId){
			executor(("collectAchievementReward"), ( new global::haxe.root.Array(new object[]{achievementId}) ));
		}
		
		/// <summary>
		/// requestId comes first, and the user ids follow as a single nested Haxe Array.
		/// </summary>
		public virtual void InviteFbFriends(string requestId, string[] userIds){
			executor(("inviteFbFriends"), ( new global::haxe.root.Array(new object[]{requestId, ToHaxeArray(userIds)}) ));
		}
		
		public virtual void ClaimRegisterReward(int rewardIdx){
			executor(("claimRegisterReward"), ( new global::haxe.root.Array(new object[]{rewardIdx}) ));
		}
		
		public virtual void ClaimLevelReward(string userId){
			executor(("claimLevelReward"), ( new global::haxe.root.Array(new object[]{userId}) ));
		}
		
		public virtual void DeleteInboxMessage(string id){
			executor(("deleteInboxMessage"), ( new global::haxe.root.Array(new object[]{id}) ));
		}
		
		public virtual void MarkInboxMessageAsViewed(string id){
			executor(("markInboxMessageAsViewed"), ( new global::haxe.root.Array(new object[]{id}) ));
		}
		
		/// <summary>
		/// Uses the same cast and reverse fill as OpenChest, but each element becomes an
		/// OpenChestResultInfo.
		/// </summary>
		public virtual global::lanvetor.evtedor.gameData.OpenChestResultInfo[] ClaimInboxMessageRewards(string id){
			global::haxe.root.Array chests = ((global::haxe.root.Array) (executor(("claimInboxMessageRewards"), ( new global::haxe.root.Array(new object[]{id}) ))) );
			int i = chests.length;
			global::lanvetor.evtedor.gameData.OpenChestResultInfo[] data = new global::lanvetor.evtedor.gameData.OpenChestResultInfo[i];
			while (i-- > 0){
				data[i] = new global::lanvetor.evtedor.gameData.OpenChestResultInfo(chests.__get(i));
				
			}
			
			return data;
		}
		
		public virtual void ClearCurrentAdviceId(){
			executor(("clearCurrentAdviceId"), ( new global::haxe.root.Array(new object[]{}) ));
		}
		
		/// <summary>
		/// adviceId is sent as an int followed by the data string. ClearCurrentAdviceId sends no
		/// arguments.
		/// </summary>
		public virtual void SetCurrentAdviceId(int adviceId, string data){
			executor(("setCurrentAdviceId"), ( new global::haxe.root.Array(new object[]{adviceId, data}) ));
		}
		
		public virtual void SetMellanoId(string id){
			executor(("setMellanoId"), ( new global::haxe.root.Array(new object[]{id}) ));
		}
		
		public virtual void ClearLastPackBought(string productValueId){
			executor(("clearLastPackBought"), ( new global::haxe.root.Array(new object[]{productValueId}) ));
		}
		
		public virtual void ApplyFacebookReward(bool applyReward){
			executor(("applyFacebookReward"), ( new global::haxe.root.Array(new object[]{applyReward}) ));
		}
		
		public virtual void StartWatchVideo(string adContentOption){
			executor(("startWatchVideo"), ( new global::haxe.root.Array(new object[]{adContentOption}) ));
		}
		
		/// <summary>
		/// args becomes a dynamic object with one int field per key, sent after the option string.
		/// An empty dictionary still sends an object with no fields.
		/// </summary>
		public virtual void ReceiveAdReward(string adContentOption, global::System.Collections.Generic.Dictionary<string,int> args){
			executor(("receiveAdReward"), ( new global::haxe.root.Array(new object[]{adContentOption, ToDynamicObject(args)}) ));
		}
		
		public virtual void ReceiveVideoOfferReward(string adContentId){
			executor(("receiveVideoOfferReward"), ( new global::haxe.root.Array(new object[]{adContentId}) ));
		}
		
		public virtual void TickTournamentEnd(){
			executor(("tickTournamentEnd"), ( new global::haxe.root.Array(new object[]{}) ));
		}
		
		/// <summary>
		/// No arguments are sent, and the reply is wrapped in TournamentRewardReceiveResult.
		/// </summary>
		public virtual global::evtedor.lanvetor.commonTypes.modules_TournamentModule_TournamentRewardReceiveResult ReceiveTournamentReward(){
			return new global::evtedor.lanvetor.commonTypes.modules_TournamentModule_TournamentRewardReceiveResult(this.executor(("receiveTournamentReward"), ( new global::haxe.root.Array(new object[]{}) )));
		}
		
		public virtual void PreprocessPrizePack(string name){
			executor(("preprocessPrizePack"), ( new global::haxe.root.Array(new object[]{name}) ));
		}
		
		/// <summary>
		/// Seven slots in this order: name, desc, open, minLevel, minRating, logo, spendReal.
		/// </summary>
		public virtual void CreateClan(string name, string desc, bool open, int minLevel, int minRating, int logo, bool spendReal){
			executor(("createClan"), ( new global::haxe.root.Array(new object[]{name, desc, open, minLevel, minRating, logo, spendReal}) ));
		}
		
		public virtual void TryResetClanDonateResourcesLimit(){
			executor(("tryResetClanDonateResourcesLimit"), ( new global::haxe.root.Array(new object[]{}) ));
		}
		
		public virtual void ResetClanDonateResourcesLimitForReal(){
			executor(("resetClanDonateResourcesLimitForReal"), ( new global::haxe.root.Array(new object[]{}) ));
		}
		
		public virtual void SetClanWarHero(int attackId, int squadId, string heroId){
			executor(("setClanWarHero"), ( new global::haxe.root.Array(new object[]{attackId, squadId, heroId}) ));
		}
		
		/// <summary>
		/// attackId and squadId lead, as in SetClanWarHero, with unitId and spendReal after them.
		/// </summary>
		public virtual void SetClanWarUnits(int attackId, int squadId, string unitId, bool spendReal){
			executor(("setClanWarUnits"), ( new global::haxe.root.Array(new object[]{attackId, squadId, unitId, spendReal}) ));
		}
		
		/// <summary>
		/// timeDelta is sent as a double, the only floating-point argument in this class.
		/// </summary>
		public virtual void TestAddReport(string type, double timeDelta, bool success){
			executor(("testAddReport"), ( new global::haxe.root.Array(new object[]{type, timeDelta, success}) ));
		}
		
		public virtual void TestInboxMessage(){
			executor(("testInboxMessage"), ( new global::haxe.root.Array(new object[]{}) ));
		}
		
		/// <summary>
		/// From here on the command names start with "test_test_test_", and the calls are built the
		/// same way as the commands above.
		/// </summary>
		public virtual void Test_test_test_upgradeMine(){
			executor(("test_test_test_upgradeMine"), ( new global::haxe.root.Array(new object[]{}) ));
		}
		
		public virtual void Test_test_test_SkipTutor(){
			executor(("test_test_test_SkipTutor"), ( new global::haxe.root.Array(new object[]{}) ));
		}
		
		public virtual void Test_test_test_SkipAllTutorials(){
			executor(("test_test_test_SkipAllTutorials"), ( new global::haxe.root.Array(new object[]{}) ));
		}
		
		/// <summary>
		/// hqLevel comes first, then the bool buyTrainingGrounds.
		/// </summary>
		public virtual void Test_test_test_UpgradeAll(int hqLevel, bool buyTrainingGrounds){
			executor(("test_test_test_UpgradeAll"), ( new global::haxe.root.Array(new object[]{hqLevel, buyTrainingGrounds}) ));
		}
		
		public virtual void Test_test_test_rebuildIndexes(){
			executor(("test_test_test_rebuildIndexes"), ( new global::haxe.root.Array(new object[]{}) ));
		}
		
		public virtual void Test_test_test_changeOwner(string cellId){
			executor(("test_test_test_changeOwner"), ( new global::haxe.root.Array(new object[]{cellId}) ));
		}
		
		public virtual void Test_test_test_addRating(){
			executor(("test_test_test_addRating"), ( new global::haxe.root.Array(new object[]{}) ));
		}
		
		public virtual void Test_test_test_Plundering(){
			executor(("test_test_test_Plundering"), ( new global::haxe.root.Array(new object[]{}) ));
		}
		
		public virtual void Test_test_test_SpawnBase(){
			executor(("test_test_test_SpawnBase"), ( new global::haxe.root.Array(new object[]{}) ));
		}
		
		public virtual void Test_test_test_killheroes(){
			executor(("test_test_test_killheroes"), ( new global::haxe.root.Array(new object[]{}) ));
		}
		
		/// <summary>
		/// The resource name comes first, then the int value.
		/// </summary>
		public virtual void Test_test_test_SetResource(string resource, int value){
			executor(("test_test_test_SetResource"), ( new global::haxe.root.Array(new object[]{resource, value}) ));
		}
		
		public virtual void Test_test_test_SetExp(int value){
			executor(("test_test_test_SetExp"), ( new global::haxe.root.Array(new object[]{value}) ));
		}
		
		public virtual void Test_test_test_SetRating(int value){
			executor(("test_test_test_SetRating"), ( new global::haxe.root.Array(new object[]{value}) ));
		}
		
		public virtual void Test_test_test_SetNpcRating(int value){
			executor(("test_test_test_SetNpcRating"), ( new global::haxe.root.Array(new object[]{value}) ));
		}
		
		public virtual void Test_test_test_openAllCells(){
			executor(("test_test_test_openAllCells"), ( new global::haxe.root.Array(new object[]{}) ));
		}
		
		public virtual void Test_test_test_fuckUpBuildings(int damage){
			executor(("test_test_test_fuckUpBuildings"), ( new global::haxe.root.Array(new object[]{damage}) ));
		}
		
		public virtual void Test_test_test_SpawnTombs(){
			executor(("test_test_test_SpawnTombs"), ( new global::haxe.root.Array(new object[]{}) ));
		}
		
		public virtual void Test_test_test_KillThemAll(){
			executor(("test_test_test_KillThemAll"), ( new global::haxe.root.Array(new object[]{}) ));
		}
		
		public virtual void Test_test_test_AddHero(string heroId){
			executor(("test_test_test_AddHero"), ( new global::haxe.root.Array(new object[]{heroId}) ));
		}
		
		public virtual void Test_test_test_UnlockAllActions(){
			executor(("test_test_test_UnlockAllActions"), ( new global::haxe.root.Array(new object[]{}) ));
		}
		
		/// <summary>
		/// This name is "test_getFreeChestRightNow", without the repeated prefix the neighbouring
		/// test commands use.
		/// </summary>
		public virtual void Test_getFreeChestRightNow(){
			executor(("test_getFreeChestRightNow"), ( new global::haxe.root.Array(new object[]{}) ));
		}
		
		public virtual void Test_test_test_VideoOfferSpawnNow(){
			executor(("test_test_test_VideoOfferSpawnNow"), ( new global::haxe.root.Array(new object[]{}) ));
		}
		
		public virtual void Test_test_test_ForceStartTutorial(string name){
			executor(("test_test_test_ForceStartTutorial"), ( new global::haxe.root.Array(new object[]{name}) ));
		}
		
		public virtual void Test_test_test_AddPerk(string id){
			executor(("test_test_test_AddPerk"), ( new global::haxe.root.Array(new object[]{id}) ));
		}
		
		public virtual void Test_test_test_RemovePerk(string id){
			executor(("test_test_test_RemovePerk"), ( new global::haxe.root.Array(new object[]{id}) ));
		}
		
		public virtual void Test_test_test_RemoveAllPerks(){
			executor(("test_test_test_RemoveAllPerks"), ( new global::haxe.root.Array(new object[]{}) ));
		}
		
		public virtual void Test_test_test_EndLocalOffer(){
			executor(("test_test_test_EndLocalOffer"), ( new global::haxe.root.Array(new object[]{}) ));
		}
		
		public virtual void Test_test_test_ResetClanDonateResourcesLimit(){
			executor(("test_test_test_ResetClanDonateResourcesLimit"), ( new global::haxe.root.Array(new object[]{}) ));
		}
		
		public virtual void Test_test_test_SetClanDonateExp(int value){
			executor(("test_test_test_SetClanDonateExp"), ( new global::haxe.root.Array(new object[]{value}) ));
		}
		
		public virtual void Test_test_test_SetClanWarRewards(string resType, int value){
			executor(("test_test_test_SetClanWarRewards"), ( new global::haxe.root.Array(new object[]{resType, value}) ));
		}
		
		/// <summary>
		/// count is the only argument, sent as an int.
		/// </summary>
		public virtual void Test_test_test_cloneLastBattleReport(int count){
			executor(("test_test_test_cloneLastBattleReport"), ( new global::haxe.root.Array(new object[]{count}) ));
		}
		
		public virtual void Test_test_test_dropState(){
			executor(("test_test_test_dropState"), ( new global::haxe.root.Array(new object[]{}) ));
		}
		
		public virtual void Test_test_test_addAllHeroes(){
			executor(("test_test_test_addAllHeroes"), ( new global::haxe.root.Array(new object[]{}) ));
		}
		
		public virtual void Test_test_test_levelUpAllHeroes(){
			executor(("test_test_test_levelUpAllHeroes"), ( new global::haxe.root.Array(new object[]{}) ));
		}
		
		public virtual void Test_test_test_fuseAllHeroes(){
			executor(("test_test_test_fuseAllHeroes"), ( new global::haxe.root.Array(new object[]{}) ));
		}
		
	}
}

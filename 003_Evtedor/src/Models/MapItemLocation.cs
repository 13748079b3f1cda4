/*
 * Routes map-item actions such as buying, building, moving, upgrading and placing heroes to one of
 * two backends, picked once by Create from the game state. The carrier variant sends clan server
 * commands, checks the local user's war-map role before edits and pays from clan resources. The
 * player-base variant calls local logic commands and pays from the player's own resources. Both
 * share the logic and data center given at construction, and both send a hero-placement analytics
 * event.
 */
using System;
using System.Linq;
using UnityEngine;

using Evtedor.Views;
using Evtedor.Models.MapItemTickStateStrategies;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using Evtedor.SharedLogic;
using Elravan.SharedLogic;
using Evtedor.Clan;
using Object = UnityEngine.Object;


namespace Evtedor.Models
{
	/// <summary>
	/// Both subclasses are private nested classes, so Create is the only way to get an instance.
	/// </summary>
	public abstract class MapItemLocation
	{
		protected ISharedLogic _logic;
		protected DataCenter _dataCenter;

		/// <summary>
		/// The wallet that ProcessPurchasing checks costs against.
		/// </summary>
		protected abstract PlayerResources Resources { get; }

		public abstract void BuyMapItem(string defId, int x, int y, bool spendReal);
		public abstract void BuyMapItemInSlot(string defId, string slotId, bool spendReal);
		public abstract void FinishMapItemBuilding(int itemId);
		public abstract void AbortMapItemBuilding(int itemId);
		public abstract void MoveMapItem(int itemId, int x, int y);
		public abstract void SwapMapItems(int itemId1, int x1, int y1, int itemId2, int x2, int y2);
		public abstract void StartMapItemUpgrade(int itemId, bool instantly, bool spendReal);
		public abstract void PlaceHero(string heroDefId, int x, int y);
		public abstract void MoveHeroToStorage(int itemId, string heroId);
		public abstract bool IsMovable(int itemId);
		public abstract bool IsHeroRemovable(int itemId);
		public abstract void FinishMapItemUpgrade(int itemId);
		public abstract ITickingStateStrategy CreateDamageStrategy(IMapItemModel model);
		public abstract void ProcessPurchasing(PlayerResources cost, bool checkBuilders, Evtedor.Gui.GuiManager guiManager, Tools.ResourceSpendTool.Callback callback);

		protected MapItemLocation(ISharedLogic logic, DataCenter dataCenter)
		{
			_logic = logic;
			_dataCenter = dataCenter;
		}

		/// <summary>
		/// The variant is fixed for the instance's lifetime, so a change of game state needs a new
		/// instance from here.
		/// </summary>
		public static MapItemLocation Create(GameState state, ISharedLogic logic, DataCenter dataCenter)
		{
			if (state.IsCarrier) {
				return new CarrierMapItemLocation(logic, dataCenter);
			}
			return new PlayerBaseMapItemLocation(logic, dataCenter);
		}

		public virtual bool IsHeroMovable(int itemId)
		{
			return true;
		}

		/// <summary>
		/// The query result is cast to float before it is returned.
		/// </summary>
		public virtual float GetPerksValue(string type, string target)
		{
			return (float)_logic.Queries.GetPerksValue(type, target);
		}


		/// <summary>
		/// Only sends commands to the server and does not change local data directly; the war-map
		/// restriction checks gate what the clan role may edit.
		/// </summary>
		private class CarrierMapItemLocation : MapItemLocation
		{
			public CarrierMapItemLocation(ISharedLogic logic, DataCenter dataCenter) : base(logic, dataCenter) { }

			public override void BuyMapItem(string defId, int x, int y, bool spendReal)
			{
				_logic.ServerCommands.BuyCarrierMapItem(defId, x, y);
			}

			public override void BuyMapItemInSlot(string defId, string slotId, bool spendReal)
			{
				_logic.ServerCommands.BuyCarrierMapItemInSlot(defId, slotId);
			}

			public override void FinishMapItemBuilding(int itemId)
			{
				_logic.ServerCommands.FinishCarrierMapItemBuilding(itemId);
			}

			public override void AbortMapItemBuilding(int itemId)
			{
				_logic.ServerCommands.AbortCarrierMapItemBuilding(itemId);
			}

			public override bool IsMovable(int itemId)
			{
				// If the local user is missing from the clan's member table, TryGetValue leaves
				// member at its default, and that value is what ClanMemberRole.Create receives.
				var member = default(lanvetor.evtedor.clanData.ClanMember);
				_logic.Clan.members.TryGetValue(_logic.Data.self.userId, out member);
				var restriction = new WarMapRestriction(ClanMemberRole.Create(member), _logic.Clan.war);
				return restriction.CanEditCarrierItems();
			}

			public override bool IsHeroRemovable(int itemId)
			{
				// Another clan's carrier, looked at, has no hero of ours to take off.
				if (!GameStateManager.GameState.IsOurCarrier)
					return false;

				var member = default(lanvetor.evtedor.clanData.ClanMember);
				_logic.Clan.members.TryGetValue(_logic.Data.self.userId, out member);

				// True when the key of the first clan hero entry placed on this item equals the
				// local player's id. First throws if no entry matches, so this item must hold a
				// clan hero.
				var isHeroInStorage = _dataCenter.ClanManager.OwnClan.heroes.First(kvp => kvp.Value.mapItemId == itemId && kvp.Value.mapItemId != null).Key == _dataCenter.PlayerModel.PlayerId;

				var restriction = new WarMapRestriction(ClanMemberRole.Create(member), _logic.Clan.war);
				return restriction.CanRemoveCarrierHeroes(isHeroInStorage);
			}

			/// <summary>
			/// Returns false outright when there is no clan or clan map. Otherwise the role check
			/// always runs, with result false if no HeroPlace has this id.
			/// </summary>
			public override bool IsHeroMovable(int itemId)
			{
				var result = false;
				if (_logic.Clan != null && _logic.Clan.map != null) {
					foreach (var item in _logic.Clan.map.items) {
						if (item.Value.itemId == itemId && item.Value is HeroPlace) {
							var heroId = ((HeroPlace)item.Value).heroId;
							// The hero must be one of the local player's own heroes and recorded
							// as standing on this same item.
							result = _logic.Data.self.heroes.ContainsKey(heroId) && _logic.Data.self.heroes[heroId].mapItemId == itemId;
							break;
						}
					}
					var member = default(lanvetor.evtedor.clanData.ClanMember);
					_logic.Clan.members.TryGetValue(_logic.Data.self.userId, out member);
					var restriction = new WarMapRestriction(ClanMemberRole.Create(member), _logic.Clan.war);
					return restriction.CanMoveCarrierHeroes(result);
				}

				return false;
			}

			public override void FinishMapItemUpgrade(int itemId)
			{
				_logic.ServerCommands.FinishCarrierMapItemUpgrade(itemId);
			}

			public override void MoveMapItem(int itemId, int x, int y)
			{
				// On server error the view snaps back to the model's coords, after any error
				// handler already on the command.
				var cmd = _logic.ServerCommands.MoveCarrierMapItem(itemId, x, y);
				SetAdditionalErrorHandler(cmd, () => {
					ResetMapItemViewPosition(itemId);
				});
			}

			public override void SwapMapItems(int itemId1, int x1, int y1, int itemId2, int x2, int y2)
			{
				var cmd = _logic.ServerCommands.SwapCarrierMapItems(itemId1, x1, y1, itemId2, x2, y2);
				SetAdditionalErrorHandler(cmd, () => {
					ResetMapItemViewPosition(itemId1);
					ResetMapItemViewPosition(itemId2);
				});
			}

			/// <summary>
			/// Wraps the command's existing ErrorUnique rather than replacing it, so both run: the
			/// previous handler first (given the captured command), then the extra one.
			/// </summary>
			private void SetAdditionalErrorHandler(Elravan.Server.ServerCommandTask serverCommand, Action errorHandler)
			{
				var defaultHandler = serverCommand.ErrorUnique;
				serverCommand.ErrorUnique = (task) => {
					if (defaultHandler != null) {
						defaultHandler(serverCommand);
					}
					if (errorHandler != null) {
						errorHandler();
					}
				};
			}

			/// <summary>
			/// Assumes a view exists for the id, because the result is used without a null check.
			/// </summary>
			private void ResetMapItemViewPosition(int itemId)
			{
				var view = _dataCenter.MapView.GetMapItemView(itemId);
				view.CurrentPosition = view.Model.Coords;
			}

			protected override PlayerResources Resources
			{
				get { return PlayerResources.Create(_logic.Clan.resources); }
			}

			public override void StartMapItemUpgrade(int itemId, bool instantly, bool spendReal)
			{
				_logic.ServerCommands.UpgradeCarrierMapItem(itemId, instantly);
			}

			public override void PlaceHero(string heroDefId, int x, int y)
			{
				var cmd = _logic.ServerCommands.PlaceCarrierHero(heroDefId, x, y);
				// The analytics event is built only after the server completes the command, and it
				// is skipped if the clan has been cleared by then.
				cmd.Complete += (t) =>
				{
					if(_logic.Clan == null)
						return;

					var evt = Evtedor.Mellano.MellanoStats.CreateEvent<Evtedor.Mellano.Events.HeroMineExposedEvent>(false);
					evt.IsClanBase = true;
					evt.BaseLevel = _dataCenter.ClanManager.GetCurrentLevel() + 1;

					foreach(var item in _logic.Clan.map.items.Values)
					{
						// Sums defense over every item on the clan map, with a missing value
						// counted as 0. For example, values 10, null and 5 give 15.
						evt.BaseDefenseValue += _logic.Defs.mapItems[item.defId].levels[item.level].defensePower ?? 0;
					}
					
					evt.HeroId = heroDefId;
					// Levels are stored one lower than reported, so a stored 0 is sent as 1.
					evt.HeroLevel = _logic.Data.self.heroes[heroDefId].level + 1;
					evt.HeroFusionCount = _logic.Data.self.heroes[heroDefId].fusionCounter ?? 0;
					Evtedor.Mellano.MellanoStats.SendEvent(evt);		
				};
			}

			/// <summary>
			/// The carrier command takes only the item id; the second argument isn't passed on.
			/// </summary>
			public override void MoveHeroToStorage(int itemId, string ownerId)
			{
				_logic.ServerCommands.RemoveCarrierHero(itemId);
			}

			public override ITickingStateStrategy CreateDamageStrategy(IMapItemModel model)
			{
				return new CarrierDamageStrategy(model, _logic);
			}

			/// <summary>
			/// On success the callback fires with (true, true). On failure a dialog is shown
			/// instead and the callback is not called.
			/// </summary>
			public override void ProcessPurchasing(PlayerResources cost, bool checkBuilders, Evtedor.Gui.GuiManager guiManager, Tools.ResourceSpendTool.Callback callback)
			{
				var t = new Tools.ResourceSpendTool(new[] { cost }, guiManager, Resources);
				if (t.Validate(checkBuilders, _dataCenter.MapModel)) {
					callback(true, true);
				}
				else {
					var dialog = guiManager.Show<Evtedor.Gui.Controllers.SimpleDialog>();
					var titleKey = string.Empty;
					var messageKey = string.Empty;
					Action action = null;
					// Resources suffice, so builders are what is lacking. The goto action focuses
					// the first item found in the building or upgrade state and selects it.
					if (t.ResourcesEnough) {
						titleKey = "builders_required_dialog_label";
						messageKey = "clan_builders_not_enough";
						action = () => {
							var models = _dataCenter.MapModel.GetMapItems();
							foreach (var model in models) {
								if (model.State.stateId == "building" || model.State.stateId == "upgrade") {
									Vector3 coords = model.Coords;
									// Map coords become a ground-plane world point: x stays x, map
									// y becomes z, and height is 0. For example, (4, 7) becomes
									// (4, 0, 7).
									var position = new Vector3(coords.x, 0, model.Coords.y);
									Common.CameraManager.Instance.SetLookPoint(position);
									_dataCenter.MapView.GetMapItemView(model.ItemId).SetSelected();
									break;
								}
							}
						};
					}
					else {
						// Both branches use the same title; only the message shows whether
						// builders are short as well.
						if (t.HasFreeBuilders) {
							titleKey = "not_enough_resources_title";
							messageKey = "clan_resources_not_enough";
						}
						else {
							titleKey = "not_enough_resources_title";
							messageKey = "clan_res_and_builders_not_enough";
						}
						// Going to the clan donate window is the offered remedy for missing
						// resources.
						action = () => {
							var donateWindow = guiManager.Show<Gui.Controllers.ClanDonateWindow>(Elravan.Gui.DisplayMode.Modal, true);
							donateWindow.Init();
						};
					}
					dialog.InitOkDialog(titleKey, messageKey, "goto_button");
					dialog.OnOkCallback += action;
				}
			}
		}

		/// <summary>
		/// Forwards each action to the local logic commands.
		/// </summary>
		private class PlayerBaseMapItemLocation : MapItemLocation
		{
			public PlayerBaseMapItemLocation(ISharedLogic logic, DataCenter dataCenter) : base(logic, dataCenter) { }

			public override void MoveMapItem(int itemId, int x, int y)
			{
				_logic.Commands.MoveMapItem(itemId, x, y);
			}

			public override void SwapMapItems(int itemId1, int x1, int y1, int itemId2, int x2, int y2)
			{
				_logic.Commands.SwapMapItems(itemId1, x1, y1, itemId2, x2, y2);
			}

			protected override PlayerResources Resources
			{
				get { return PlayerResources.Create(_logic.Data.self.player.resources); }
			}

			public override bool IsMovable(int itemId)
			{
				var defId = _dataCenter.MapModel.GetMapItem(itemId).DefId;
				// Movability comes only from the item's definition flag; no role check applies
				// here.
				return _logic.Defs.mapItems[defId].canMove;
			}

			public override bool IsHeroRemovable(int itemId)
			{
				return true;
			}

			public override void BuyMapItem(string defId, int x, int y, bool spendReal)
			{
				_logic.Commands.BuyMapItem(defId, x, y, spendReal);
			}

			public override void BuyMapItemInSlot(string defId, string slotId, bool spendReal)
			{
				// The flag is inverted before it is passed, unlike BuyMapItem, which forwards
				// spendReal as is.
				_logic.Commands.BuyMapItemInSlot(defId, slotId, !spendReal);
			}

			public override void FinishMapItemBuilding(int itemId)
			{
				_logic.Commands.FinishMapItemBuilding(itemId);
			}

			public override void AbortMapItemBuilding(int itemId)
			{
				_logic.Commands.AbortMapItemBuilding(itemId);
			}
			
			public override void StartMapItemUpgrade(int itemId, bool instantly, bool spendReal)
			{
				_logic.Commands.StartMapItemUpgrade(itemId, instantly, spendReal);
			}

			public override void PlaceHero(string heroDefId, int x, int y)
			{
				// The event below is sent right after the command call rather than on completion.
				// It is sent only when the map has a mine level, and IsClanBase stays at its
				// default.
				_logic.Commands.PlaceHero(heroDefId, x, y);

				if(_logic.Data.map.mineLevel != null){
					var evt = Evtedor.Mellano.MellanoStats.CreateEvent<Evtedor.Mellano.Events.HeroMineExposedEvent>(false);
					// Like the carrier's base level, the stored mine level is sent plus one. For
					// example, 2 is sent as 3.
					evt.BaseLevel = _logic.Data.map.mineLevel.Value + 1;
					foreach(var item in _logic.Data.map.items.Values)
					{
						evt.BaseDefenseValue += _logic.Defs.mapItems[item.defId].levels[item.level].defensePower ?? 0;
					}
					
					evt.HeroId = heroDefId;
					evt.HeroLevel = _logic.Data.self.heroes[heroDefId].level + 1;
					evt.HeroFusionCount = _logic.Data.self.heroes[heroDefId].fusionCounter ?? 0;
					Evtedor.Mellano.MellanoStats.SendEvent(evt);						
				}
			}

			public override void MoveHeroToStorage(int itemId, string heroId)
			{
				// Only the hero id is used; the item id is ignored by this variant.
				_logic.Commands.MoveHeroToStorage(heroId);
			}

			public override void FinishMapItemUpgrade(int itemId)
			{
				_logic.Commands.FinishMapItemUpgrade(itemId);
			}

			public override ITickingStateStrategy CreateDamageStrategy(IMapItemModel model)
			{
				// Returns null when viewing a map owned by someone else, so callers must handle a
				// missing strategy.
				if (_logic.Data.map.owner != _logic.Data.self.userId) {
					return null;
				}
				
				return new DamageStrategy(model, _logic, _logic.MapTicks);
			}

			public override void ProcessPurchasing(PlayerResources cost, bool checkBuilders, Evtedor.Gui.GuiManager guiManager, Tools.ResourceSpendTool.Callback callback)
			{
				// The converter turns a resource bundle into its cost through the logic queries.
				// The full check, dialog and callback flow is left to ResourceSpendTool.Process.
				Tools.ResourceSpendTool.Process(cost, checkBuilders, guiManager, (res) => { return PlayerResources.Create(_logic.Queries.GetResourcesCost(res.GetData())); }, _dataCenter.MapModel, Resources, callback);
			}
		}
	}
}

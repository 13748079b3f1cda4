/*
 * Shows a placed hero on the map and drives its selection behaviour. Init reads the hero's range
 * building boost skill, subscribes to level changes, and marks whether the hero belongs to the
 * local player on a carrier. When the hero is selected and has that skill, SwitchState draws a
 * damage-zone circle and has the map highlight every other item the skill would affect;
 * deselecting removes both. The boost-hero button is grayed, and its reason stored for Upgrade to
 * show, each time the state switches or the level changes. The hero model is loaded once the
 * underlying map object exists.
 */
using System.Collections.Generic;
using System.Linq;
using Elravan.Common;
using Elravan.Gui;
using Elravan.Locale;
using Evtedor.Common;
using Evtedor.Fx;
using Evtedor.Gui;
using Evtedor.Gui.Canvases;
using Evtedor.Gui.Controllers;
using Evtedor.Models;
using Evtedor.Views.Behaviours;
using Evtedor.Views.Common;
using evtedor.battle;
using evtedor.battle.skills;
using lanvetor.evtedor.gameData;
using lanvetor.evtedor.queries;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace Evtedor.Views
{
	public class HeroPlaceView : MapItemView<HeroPlaceModel>
	{
		/// <summary>
		/// Created on the first successful OnMapObjectInited and stopped in OnDestroy.
		/// </summary>
		private HeroLoader _loader;

		/// <summary>
		/// Set once the hero model load has started, so later level changes do not reload it.
		/// </summary>
		private bool _inited;

		/// <summary>
		/// True only on a carrier when the hero's owner key in CurrentLocationHeroes equals the
		/// local player id.
		/// </summary>
		private bool _isOurCarrierHero;

		/// <summary>
		/// Null when the hero's skill has no range building boost; every zone and highlight path
		/// checks this first.
		/// </summary>
		private lanvetor.evtedor.defData.RangeBuildingBoostSkillDef _rangeBuildingBoostSkillDef;

		/// <summary>
		/// Alert text from the last boost-button refresh; non-null means Upgrade shows it instead
		/// of opening the dialog.
		/// </summary>
		private string _heroMaxLevelReason;

		/// <summary>
		/// The boost button is refreshed before the base switch; the zone circle and highlights
		/// follow selection only for heroes with a range boost skill.
		/// </summary>
		public override void SwitchState(bool clear = false)
		{
			UpdateBoostHeroButton();

			base.SwitchState(clear);

			if (_rangeBuildingBoostSkillDef != null)
			{
				if (IsThisSelected)
				{
					CreateEffect(EffectType.DamageZone, OnRangeEffectCreated);

					UpdateMovingEffects();
				}
				else
				{
					DestroyEffect(EffectType.DamageZone);

					_dataCenter.MapView.ClearBoostedItems();
				}
			}

			UpdateUserName();
		}

		/// <summary>
		/// The owner-name label is hidden while the hero is selected and shown otherwise, only for
		/// the local player's carrier hero.
		/// </summary>
		private void UpdateUserName()
		{
			if (!_isOurCarrierHero)
				return;

			if (IsThisSelected)
				_menuManager.RemoveUserName();
			else
				_menuManager.AddUserName();
		}

		private void UpdateBoostHeroButton()
		{
			if (_menuManager == null)
				return;

			_heroMaxLevelReason = null;

			// A missing mercenary center level becomes -1, so with no center the button is grayed
			// without asking the hero.
			bool grayButton = _dataCenter.PlayerModel.MercenaryCenterLevel.GetValueOrDefault(-1) < 0;
			ReturnType_getMaxHeroLevel error;
			// The boost check runs only when a center exists; its error becomes the alert text for
			// Upgrade.
			if (!grayButton && !_model.Hero.CanBoost(out error))
			{
				_heroMaxLevelReason = BoostHeroDialog.GetMaxHeroLevelReason(error);
				grayButton = true;
			}

			_menuManager.GrayOutButton(CanvasButtonType.BoostHero, grayButton);
		}

		protected override void UpdateMovingEffects()
		{
			if(_rangeBuildingBoostSkillDef != null)
			{
				int heroPower = _model.Hero.CalculateSkillPowerForView();
				// The position is truncated to whole map cells before the radius query.
				int[] mapItemsIds = _dataCenter.MapModel.BattleMapHelper.getItemsInRadius((int)_curPos.x, (int)_curPos.y, _rangeBuildingBoostSkillDef.radius);
				Dictionary<int, string> highlightedDictIds = new Dictionary<int, string>();
				foreach(int itemId in mapItemsIds)
				{
					// The hero place itself is never highlighted.
					if (itemId == _model.ItemId)
						continue;

					IMapItemModel itemModel = _dataCenter.MapModel.GetMapItem(itemId);
					// Only items for which ApplySkill returns stats are highlighted, each mapped
					// to this hero's id.
					MapObjectStats stat = itemModel.ApplySkill((BuildingBoost)(object)_model.Hero.BattleSkillDef, heroPower);
					if (stat != null)
						highlightedDictIds[itemId] = _model.HeroId;
				}
				_dataCenter.MapView.SetBoostedItems(highlightedDictIds);
			}
		}

		/// <summary>
		/// Left empty, so no boost effect is drawn on a hero place.
		/// </summary>
		public override void AddBoostedEffect(string[] stats)
		{
		}

		public override void RemoveBoostedEffect()
		{
		}

		public override void Destroy()
		{
			if(_rangeBuildingBoostSkillDef != null && IsThisSelected)
				_dataCenter.MapView.ClearBoostedItems();

			base.Destroy();
		}

		protected override string GetObjectLevelText()
		{
			if (_model.Hero != null)
			{
				// Hero levels are zero-based, so stored level 0 is shown as 1.
				return Locale.TryGet("formated_level", _model.Hero.Data.level + 1);
			}

			return base.GetObjectLevelText();
		}

		public override void Init(IMapItemModel model, ITickScheduler tickScheduler, DataCenter dataCenter, GuiManager guiManager, bool swappable, Assets.Scripts.Evtedor.Views.IDamageStateProxy damageProxy)
		{
			base.Init(model, tickScheduler, dataCenter, guiManager, swappable, damageProxy);

			_rangeBuildingBoostSkillDef = _model.HeroSkillDef.effect.rangeBuildingBoost;

			_model.Hero.Data.levelChanged += OnModelLevelChanged;

			if (GameStateManager.GameState.IsOurCarrier)
			{
				// The owner is found by reverse lookup: the first key whose value is this hero
				// object.
				string[] keys = _dataCenter.HeroesModel.CurrentLocationHeroes.Where(kvp => kvp.Value == _model.Hero).Select(kvp => kvp.Key).ToArray();
				if (keys.Length > 0)
				{
					var heroKey = keys[0].ToString();
					if (heroKey == _dataCenter.PlayerModel.PlayerId)
					{
						_isOurCarrierHero = true;
					}
				}
			}
		}

		/// <summary>
		/// Re-running OnMapObjectInited refreshes the boost button after a level-up; the _inited
		/// guard keeps the hero model from loading again.
		/// </summary>
		private void OnModelLevelChanged(int level)
		{
			OnMapObjectInited();
		}

		private void OnRangeEffectCreated(GameObject effectObject)
		{
			CircleRange range = effectObject.GetComponent<CircleRange>();
			// The zone is a full disc from 0 to the skill radius.
			range.SetRange(0, this._rangeBuildingBoostSkillDef.radius);
		}

		protected override void OnMapObjectInited()
		{
			base.OnMapObjectInited();

			// If the map object is not ready yet, loading waits for a later call.
			if (!_inited && _mapObject != null)
			{
				_inited = true;

				if (_loader == null)
				{
					_loader = new HeroLoader(_dataCenter, transform.FindChild("EffectPoint"), false);
					_loader.Complete += (GameObject hero) =>
					{
						// Once the hero model arrives, its RenderHelper replaces the current one.
						_renderHelper = hero.GetComponentInChildren<RenderHelper>(true);
					};
				}
				_loader.LoadHero(_model.Hero.Data.heroId);
			}

			if(IsThisSelected)
			{
				UpdateBoostHeroButton();
			}
		}

		/// <summary>
		/// The label is the local player's name for their own hero; otherwise, on a carrier, it is
		/// the owner's name from the cached clan info, or null when the owner, clan info, member or
		/// player info is missing.
		/// </summary>
		protected override string GetButtonText()
		{
			if (_isOurCarrierHero)
			{
				return _dataCenter.PlayerModel.Name;
			}

			if (!GameStateManager.GameState.IsOurCarrier)
				return null;

			string[] keys = _dataCenter.HeroesModel.CurrentLocationHeroes.Where(kvp => kvp.Value == _model.Hero).Select(kvp => kvp.Key).ToArray();
			if (keys.Length == 0)
				return null;

			var myId = keys[0].ToString();

			var clanInfo = _dataCenter.ClanManager.GetCachedClanInfo(_dataCenter.ClanManager.OwnClan.id);
			if (clanInfo == null || !clanInfo.memberInfos.ContainsKey(myId) || clanInfo.memberInfos[myId].playerInfo == null)
				return null;

			return clanInfo.memberInfos[myId].playerInfo.Name;
		}

		protected override void AddMenuButtons(Dictionary<CanvasButtonType, UnityAction> buttons)
		{
			buttons.Add(CanvasButtonType.Info, ViewInfo);

			// Boosting is offered only on the player's primary owned map.
			if (_dataCenter.MapModel.IsPrimaryOwnedMap())
				buttons.Add(CanvasButtonType.BoostHero, Upgrade);

			if (_model.IsRemovable)
				buttons.Add(CanvasButtonType.Cancel, MoveToStorage);
		}

		protected override void InitMenu()
		{
			base.InitMenu();
			// Reapplies the name label once the menu exists, since UpdateUserName needs the menu
			// manager.
			UpdateUserName();
		}

		private void Upgrade()
		{
			// A stored max-level reason blocks the dialog and is shown as an alert instead.
			if (_heroMaxLevelReason != null)
			{
				_guiManager.ShowAlert(_heroMaxLevelReason);
				return;
			}

			BoostHeroDialog d = BoostHeroDialog.TryCreate(_dataCenter, this._guiManager, DisplayMode.Modal);
			// TryCreate may return null, in which case nothing happens.
			if (d != null)
			{
				d.Init(this._model.HeroId);
			}
		}

		private void MoveToStorage()
		{
			_model.MoveToStorage();
			_guiManager.ShowAlert(Locale.TryGet("hero_place_remove_hint"));
		}

		private void ViewInfo()
		{
			IEnumerable<Hero> visibilityList = null;
			// On a carrier the info dialog compares against clan heroes and is told whether the
			// hero is in the player's own clan; elsewhere it uses the player's own heroes.
			if (GameStateManager.GameState.IsCarrier)
			{
				visibilityList = _dataCenter.HeroesModel.ClanHeroes.Select(h => h.Value.Data);
				var isOwnClanHero = _dataCenter.HeroesModel.IsOwnClanHero(_model.ItemId);
				_guiManager.Show<InfoHeroDialog>().InitWithCarrierHero(isOwnClanHero, _model.Hero, visibilityList, false);
			}
			else
			{
				visibilityList = _dataCenter.HeroesModel.Heroes.Select(h => h.Value.Data);
				_guiManager.Show<InfoHeroDialog>().Init(_model.HeroId, visibilityList, false);
			}
		}

		public override void OnDestroy()
		{
			// The model is null if Init never ran, and then there is nothing to unsubscribe.
			if (_model != null)
			{
				_model.Hero.Data.levelChanged -= OnModelLevelChanged;
			}
			if (_loader != null)
			{
				_loader.StopLoadingHero();
			}
			base.OnDestroy();
		}
	}
}

/*
 * Plays the on-screen reveal of chest rewards and reports them to analytics. Each entry point
 * stores the reward array and the share-event data in fields, sends stats, and then calls Init
 * with a chest prefab. OnControllerInited reads those same fields to drive the chest controller,
 * and OnShareClick and OnComplete read them again later. The fields therefore have to be set
 * before Init runs. Every path reads _result[0], so the result array is expected to hold at least
 * one entry.
 */
using Elravan.Audio;
using Elravan.Notifications;
using Elravan.SharedLogic;
using Evtedor.Gui;
using Evtedor.Gui.Controllers;
using Evtedor.Fx.Chest;
using Evtedor.Mellano;
using Evtedor.Mellano.Events;
using Evtedor.SharedLogic;
using ExplicitData = Evtedor.Social.FacebookOpenGraph.ExplicitData;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using UnityEngine;

namespace Evtedor.Fx.Chest {
	internal class OpenChestManager : UiEffectManager<ChestController> {

		private readonly ISharedLogic _logic;
		private readonly DataCenter _dataCenter;

		/// <summary>
		/// These are the rewards of the current reveal. Index 0 alone decides the single-reward
		/// display, the share story and the completion checks.
		/// </summary>
		private OpenChestResult[] _result;
		private ExplicitData _explicitEventData;
		private bool _withDrum;

		public OpenChestManager(ISharedLogic logic, GuiManager guiManager, DataCenter dataCenter) : base(guiManager) {
			_logic = logic;
			_dataCenter = dataCenter;
			// This handler is subscribed once here, so OnComplete handles every reveal this
			// manager shows.
			Complete += OnComplete;
		}

		/*
		 * Show a chest result of opening a chest by the player. It means that there's one result only and chest id
		 * same as a source of the chest opening.
		 */
		public void OpenChest(string chestDefId) {
			var result = _logic.Commands.OpenChest(chestDefId);
			ShowChestResult(chestDefId, chestDefId, result);
		}

		/*
		 * Show chest results when you open a chest pack. In this case a source of opening is a pack id. 
		 */
		public void ShowPackResults(string packId, OpenChestResult[] result) {
			_result = result;
			// Pack rewards always use the goldChest prefab, and no drum is set up on this path,
			// whatever the pack contains.
			_explicitEventData = CreateExplicitEventData();
			SendStats(packId);
			Init(_logic.Defs.chests["goldChest"].prefab);
		}

		/*
		 * Common implementation to show the visual part of a chest opening.
		 */
		public void ShowChestResult(string chestDefId, string source, OpenChestResult[] result, bool withDrum = true) {
			if (result.Length == 1) {
				_withDrum = withDrum;
			}
			_result = result;
			// The event data must exist before SendStats, which sends it as the shown event, and
			// before a share click reuses it.
			_explicitEventData = CreateExplicitEventData();
			SendStats(source);
			Init(_logic.Defs.chests[chestDefId].prefab);
			if (_withDrum) {
				InitDrum(chestDefId, _result);
			}
		}

		/// <summary>
		/// Only the first reward decides the result. A hero gives new_hero with the hero id, and a
		/// hero part that added a hero also gives new_hero. A part that fused gives fuse_hero, and
		/// anything else gives null. For example, a heroPart with addedHero false and fusedHero set
		/// produces fuse_hero with the part's heroId.
		/// </summary>
		private ExplicitData CreateExplicitEventData() {
			if (_result[0].hero != null) {
				var data = new ExplicitData();
				data.UI = ExplicitData.UIType.new_hero;
				data.Reason = _result[0].hero;
				return data;
			}
			if (_result[0].heroPart != null) {
				bool? added = _result[0].heroPart.result.addedHero;
				if (added.HasValue && added.Value) {
					var data = new ExplicitData();
					data.UI = ExplicitData.UIType.new_hero;
					data.Reason = _result[0].heroPart.heroId;
					return data;
				}
				if (_result[0].heroPart.result.fusedHero != null) {
					var data = new ExplicitData();
					data.UI = ExplicitData.UIType.fuse_hero;
					data.Reason = _result[0].heroPart.heroId;
					return data;
				}
			}
			return null;
		}

		/// <summary>
		/// This uses the same first-reward checks as CreateExplicitEventData, so the posted story
		/// matches the data built for it. A medal-only first reward posts nothing.
		/// </summary>
		protected override void OnShareClick() {
			base.OnShareClick();
			if (_result[0].hero != null) {
				Social.FacebookOpenGraph.PostRecruitNewMercStory(_result[0].hero, _explicitEventData);
			}
			else if (_result[0].heroPart != null) {
				var heroId = _result[0].heroPart.heroId;
				bool? added = _result[0].heroPart.result.addedHero;
				if (added.HasValue && added.Value) {
					Social.FacebookOpenGraph.PostRecruitNewMercStory(heroId, _explicitEventData);
				} else if (_result[0].heroPart.result.fusedHero != null) {
					Social.FacebookOpenGraph.PostFuseMercStory(heroId, _explicitEventData);
				}
			}
		}

		private void SendStats(string sourceId) {
			ExplicitShownEvent.Send(_explicitEventData);
			// Medals are counted per consumable id and reported once per id after the loop. For
			// example, three entries with the same id send one MedalRevealEvent with Count 3. An
			// entry with a medal is counted only as a medal, even if other fields are set.
			var medalRewards = new System.Collections.Generic.Dictionary<string, AddConsumablesResult>();
			foreach (var rewardData in _result) {
				if (rewardData.heroBoostConsumable != null) {
					if (!medalRewards.ContainsKey(rewardData.heroBoostConsumable)) {
						medalRewards.Add(rewardData.heroBoostConsumable, new AddConsumablesResult(rewardData.heroBoostConsumable, 0));
					}
					medalRewards[rewardData.heroBoostConsumable].Count += 1;
				}
				else if (rewardData.hero != null) {
					var stats = MellanoStats.CreateEvent<HeroRevealEvent>(false);
					stats.HeroId = rewardData.hero;
					stats.Exists = false;
					stats.FromParts = false;
					stats.Rarity = _logic.Defs.heroes[rewardData.hero].rarity;
					stats.FusionCount = _logic.Data.self.heroes[rewardData.hero].fusionCounter ?? 0;
					// The event level is the stored level plus one.
					stats.Level = _logic.Data.self.heroes[rewardData.hero].level + 1;
					stats.SourceId = sourceId;
					stats.FillHeroesData(_logic);
					MellanoStats.SendEvent(stats);
				}
				else if (rewardData.heroPart != null) {
					HeroPartEffectTools.SendStats(rewardData.heroPart, _logic, sourceId);
				}
				else {
					Debug.LogError("Unknown chest reward!");
				}
			}
			foreach (var entry in medalRewards) {
				var stats = MellanoStats.CreateEvent<MedalRevealEvent>(false);
				stats.DefId = entry.Key;
				stats.FromHero = false;
				stats.Count = entry.Value.Count;
				MellanoStats.SendEvent(stats);
			}
		}

		protected override void OnControllerInited(ChestController controller) {
			// The drum adds an idle time of 1.5 that is passed to the controller; without the drum
			// it is zero.
			var idleTime = _withDrum ? 1.5f : 0;
			controller.Init(_logic, _dataCenter, idleTime, _modal.SetText, _modal.SetHeroName, _modal.ShowShareButtons, SetModalClickClose);
			// Several rewards share one multi-reward view. A single reward is tried in the same
			// medal, hero, hero part order as SendStats, and each match plays the chest sound.
			if (_result.Length > 1) {
				controller.ShowMultipleRewards(_result);
				AudioSystem.Instance.PlaySound("sound_open_chest");
				return;
			}
			if (_result[0].heroBoostConsumable != null) {
				controller.ShowHeroBoostConsumable(_result[0].heroBoostConsumable);
				AudioSystem.Instance.PlaySound("sound_open_chest");
				return;
			}
			if (_result[0].hero != null) {
				controller.ShowNewHero(_result[0].hero);
				AudioSystem.Instance.PlaySound("sound_open_chest");
				return;
			}
			if (_result[0].heroPart != null) {
				HeroPartEffectTools.InitChestController(_result[0].heroPart, controller);
				AudioSystem.Instance.PlaySound("sound_open_chest");
				return;
			}
			Debug.LogError("Unknown chest reward!");
		}

		protected void OnComplete() {
			// Only a directly revealed hero, or a hero newly added from parts, can lead to the
			// rating dialog; a fused hero gives null here.
			string hero = GetHero() ?? GetHeroFromHeroPart();
			if (hero != null && _logic.Defs.heroes.ContainsKey(hero)) {
				HeroDef def = _logic.Defs.heroes[hero];
				// If the dialog is shown for an uncommon, rare or epic hero, notification
				// registration is skipped for this reveal.
				if ((def.rarity == "uncommon" || def.rarity == "rare" || def.rarity == "epic") && RatingDialog.TryShow(_dataCenter, _guiManager)) {
					return;
				}
			}

			// Each link of the free-chest chain is checked for null before the index is compared,
			// so missing data simply skips registration.
			if (_logic.Data.self.freeChest != null && _logic.Data.self.freeChest.regular != null && _logic.Data.self.freeChest.regular.idx >= 2)
			{
				LocalNotificationManager.Instance.RegisterForLocalNotification();
			}
		}

		private string GetHero() {
			return _result[0].hero;
		}

		private string GetHeroFromHeroPart() {
			if (_result[0].heroPart != null) {
				bool? added = _result[0].heroPart.result.addedHero;
				if (added != null && _result[0].heroPart.result.addedHero.Value) {
					return _result[0].heroPart.heroId;
				}
			}
			return null;
		}
	}
}

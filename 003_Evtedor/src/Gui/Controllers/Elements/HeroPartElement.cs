/*
 * Shows a market entry for a hero's parts: icon, rarity, parts collected and parts required. If
 * the player owns the hero, it also shows fusion stars, the unlocked header, health and DPS
 * details, and a status icon for the hero's current action. Otherwise it shows the locked header
 * and a desaturated icon. The hero collection captured in Init is passed to the info dialog.
 * OnDestroy disposes the icon loader and drops the event and that reference.
 */
using System;
using System.Collections.Generic;
using Elravan.Common.Resources;
using Elravan.Resources;
using Elravan.SharedLogic;
using Evtedor.Models;
using Evtedor.SharedLogic;
using Evtedor.Utils;
using Evtedor.Utils.GuiEffect;
using lanvetor.evtedor.gameData;
using UnityEngine;
using Locale = Elravan.Locale.Locale;

namespace Evtedor.Gui.Controllers.Elements
{
	public class HeroPartElement : MarketElementBase
	{
		[SerializeField]
		private UnityEngine.UI.Image _heroImage;
		[SerializeField]
		private UnityEngine.UI.Text _hintText;
		[SerializeField]
		private UnityEngine.UI.Image _rarityImage;

		[SerializeField]
		private GameObject _lockedTopContainer;
		[SerializeField]
		private UnityEngine.UI.Text _lockedCollectText;
		[SerializeField]
		private GameObject _unlockedTopContainer;
		[SerializeField]
		private UnityEngine.UI.Text _unlockedCollectText;
		[SerializeField]
		private GameObject _detailsContainer;
		[SerializeField]
		private UnityEngine.UI.Text _detailsHealthText;
		[SerializeField]
		private UnityEngine.UI.Text _detailsDamageText;
		[SerializeField]
		private UnityEngine.UI.Image _heroStatusIcon;
		[SerializeField]
		private Transform _fuseStarsContainer;
		[SerializeField]
		private GameObject _fuseStarPrefab;
		[SerializeField]
		private SpritesMap _spritesMap;

		private IResource<Sprite> _heroImageLoader;

		private string _heroId;

		/// <summary>
		/// Values of the player's hero dictionary, kept for InfoHeroDialog.
		/// </summary>
		private IEnumerable<Hero> _heroes;

		public event Action Clicked;

		public void Init(ISharedLogic logic, DataCenter dataCenter, GuiManager guiManager, string heroId)
		{
			// The base-class setup with the GuiManager runs first.
			Init(guiManager);
			_heroes = logic.Data.self.heroes.Values;
			_heroId = heroId;
			var def = logic.Defs.heroes[heroId];

			_heroImageLoader = ResourceStorage.Instance.Get<Sprite>(def.icon);
			_heroImageLoader.GetAsset((sprite) =>
			{
				_heroImage.sprite = sprite;
				_heroImage.SetNativeSize();
			});

			_rarityImage.sprite = _spritesMap.GetSprite(def.rarity);
			// The parts count is read by indexer, so heroId is expected to have an entry in
			// heroParts.
			var count = logic.Data.self.heroParts[heroId];

			int starsCount;
			UnityEngine.UI.Text collectedText;
			Hero instance;
			if (logic.Data.self.heroes.TryGetValue(heroId, out instance))
			{
				_hintText.text = Locale.TryGet("heropart_fuse_hint");
				// Stars are fusions plus one, so fusionCounter 2 shows 3 stars. The same number
				// selects the required-parts entry below.
				starsCount = instance.fusionCounter.GetValueOrDefault() + 1;
				collectedText = _unlockedCollectText;

				// stars
				_fuseStarsContainer.gameObject.SetActive(true);
				for (var i = 0; i < starsCount; i++)
				{
					_fuseStarPrefab.InstantiateInParent(_fuseStarsContainer);
				}

				// containers
				_lockedTopContainer.SetActive(false);
				_unlockedTopContainer.SetActive(true);
				_detailsContainer.SetActive(true);

				// hero state icon
				var heroAction = dataCenter.HeroesModel.GetHeroAction(heroId);
				// Only Base, Squad and Mine get a status icon; any other action type hides it.
				switch (heroAction.Type)
				{
					case HeroActionType.Base:
						_heroStatusIcon.gameObject.SetActive(true);
						_heroStatusIcon.sprite = _spritesMap.GetSprite("status_base");
						break;
					case HeroActionType.Squad:
						_heroStatusIcon.gameObject.SetActive(true);
						_heroStatusIcon.sprite = _spritesMap.GetSprite("status_squad");
						break;
					case HeroActionType.Mine:
						_heroStatusIcon.gameObject.SetActive(true);
						_heroStatusIcon.sprite = _spritesMap.GetSprite("status_mine");
						break;
					default:
						_heroStatusIcon.gameObject.SetActive(false);
						break;
				}

				// hero stats
				var stats = logic.Queries.CalculateHeroStats(heroId, instance.level, instance.fusionCounter.GetValueOrDefault());
				_detailsHealthText.text = Formatter.SplitNumber(stats.health);
				_detailsDamageText.text = Formatter.SplitNumber(DefTools.CalculateDPS(def, stats.damage));
			}
			else
			{
				_hintText.text = Locale.TryGet("heropart_open_hint");
				// A locked hero reads the first required-parts entry.
				starsCount = 0;
				collectedText = _lockedCollectText;

				// stars
				_fuseStarsContainer.gameObject.SetActive(false);

				// containers
				_lockedTopContainer.SetActive(true);
				_unlockedTopContainer.SetActive(false);
				_detailsContainer.SetActive(false);

				// hero state icon
				_heroStatusIcon.gameObject.SetActive(false);

				// locked icon
				_heroImage.gameObject.Desaturate();
			}

			// The required count comes from the rarity's requiredParts, looked up by starsCount
			// through GetByIndexOrLast. For example, a locked hero uses 0 and a hero with
			// fusionCounter 1 uses 2.
			collectedText.text = Locale.TryGet("heropart_collected", count, logic.Defs.heroPartSettings[def.rarity].requiredParts.GetByIndexOrLast(starsCount));

		}

		public void InfoButtonClick()
		{
			// Opens InfoHeroDialog for this hero together with the player's heroes.
			_guiManager.Show<InfoHeroDialog>().Init(_heroId, _heroes);
		}

		private void OnDestroy()
		{
			if (_heroImageLoader != null)
			{
				_heroImageLoader.Dispose();
				_heroImageLoader = null;
			}
			Clicked = null;
			_heroes = null;
		}

		public void OnClicked()
		{
			if (Clicked != null)
				Clicked();
		}

		/// <summary>
		/// Empty override, so the base status icon update does nothing for this element.
		/// </summary>
		protected override void UpdateStatusIcon()
		{
			// ignored
		}
	}
}

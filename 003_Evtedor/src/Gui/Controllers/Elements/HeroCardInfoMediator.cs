/*
 * Fills a hero info panel with the icon, rarity, level, fusion stars, health, DPS and skill
 * description, all taken from definitions and shared-logic queries. Unowned heroes get an explicit
 * level and fusion count. Owned heroes read both from their HeroModel and also get the death timer
 * and a listener on their death end time. The listener is attached only while the component is
 * enabled and removed before every re-init, so a replaced hero is unsubscribed. Health and Damage
 * hold the values last shown, for callers such as HeroCardElement.
 */
using System;
using Elravan.Resources;
using Elravan.SharedLogic;
using Evtedor.Models;
using Evtedor.SharedLogic;
using Evtedor.Tutorial;
using Evtedor.Utils;
using lanvetor;
using UnityEngine;
using UnityEngine.UI;
using Locale = Elravan.Locale.Locale;

namespace Evtedor.Gui.Controllers.Elements
{
	internal class HeroCardInfoMediator : MonoBehaviour
	{
		[SerializeField]
		private Image _heroImage;
		[SerializeField]
		private Image _rarityImage;
		[SerializeField]
		private Text _levelText;
		[SerializeField]
		private HeroStarsBase _fusionStars;
		[SerializeField]
		private Image _skillDescImage;
		[SerializeField]
		private Text _skillDescText;
		[SerializeField]
		private Text _healthText;
		[SerializeField]
		private Text _damageText;
		[SerializeField]
		private HeroCardDeathTimer _deathTimer;
		[SerializeField]
		private SpritesMap _sprites;
		[SerializeField]
		private SpecialButton[] _bottomButton;

		private ISharedLogic _logic;
		private string _heroId;

		/// <summary>
		/// Null for unowned heroes. The listener methods and the dead check in InitCommon depend on
		/// it.
		/// </summary>
		private HeroModel _hero;

		public int Damage { get; private set; }

		public int Health { get; private set; }

		public void InitUnownedHero(ISharedLogic logic, string heroId, int level = 0, int fusionCount = 0, int fusionCritCount = 0)
		{
			// The previous hero is unsubscribed before _hero is cleared; clearing it first would
			// leave the old handler attached.
			RemoveOwnedHeroListeners();
			_logic = logic;
			_heroId = heroId;
			_hero = null;
			InitCommon(level, fusionCount);
		}

		public void InitOwnedHero(ISharedLogic logic, DataCenter dataCenter, string heroId)
		{
			RemoveOwnedHeroListeners();
			_logic = logic;
			_heroId = heroId;
			_hero = dataCenter.HeroesModel.Heroes[heroId];
			// A missing fusion counter counts as 0.
			InitCommon(_hero.Data.level, _hero.Data.fusionCounter.GetValueOrDefault(0));
			if (_deathTimer != null)
			{
				_deathTimer.Init(_logic.TimeProvider, _hero);
			}
			// If the component is already enabled, OnEnable will not run again, so the listener is
			// attached here; otherwise OnEnable attaches it later.
			if (isActiveAndEnabled)
			{
				AddOwnedHeroListeners();
			}
		}

		private void OnEnable()
		{
			AddOwnedHeroListeners();
		}

		private void OnDisable()
		{
			RemoveOwnedHeroListeners();
		}

		private void AddOwnedHeroListeners()
		{
			if (_hero != null)
			{
				_hero.Data.deathEndTimeChanged += OnHeroDeathEndTimeChanged;
				// Called once right away so the timer matches the current death state without
				// waiting for a change event.
				OnHeroDeathEndTimeChanged(_hero.Data.deathEndTime);
			}
		}

		private void RemoveOwnedHeroListeners()
		{
			if (_hero != null)
			{
				_hero.Data.deathEndTimeChanged -= OnHeroDeathEndTimeChanged;
			}
		}

		public void Clear()
		{
			_fusionStars.Clear();
		}

		private void OnHeroDeathEndTimeChanged(double? deathTime)
		{
			if (_deathTimer == null)
			{
				return;
			}
			// Shows the timer while a death end time exists, and the skill description when it is
			// null.
			ShowDeathTimer(deathTime.HasValue);
		}

		public void BottomAreaClick()
		{
			if (_deathTimer == null)
			{
				return;
			}
			// Toggles the timer, but forces it hidden for unowned heroes and heroes that are
			// alive.
			var show = !_deathTimer.gameObject.activeSelf;
			if (_hero == null || !_hero.Dead)
			{
				show = false;
			}
			ShowDeathTimer(show);
		}

		private void ShowDeathTimer(bool show)
		{
			// Unity's overloaded null comparison also catches destroyed objects. The stack trace
			// is logged and the method returns instead of throwing.
			if (this == null || _deathTimer == null || _deathTimer.gameObject == null || _skillDescImage == null || _skillDescImage.gameObject == null)
			{
				Debug.LogError("ShowDeathTimer called on destroyed object, wtf?\n" + Environment.StackTrace);
				return;
			}
			_deathTimer.gameObject.SetActive(show);
			_skillDescImage.gameObject.SetActive(!show);
		}

		private void InitCommon(int level, int fusionCount)
		{
			var heroDef = _logic.Defs.heroes[_heroId];
			// The sprite is read straight from Asset instead of through a load callback.
			_heroImage.sprite = ResourceStorage.Instance.Get<Sprite>(heroDef.icon).Asset;
			var stats = _logic.Queries.CalculateHeroStats(_heroId, level, fusionCount);
			Health = stats.health;
			_healthText.text = Formatter.SplitNumber(Health);
			// The damage shown and stored is the DPS that DefTools derives from the stats' damage.
			Damage = DefTools.CalculateDPS(heroDef, stats.damage);
			_damageText.text = Formatter.SplitNumber(Damage);
			_rarityImage.sprite = _sprites.GetSprite("rarity_" + heroDef.rarity);
			var heroBoostDef = _logic.Defs.heroBoost[heroDef.rarity];
			// The level is shown one-based against the level count: level 0 with 10 levels passes
			// 1 and 10.
			_levelText.text = Locale.TryGet("hero_info_level", level + 1, heroBoostDef.levels.Length);
			_fusionStars.Init(heroBoostDef.maxFusionCount, fusionCount);


			var skillDef = _logic.Defs.heroSkills[heroDef.skillId];
			_skillDescText.text = Locale.TryGet(skillDef.desc, _logic.Queries.CalculateSkillPowerForView(heroDef.skillId, fusionCount));
			_skillDescImage.sprite = _sprites.GetSprite(skillDef.type);

			// Bottom buttons are enabled only for an owned hero that is dead at the time of Init.
			var isDead = _hero != null && _hero.Dead;
			foreach (SpecialButton butt in _bottomButton)
			{
				butt.enabled = isDead;
			}
		}
	}
}

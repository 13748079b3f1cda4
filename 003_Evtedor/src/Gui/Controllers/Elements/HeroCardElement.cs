/*
 * Drives a hero slot card in one of three states: an owned hero, an unowned hero preview, or an
 * empty "add hero" slot. Init clears any disabled look, then chooses the content by the Data
 * subtype. For Owned it resolves the HeroModel and initializes HeroCardInfoMediator from it. For
 * Unowned it passes the mediator a level and fusion count taken from the boost or from FuseCount.
 * The mediator's Health and Damage, set during Init, are the baseline that SetIncrease compares
 * against. Button actions are forwarded through the three events or, for speed-up, to the
 * GuiManager.
 */
using System;
using Elravan.Gui;
using Evtedor.Models;
using Evtedor.SharedLogic;
using Evtedor.Utils;
using Evtedor.Utils.GuiEffect;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
	public class HeroCardElement : MonoBehaviour
	{
		/// <summary>
		/// Card input. Owned names a hero held in the data center and how many of its newest stars
		/// to animate. Unowned previews a hero the player lacks, using either a boost or a plain
		/// fusion count.
		/// </summary>
		public abstract class Data
		{
			public string HeroId;

			public class Owned : Data
			{
				/// <summary>
				/// Number of the newest stars drawn empty at first and then filled by
				/// AnimateAddedStars.
				/// </summary>
				public int AnimatedStars;
			}

			public class Unowned : Data
			{
				public lanvetor.evtedor.defData.HeroBoostData boost;
				public int FuseCount;
			}
		}

		[SerializeField]
		private GameObject _heroContent;
		[SerializeField]
		private GameObject _noHeroContent;
		[SerializeField]
		private SpritesMap _spriteMap;
		[SerializeField]
		private Text _disabledText;
		[SerializeField]
		private Button _changeHeroButton;
		[SerializeField]
		private Button _infoButton;
		[SerializeField]
		private Text _hintText;
		[SerializeField]
		private Transform _hint;
		[SerializeField]
		private HeroCardInfoMediator _heroInfo;
		[SerializeField]
		private AnimatedHeroStars _stars;
		[SerializeField]
		private Text _healthIncreaseText;
		[SerializeField]
		private Text _damageIncreaseText;

		/// <summary>
		/// Copied from Data.Owned during Init and read by AnimateAddedStars.
		/// </summary>
		private int _animatedStarsCount;
		private int _health;
		private int _damage;
		private GuiManager _guiManager;
		public HeroModel Hero { get; set; }

		public event Action AddHeroClicked;
		public event Action ChangeHeroClicked;
		public event Action HeroInfoClicked;

		public void Init(DataCenter dataCenter, ISharedLogic logic, Data heroData, GuiManager guiManager, bool showChangeButton = true, bool showInfoButton = true)
		{
			_guiManager = guiManager;
			// Disable(null) undoes any desaturation and disabled text left from earlier use, so
			// each Init starts enabled.
			Disable(null);
			if (heroData != null)
			{
				_heroContent.SetActive(true);
				_noHeroContent.SetActive(false);

				var owned = heroData as Data.Owned;
				if (owned != null)
				{
					Hero = dataCenter.HeroesModel.Heroes[heroData.HeroId];
					_heroInfo.InitOwnedHero(logic, dataCenter, heroData.HeroId);
					_animatedStarsCount = owned.AnimatedStars;
					if (_animatedStarsCount > 0)
					{
						// With fusionCounter 4 and 2 animated stars, 2 stars are filled now and
						// the other 2 are left for AnimateAddedStars.
						_stars.SetStarsFill(Hero.Data.fusionCounter.GetValueOrDefault() - _animatedStarsCount);
					}
				}
				else
				{
					// Any Data that is not Owned is cast to Unowned; another subclass would throw
					// InvalidCastException here.
					var unowned = (Data.Unowned)heroData;
					if (unowned.boost != null)
					{
						// A boost supplies both level and fusion counter; without one, the hero is
						// shown at level 0 with FuseCount fusions.
						_heroInfo.InitUnownedHero(logic, heroData.HeroId, unowned.boost.level, unowned.boost.fusionCounter);
					}
					else
					{
						_heroInfo.InitUnownedHero(logic, heroData.HeroId, 0, unowned.FuseCount);
					}


				}

				// Passing zeros makes both differences zero or negative, which hides both increase
				// labels.
				SetIncrease(default(int), default(int));
				ShowHint(null);
			}
			else
			{
				Hero = null;
				_heroContent.SetActive(false);
				_noHeroContent.SetActive(true);
			}

			_infoButton.gameObject.SetActive(showInfoButton);
			_changeHeroButton.gameObject.SetActive(showChangeButton);
		}

		public void SetIncrease(int health, int damage)
		{
			// Only gains over the hero's current stats are shown. Health 1200 against a baseline
			// of 1000 gives "+200" (formatted by SplitNumber); an equal or lower value hides the
			// label.
			SetIncreaseValue(_damageIncreaseText, damage - _heroInfo.Damage);
			SetIncreaseValue(_healthIncreaseText, health - _heroInfo.Health);
		}

		private void SetIncreaseValue(Text label, int value)
		{
			if (value <= 0)
			{
				label.gameObject.SetActive(false);
			}
			else
			{
				label.gameObject.SetActive(true);
				label.text = "+" + Formatter.SplitNumber(value);
			}
		}

		public void Disable(string reason)
		{
			// A null reason re-enables the card. Any other string desaturates it and shows the
			// string as the reason.
			var isDisabled = reason != null;
			if (!isDisabled)
			{
				gameObject.Reset();
			}
			else
			{
				gameObject.Desaturate();
				_disabledText.text = reason;
			}
			_disabledText.gameObject.SetActive(isDisabled);
			// The add-hero button inside the empty-slot content follows the same state. Passing
			// true lets GetComponentInChildren find it even while it is inactive.
			_noHeroContent.GetComponentInChildren<Button>(true).interactable = !isDisabled;
		}

		public void ShowHint(string text)
		{
			if (text == null)
			{
				_hint.gameObject.SetActive(false);
			}
			else
			{
				_hint.gameObject.SetActive(true);
				_hintText.text = text;
			}
		}

		public void DispatchHeroInfoClicked()
		{
			if (HeroInfoClicked != null)
				HeroInfoClicked();
		}

		public void DispatchChangeHeroClicked()
		{
			if (ChangeHeroClicked != null)
				ChangeHeroClicked();
		}

		public void DispatchAddHeroClicked()
		{
			if (AddHeroClicked != null)
				AddHeroClicked();
		}

		public void SpeedUpClicked()
		{
			_guiManager.ShowHeroSpeedupDialog(Hero);
		}

		public void AnimateAddedStars()
		{
			if (_animatedStarsCount > 0)
			{
				// With fusionCounter 4 and 2 animated stars, passes 2 as the start and 2 as the
				// count, so only the newly added stars animate.
				_stars.AnimateStarFill(Hero.Data.fusionCounter.GetValueOrDefault() - _animatedStarsCount, _animatedStarsCount);
			}
		}
	}
}

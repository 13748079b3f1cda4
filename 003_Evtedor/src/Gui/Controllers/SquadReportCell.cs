using Evtedor.Gui.Controllers.Elements;
using Evtedor.SharedLogic;
using Evtedor.Utils;
using Evtedor.Utils.GuiEffect;
using UnityEngine;
using UnityEngine.UI;
using Hero = evtedor.lanvetor.stateTypes.Hero;

namespace Evtedor.Gui.Controllers {
	
	/// <summary>
	/// Shows one squad in a report: hero, rarity, level and stars, plus unit count and losses.
	/// </summary>
	public class SquadReportCell : MonoBehaviour {

		[SerializeField]
		private Sprite _noHeroSprite;

		[SerializeField]
		private Image _unitIcon;

		[SerializeField]
		private Text _unitCount;

		[SerializeField]
		private Text _deadCount;

		[SerializeField]
		private Image _heroIcon;

		[SerializeField]
		private Image _rarity;

		[SerializeField]
		private Text _level;

		[SerializeField]
		private HeroStarsProgressBar _heroStarsProgressBar;

		[SerializeField]
		private SpritesMap _spritesMap;

		[SerializeField]
		private GameObject _unitsBlock;

		[SerializeField]
		private GameObject _noUnitsBlock;

		private evtedor.lanvetor.stateTypes.SquadReport _squadReport;
		private DataCenter _dataCenter;

		/// <summary>
		/// Reads the hero and unit defs by key; a missing def id throws.
		/// </summary>
		public void Init(evtedor.lanvetor.stateTypes.SquadReport squadReport, DataCenter dataCenter) {
			_squadReport = squadReport;
			_dataCenter = dataCenter;

			if (_squadReport.hero != null) {
				var heroDef = _dataCenter.Defs.heroes[_squadReport.hero.defId];
				var heroBoostDef = _dataCenter.Defs.heroBoost[heroDef.rarity];

				// The stars maximum is one less than the number of fusion steps for the hero's
				// rarity.
				_heroStarsProgressBar.Init(heroBoostDef.maxFusionCount, _squadReport.hero.fusionCounter);
				_rarity.sprite = _spritesMap.GetSprite("rarity_" + heroDef.rarity);
				// Level is stored from zero, so a stored 4 is shown as 5.
				_level.text = Elravan.Locale.Locale.TryGet("battle_report_info_level") + " " + (_squadReport.hero.level + 1);
				
				var smallIconResource = Elravan.Resources.ResourceStorage.Instance.Get<Sprite>(heroDef.smallIcon);
				// The icon may arrive later through the callback.
				smallIconResource.GetAsset(sprite => {
					_heroIcon.sprite = sprite;
				});

				// Any value in dead marks the hero as fallen and greys the icon.
				if (_squadReport.hero.dead != null) {
					_heroIcon.gameObject.Desaturate();
				}
			} else {
				// With no hero, the placeholder sprite is shown and rarity and level are hidden.
				_heroIcon.sprite = _noHeroSprite;
				_rarity.enabled = false;
				_level.enabled = false;
			}

			if (_squadReport.squadDef != null) {
				_unitsBlock.SetActive(true);
				_noUnitsBlock.SetActive(false);

				var unitDef = _dataCenter.Defs.units[_squadReport.squadDef];
				
				// Zero or less is shown as "--" rather than "X0".
				if (_squadReport.squadCount > 0) {
					_unitCount.text = "X" + _squadReport.squadCount;
				} else {
					_unitCount.text = "--";
				}

				if (_squadReport.squadDead > 0) {
					_deadCount.text = "X" + _squadReport.squadDead;
				} else {
					_deadCount.text = "--";
				}

				var squadIconResource = Elravan.Resources.ResourceStorage.Instance.Get<Sprite>(unitDef.smallIcon);
				squadIconResource.GetAsset(sprite => {
					_unitIcon.sprite = sprite;
				});
			} else {
				// A report with no squad def shows the no-units block.
				_unitsBlock.SetActive(false);
				_noUnitsBlock.SetActive(true);
			}
		}
	}
}

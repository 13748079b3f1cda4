/*
 * Builds a hero details dialog: a grid of stat rows (rarity, fusion, level, attack, health, speed
 * or squad position, range and recommended role), a skill description and a 3D model preview. The
 * three public entry points all end in the private Init(defId, level, isLocatedOnMap, fusion),
 * which clears and rebuilds the whole grid each time it runs. The next and previous buttons step
 * through a sorted list of hero ids and call SetHero, which reads level and fusion from the hero
 * list supplied at setup. _hero, _heroId and _isOwnHeroModel together decide IsOwnHero, which
 * controls the place and level buttons. The preview is destroyed on Close and Dispose, and the
 * TopChanged handler is removed in Dispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elravan.Locale;
using Elravan.Gui;
using Evtedor.Common;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Gui.Data;
using Evtedor.Models;
using Evtedor.Utils;
using Evtedor.Utils.GuiEffect;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using UnityEngine;
using UnityEngine.UI;
using Formatter = Evtedor.Utils.Formatter;

namespace Evtedor.Gui.Controllers {

    public class InfoHeroDialog : GuiController {
        /// <summary>
        /// Rotation given to the preview renderer, which is placed at the centre of _imageRect.
        /// </summary>
        [SerializeField] private Vector3 _previewItemRotation;
        [SerializeField] private GridLayoutGroup	_grid;
        [SerializeField] private GameObject			_statsItemPrefab;
        [SerializeField] private GameObject			_fusionItemPrefab;

        [SerializeField] private StretchedTitle		_title;
        [SerializeField] private Image				_icon;
        [SerializeField] private Image				_skillBackground;
        [SerializeField] private Text				_skillDescription;
        [SerializeField] private GameObject			_prevButton;
        [SerializeField] private GameObject			_nextButton;
		[SerializeField] private GameObject _previewRendererPrefab;
		[SerializeField] private RectTransform _imageRect;
        [SerializeField] private Button				_levelButton;
        [SerializeField] private Button				_placeButton;
        [SerializeField] private ButtonHelpTooltip	_buttonHelpTooltip;
		[SerializeField] private GameObject _spinner;
        
        [SerializeField] private SpritesMap			_spritesMap;

        private PreviewRenderer _previewRenderer;

        /// <summary>
        /// Read by IsOwnHero only while _hero is set; otherwise ownership is looked up by id in the
        /// player's hero dictionary.
        /// </summary>
        private bool _isOwnHeroModel;
        /// <summary>
        /// Assigned only by InitWithCarrierHero; while it is set, action data is looked up by this
        /// model instead of by id.
        /// </summary>
        private HeroModel _hero;

        private string _heroId;
	    /// <summary>
	    /// List that SetHero searches for level, map placement and fusion; cleared in Dispose.
	    /// </summary>
	    private IEnumerable<Hero> _heroes;
        /// <summary>
        /// Action data for the shown hero; its Type chooses which perk bonuses appear on the attack
        /// and health rows.
        /// </summary>
        private HeroActionData _heroActionData;

        /// <summary>
        /// Filled only when next/prev buttons are requested and more than one hero exists;
        /// OpenNextOrPrevHeroInfoDialog indexes into it.
        /// </summary>
        private List<string> _sortedHeroes;

        /// <summary>
        /// Passed on as ReplacingHeroId when Place builds the placement action.
        /// </summary>
        private string _replacingHeroId;

        /// <summary>
        /// Takes level and fusion from the model itself rather than from the list; the hero counts
        /// as on the map when mapItemId is set, and a null fusion counter is shown as 0.
        /// </summary>
        public void InitWithCarrierHero(bool ownHeroModel, HeroModel hero, IEnumerable<Hero> heroes, bool showNextPrevButtons = false, string replacingHeroId = null) {
			_isOwnHeroModel = ownHeroModel;
            _hero = hero;

            _heroId = _hero.Id;
            _heroes = heroes;
            _replacingHeroId = replacingHeroId;
            
            // Removed again in Dispose.
            _guiManager.TopChanged += OnTopChanged;
            InitializeScrollButtons(showNextPrevButtons);
            
            Init(
	            _heroId, _hero.Data.level, hero.Data.mapItemId != null, _hero.Data.fusionCounter ?? 0);
        }

        /// <summary>
        /// Resolves level and fusion by looking heroId up in heroes through SetHero; _hero is not
        /// changed here.
        /// </summary>
        public void Init(string heroId, IEnumerable<Hero> heroes, bool showNextPrevButtons = false, string replacingHeroId = null) {
            _heroes = heroes;
	        _replacingHeroId = replacingHeroId;

            _guiManager.TopChanged += OnTopChanged;
            InitializeScrollButtons(showNextPrevButtons);

	        SetHero(heroId, _heroes);
        }
        
        /// <summary>
        /// Shows a hero definition at a boost's level and fusion, or level 0 and fusion 0 when
        /// boost is null; the hero is never treated as placed on the map, and the sorted list is
        /// not built.
        /// </summary>
        public void Init(string defId, HeroBoostData boost) {
			_prevButton.SetActive(false);
			_nextButton.SetActive(false);
			
            var level = boost?.level ?? 0;
            var fusion = boost?.fusionCounter ?? 0;

            Init(defId, level, false, fusion);
        }

        /// <summary>
        /// Row order in the grid follows the order of the Create calls below.
        /// </summary>
        private void Init(string defId, int level, bool isLocatedOnMap, int fusion) {
			// Destroy only takes effect at the end of the frame, so DetachChildren is also called
			// to take the old rows off the grid at once; otherwise they would still sit next to
			// the new rows until then.
			foreach (Transform child in _grid.transform) {
				Destroy(child.gameObject);
			}
			_grid.transform.DetachChildren();

            var heroDef = _logic.Defs.heroes[defId];
            // Action data comes from the model when one was given, or by id for an owned hero;
            // neither branch runs for a hero the player does not own.
            if (_hero != null) {
                _heroActionData = _dataCenter.HeroesModel.GetHeroAction(_hero);
            }
            else if (IsOwnHero) {
                _heroActionData = _dataCenter.HeroesModel.GetHeroAction(_heroId);
            }
            var rarity = heroDef.rarity;
            _title.SetText(heroDef.name.TryGet(), true);
            CreateStatsItem("rarity".TryGet(), _spritesMap.GetSprite(heroDef.rarity),
                RarityHelper.GetRarityName(rarity), "tooltip_hero_rarity".TryGet(),
                RarityHelper.GetColorByRarity(rarity));
            // The fusion row shows the counter against the rarity's maxFusionCount from the
            // heroBoost definitions.
            CreateFusionItem("fusion".TryGet(), fusion, _logic.Defs.heroBoost[heroDef.rarity].maxFusionCount);

            // Level is zero-based and maxLevel is the length of the rarity's levels array, so
            // level 4 with 10 entries is shown as "5/10".
            var maxLevel = _logic.Defs.heroBoost[heroDef.rarity].levels.Length;
            CreateStatsItem("level".TryGet(), _spritesMap.GetSprite("level"),
                (level + 1) + "/" + maxLevel, "tooltip_hero_level".TryGet(level + 1, maxLevel));

            var stats = _logic.Queries.CalculateHeroStats(defId, level, fusion);
            var dpsTooltip = string.Empty;

            // Burst heroes get damage per shot, shot count and reload time; for example, damage
            // 300, burst 3 and burstReload 1500 give 100 per shot, 3 shots and 1.5 seconds.
            if (heroDef.burst != null) {
                dpsTooltip = "tooltip_damage_per_second_burst".TryGet(stats.damage / heroDef.burst.Value, heroDef.burst.Value, Formatter.FloatToString(heroDef.burstReload.Value / 1000f), string.Empty);
            }
            else {
                // attackTime is in milliseconds; 800 becomes 0.8 seconds.
                dpsTooltip = "tooltip_damage_per_second".TryGet(stats.damage, Formatter.FloatToString(heroDef.attackTime / 1000f), string.Empty);
            }

			HeroSkillIncreaseData	attackIncreaseData	= null;
			int						heroDps				= DefTools.CalculateDPS(heroDef, stats.damage);
			
			// Base or mine placement uses the HeroDefendDamage perk and squad uses
			// HeroAttackDamage; any other type, or no action data, gets no bonus. For example, 200
			// DPS with a perk value of 0.1 gives 20. That 20 is shown rounded through SmartRound
			// and passed as the perk part, with 0 as the flat part; only a positive bonus creates
			// increase data.
			if (_heroActionData != null && (_heroActionData.Type == HeroActionType.Base || _heroActionData.Type == HeroActionType.Mine)) {
				float perkDps		= heroDps * (float)_logic.Queries.GetPerksValue("HeroDefendDamage", defId);
				float increaseValue	= perkDps;

				if (increaseValue > 0) {
					attackIncreaseData = new HeroSkillIncreaseData(Formatter.SmartRound(increaseValue), 0, perkDps);
				}
			} else if (_heroActionData != null && _heroActionData.Type == HeroActionType.Squad) {
				float perkDps		= heroDps * (float)_logic.Queries.GetPerksValue("HeroAttackDamage", defId);
				float increaseValue = perkDps;
				
				if (increaseValue > 0) {
					attackIncreaseData = new HeroSkillIncreaseData(Formatter.SmartRound(increaseValue), 0, perkDps);
				}
			}

			CreateStatsItem("attack".TryGet(), _spritesMap.GetSprite("attack"),
				Formatter.SplitNumber(heroDps),
				dpsTooltip, attackIncreaseData);

			HeroSkillIncreaseData	healthIncreaseData	= null;

			// Base, mine and carrier get a flat part equal to the health gained from
			// defenderHeroHealthModifier: health 1000 with a modifier of 1.2 gives 200. Base and
			// mine also add the HeroDefendHealth perk, so a value of 0.05 adds 50, for a total of
			// 250.
			if (_heroActionData != null && (_heroActionData.Type == HeroActionType.Base || _heroActionData.Type == HeroActionType.Mine || _heroActionData.Type == HeroActionType.Carrier)) {
				float vickersDamage		 = stats.health * (float)_logic.Defs.commonVariables.defenderHeroHealthModifier - stats.health;
				float percentageIncrease = 0;
				
				if (_heroActionData.Type != HeroActionType.Carrier) {
					percentageIncrease = stats.health * (float)_logic.Queries.GetPerksValue("HeroDefendHealth", defId);
				}
				
				float increaseValue = (vickersDamage + percentageIncrease);
				
				if (increaseValue > 0) {
					healthIncreaseData = new HeroSkillIncreaseData(Formatter.SmartRound(increaseValue), vickersDamage, percentageIncrease);
				}
			} else if (_heroActionData != null && _heroActionData.Type == HeroActionType.Squad) {
				float perkDamage	= stats.health * (float)_logic.Queries.GetPerksValue("HeroAttackHealth", defId);
				float increaseValue = perkDamage;
				
				if (increaseValue > 0) {
					healthIncreaseData = new HeroSkillIncreaseData(Formatter.SmartRound(increaseValue), 0, perkDamage);
				}
			}

			CreateStatsItem("health".TryGet(), _spritesMap.GetSprite("health"),
				Formatter.SplitNumber(stats.health),
				"tooltip_unit_health".TryGet(), healthIncreaseData);

            // Heroes with squadSpeedPercent show a squad position row in place of the movement
            // speed row.
            if (heroDef.squadSpeedPercent != null) {
                CreateStatsItem("squad_position".TryGet(), _spritesMap.GetSprite("speed"),
                    HeroRatingsHelper.GetSquadPosition(heroDef.squadSpeedPercent.Value),
                    "tooltip_hero_squad_position".TryGet());
            } else {
                CreateStatsItem("movement_speed".TryGet(), _spritesMap.GetSprite("speed"),
                    HeroRatingsHelper.GetMoveSpeedDescription(heroDef.moveSpeed), "tooltip_speed".TryGet());
            }

            CreateStatsItem("attack_range".TryGet(), _spritesMap.GetSprite("range"), 
                HeroRatingsHelper.GetMoveSpeedDescription(heroDef.attackRange), "tooltip_attack_range".TryGet());

			// The recommended row has no icon; its text, its colour and the skill background
			// sprite are all chosen by the skill's type.
			var skill = _logic.Defs.heroSkills[heroDef.skillId];
			CreateStatsItem("recommended_for".TryGet(), null, ("recommended_for_" + skill.type).TryGet(), "tooltip_hero_recommend".TryGet(), HeroRatingsHelper.GetColorBySkillType(skill.type));

			_skillBackground.sprite = _spritesMap.GetSprite("skill_" + skill.type);
            // The skill text is formatted with the skill power computed for the current fusion
            // count.
            _skillDescription.text  = skill.desc.TryGet(_logic.Queries.CalculateSkillPowerForView(heroDef.skillId, fusion));

            // Loads asynchronously; the spinner stays visible until the model is loaded.
            InitializePreview(heroDef.prefabId);

			// The button is only greyed out; whether it can be clicked is set by IsOwnHero below.
			if (_logic.Data.self.mercenaryCenterLevel == null) {
                _levelButton.gameObject.Desaturate(true);
			}

			// Place is offered only in our own location, for an owned hero that is not already on
			// the map, and only when there is no clan, no war, a scouting war, or we are not on a
			// carrier.
			_placeButton.gameObject.SetActive(GameStateManager.GameState.IsOurLocation && !isLocatedOnMap && IsOwnHero && (_logic.Clan == null || _logic.Clan.war == null || _logic.Clan.war.IsScout() || !GameStateManager.GameState.IsCarrier));
			_levelButton.interactable = IsOwnHero;
            
            _buttonHelpTooltip.Text = heroDef.tooltipText;

            // Calls Touch(true) on the owned hero's model, then asks an open ScreenHeroSelect to
            // refresh that hero's element.
            if (IsOwnHero) {
                var heroModel = _dataCenter.HeroesModel.GetHero(defId);
                heroModel.Touch(true);
            }

            var screen = _guiManager.TryGet<ScreenHeroSelect>();
            if (screen != null) {
                screen.UpdateElement(defId);
            }
        }

        /// <summary>
        /// Builds the list from every hero in HeroesModel, not from _heroes; with fewer than two
        /// heroes the buttons are hidden, because there is nothing to step to.
        /// </summary>
        private void InitializeScrollButtons(bool showNextPrevButtons) {
            if (showNextPrevButtons) {
                _sortedHeroes = new List<string>(_dataCenter.HeroesModel.Heroes.Keys);
                
                if (_sortedHeroes.Count > 1) {
                    _sortedHeroes.Sort(new HeroItemsComparer(_dataCenter));
                }
                else {
                    showNextPrevButtons = false;
                }
            }
            
            _prevButton.SetActive(showNextPrevButtons);
            _nextButton.SetActive(showNextPrevButtons);
        }

        private bool IsOwnHero => _hero == null ? (_heroId != null && _logic.Data.self.heroes.ContainsKey(_heroId)) : _isOwnHeroModel;

		/// <summary>
		/// Also used when stepping with next/prev; an id missing from heroes falls back to level 0,
		/// off map, fusion 0.
		/// </summary>
		private void SetHero(string heroId, IEnumerable<Hero> heroes) {
			_heroId = heroId;

			// FirstOrDefault returns null when the id is absent from the list (a hero the player
			// doesn't own, e.g. one whose parts are collected); it is then shown at its first level.
			var hero = heroes.FirstOrDefault(h => h.heroId == _heroId);
			if (hero == null) {
				Init(heroId, 0, false, 0);
				return;
			}
            
            Init(heroId, hero.level, hero.mapItemId != null, hero.fusionCounter ?? 0);
        }

        /// <summary>
        /// This dialog closes before the boost dialog opens; the hero select screen is closed only
        /// if the boost dialog was created.
        /// </summary>
        public void Level() {
            Close();
            var controller = BoostHeroDialog.TryCreate(_dataCenter, _guiManager, DisplayMode.Modal);
			if (controller == null) {
				return;
			}

            controller.Init(_heroId);
            _guiManager.TryGet<ScreenHeroSelect>(screen => screen.Close());
        }

        /// <summary>
        /// Builds a base placement action for the current map; in our own mine the cell id is
        /// resolved from the map and the add-hero option is turned off. Both the hero's current
        /// action data and the new one are passed, with CloseAllDialogs as the completion callback.
        /// </summary>
        public void Place() {
            var screen = _guiManager.TryGet<ScreenHeroSelect>();
            if (screen != null) {
                screen.Close();
            }
            
            var heroActionData = new HeroActionData();
            heroActionData.Type = HeroActionType.Base;
            heroActionData.MapId = _logic.Data.map.id;
            heroActionData.ReplacingHeroId = _replacingHeroId;

            if(GameStateManager.GameState.IsOurMine) 
            {
                heroActionData.CellId = _logic.Queries.GetCellIdByMapId(heroActionData.MapId);
                heroActionData.ShowAddHero = false;
            }

            PlacingHeroController.PlaceHero(_logic, _dataCenter, _guiManager, _heroId, _heroActionData, heroActionData,null, _guiManager.CloseAllDialogs);
        }
        
        public void LeftClicked() {
            OpenNextOrPrevHeroInfoDialog(false);
        }

        public void RightClicked() {
            OpenNextOrPrevHeroInfoDialog(true);
        }

        /// <summary>
        /// Wraps around at both ends: with 5 heroes, next from index 4 goes to 0 and previous from
        /// 0 goes to 4. If _heroId is not in the list, IndexOf gives -1, so next opens index 0 and
        /// previous wraps to the last one.
        /// </summary>
        private void OpenNextOrPrevHeroInfoDialog(bool next) {
            var heroIndex = _sortedHeroes.IndexOf(_heroId);
            var newHeroIndex = next ? heroIndex + 1 : heroIndex - 1;
            
            if (newHeroIndex >= _sortedHeroes.Count) {
                newHeroIndex = 0;
            }
            else if (newHeroIndex < 0) {
                newHeroIndex = _sortedHeroes.Count - 1;
            }

            SetHero(_sortedHeroes[newHeroIndex], _heroes);
        }

        public void FolderClicked() {
            
        }

        public override void Dispose() {
			DestroyPreview();

            _guiManager.TopChanged -= OnTopChanged;

			_heroes		= null;

            base.Dispose();
        }

        public override void Close() {
			DestroyPreview();

            base.Close();
        }
        
        /// <summary>
        /// Checks both the component and its GameObject, since either may already be destroyed.
        /// </summary>
        private void DestroyPreview() {
			if (_previewRenderer != null && _previewRenderer.gameObject != null) {
                Destroy(_previewRenderer.gameObject);
                _previewRenderer = null;
			}
        }

        /// <summary>
        /// The renderer is created hidden and centred between corners 0 and 2 of _imageRect
        /// (bottom-left and top-right). The load callback shows it only if the dialog is open;
        /// otherwise OnOpened does that later.
        /// </summary>
        private void InitializePreview(string prefabId) {
			DestroyPreview();
			
			GameObject obj = Instantiate(_previewRendererPrefab) as GameObject;
			if (obj == null) {
				return;
			}

			Vector3[] worldPoints = new Vector3[4];
			_imageRect.GetWorldCorners(worldPoints);

			_spinner.SetActive(true);

			_previewRenderer = obj.GetComponent<PreviewRenderer>();
			_previewRenderer.Show(false);
			_previewRenderer.SetPositionAndRotation(Vector3.Lerp(worldPoints[0], worldPoints[2], 0.5f), _previewItemRotation);
			_previewRenderer.SetInputArea(_imageRect, 0.004f);
			_previewRenderer.LoadAndRender(prefabId, delegate {
				if (_isDialogOpened) {
					ShowPreview();
				}
			});
		}

		protected override void OnOpened() {
			ShowPreview();
		}

		/// <summary>
		/// Shows the renderer and keeps the spinner on while its model is still loading.
		/// </summary>
		private void ShowPreview() {
			if (_previewRenderer != null) {
				_previewRenderer.Show(true);
				_spinner.SetActive(!_previewRenderer.IsLoaded);
			}
		}

        private void CreateFusionItem(string label, int counter, int max) {
            var item = _fusionItemPrefab.InstantiateInParent<FusionDetailsElement>(_grid.transform, false);
            item.Init(label, counter, max);
        }

        private InfoDetailsElement CreateStatsItem(string label, Sprite icon, string value, string hint, InfoDetailsIncreaseData increase = null) {
            var item = _statsItemPrefab.InstantiateInParent<InfoDetailsElement>(_grid.transform, false);
			item.Init(label, icon, value, hint, increase);
            return item;
        }

        /// <summary>
        /// Calls that pass a Color as the fifth argument, such as rarity and recommended role,
        /// resolve to this overload.
        /// </summary>
        private void CreateStatsItem(string label, Sprite icon, string value, string hint, Color valueColor) {
            var item = CreateStatsItem(label, icon, value, hint);
            item.SetValueColor(valueColor);
        }

        /// <summary>
        /// Another controller on top hides the help tooltip, every change hides all row tooltips,
        /// and the preview object stays active only while this dialog is on top.
        /// </summary>
        private void OnTopChanged(GuiControllerBase controller) {
            if (controller != this) { 
                _buttonHelpTooltip.Hide();
            }
            
            var elements = _grid.GetComponentsInChildren<InfoDetailsElement>();
            if (elements != null) { 
                foreach (var element in elements) {
                    element.HideTooltip();
                }
            }

            if (_previewRenderer != null  &&  GameStateManager.GameState != null)
                _previewRenderer.gameObject.SetActive(controller == this);
        }
    }
}

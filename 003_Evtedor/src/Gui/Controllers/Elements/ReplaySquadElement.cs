/*
 * Replay version of the squad preview. Init fills the hero level, rarity and fusion stars from the
 * definitions in ISharedLogic. Update then polls the squad every frame and lowers the shown unit
 * count as units die. Once every unit is dead it hides the count and greys out the whole element.
 * Its SetUnitsCount shows only the count field and never toggles the empty label.
 */
using UnityEngine;
using UnityEngine.UI;
using evtedor.battle;
using Evtedor.SharedLogic;
using Evtedor.Utils.GuiEffect;
using Elravan.Locale;

namespace Evtedor.Gui.Controllers.Elements
{
    public class ReplaySquadElement : PreviewSquadElement
    {
        [SerializeField]
		GameObject _levelBlock;
        [SerializeField]
        Text _levelField;
        [SerializeField]
        HeroStarsProgressBar _stars;
        [SerializeField]
        Image _rarity;
        [SerializeField]
        SpritesMap _spritesMap;

        evtedor.battle.Squad _squad;
        /// <summary>
        /// The last deadCount that Update saw. It starts at 0, so nothing is redrawn until a death
        /// is reported.
        /// </summary>
        int _prevDeadCount;

        public void Init(ISharedLogic logic, evtedor.battle.Squad squad)
        {
            _squad = squad;

			// Level, rarity and stars apply only to a squad with a hero.
			_levelBlock.SetActive(squad.hero != null);
            string unitIconId = null;
            // A unit def that is missing from the units table leaves the icon id null, which the
            // base Init treats as no chosen units.
            if(squad.unitsDef != null && logic.Defs.units.ContainsKey(squad.unitsDef.name))
            {
                unitIconId = logic.Defs.units[squad.unitsDef.name].smallIcon;
            }
            string heroIconId = null;
            if(squad.hero != null)
            {
                var def = logic.Defs.heroes[squad.hero.def];
                heroIconId = def.smallIcon;

				_rarity.sprite = _spritesMap.GetSprite("rarity_" + def.rarity);

				// The level is shown one-based: a stored level of 4 displays as 5.
				_levelField.text = Locale.TryGet("battle_report_info_level") + " " + (squad.hero.level + 1);

                _stars.Init(logic.Defs.heroBoost[def.rarity].maxFusionCount, squad.hero.fusion);
            }
            // Hero cooldown is never shown in replays.
            Init(heroIconId, unitIconId, squad.unitsCount, false);
        }

        void Update()
        {
            if(_squad != null && _prevDeadCount != _squad.deadCount)
            {
                // The shown count is unitsCount minus deadUnitsCount. The change check and the
                // all-dead check use deadCount and totalCount instead.
                SetUnitsCount(_squad.unitsCount - _squad.deadUnitsCount);
                if (_squad.totalCount == _squad.deadCount)
                {
                    _coundField.gameObject.SetActive(false);
                    GuiEffect.Desaturate(gameObject, true);
                }
                _prevDeadCount = _squad.deadCount;
            }
        }

        /// <summary>
        /// Skips SetEmptyField, so the empty label keeps its prefab state.
        /// </summary>
        protected override void SetUnitsCount(int count)
        {
            SetCountField(count);
        }

        protected override void OnDestroy()
        {
            _squad = null;
            base.OnDestroy();
        }
    }
}

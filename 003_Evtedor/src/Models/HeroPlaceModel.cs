/*
 * A map item for a hero placed on a cell. The constructor looks up the HeroModel first among the
 * current location's heroes by hero id, then among clan heroes by matching map item id. It
 * computes the bonus text once, there. Moving, removing, storing and perk lookups are forwarded to
 * the map item location. Name, level and image come from the hero, and name and level fall back to
 * the base when there is no hero.
 */
using System.Linq;
using JsonFx.Json;
using Elravan.Common;
using Elravan.Locale;
using Evtedor.SharedLogic;
using evtedor.battle;
using evtedor.battle.skills;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using Elravan.Evtedor.Resources;

namespace Evtedor.Models
{
    public class HeroPlaceModel : MapItemModel<HeroPlaceDef, MapItemLevelDef>
    {
        public readonly string HeroId;
        public readonly HeroModel Hero;
        private readonly string _bonusText;

        public HeroPlaceModel(HeroPlace item, HeroPlaceDef def, ISharedLogic sharedLogic, ITickScheduler tickScheduler, ObstaclesController obstaclesController, DataCenter dataCenter)
            : base(item, def, sharedLogic, tickScheduler, obstaclesController, dataCenter)
        {
            HeroId = item.heroId;
            // The lookup is by hero id; when it misses, Hero stays null and the clan list is tried
            // next.
            _dataCenter.HeroesModel.CurrentLocationHeroes.TryGetValue(HeroId, out Hero);

            if (Hero == null && _dataCenter.HeroesModel.ClanHeroes != null)
            {
                // The clan fallback matches the hero whose data points at this item's id; with no
                // match, the default pair gives a null Value.
                Hero = _dataCenter.HeroesModel.ClanHeroes.FirstOrDefault(h => h.Value.Data.mapItemId == item.itemId).Value;
            }
            
            // Building-boost battle skills always show the short skill description.
            if (Hero.BattleSkillDef is BuildingBoost)
            {
                _bonusText = Hero.GetSkillDescription(true);
            }
            else
            {
                var defs = _dataCenter.Defs;
                var data = _dataCenter.Data;
                // The cell def is read only when the current map has a cell id, and the cast
                // yields null unless it is a mine cell.
                var map = data.map.cellId != null ? defs.globalMap.cells[data.map.cellId] as GlobalMapCellMineDef : null;

                HeroSkillDef skill;
                // A resource-generation skill shows its text on the player's primary map, or on a
                // mine cell whose rates include that resource; otherwise the bonus text stays
                // null.
                if (defs.heroSkills.TryGetValue(Hero.Def.skillId, out skill) && skill.effect.resGenIncrease != null 
                    && (data.self.primaryMap == data.map.id || map != null && map.rate.ContainsKey(skill.effect.resGenIncrease.resourceId)))
                {
                    _bonusText = Hero.GetSkillDescription(true);
                }
            }
        }

        public override bool IsMovable
        {
            get { return _mapItemLocation.IsHeroMovable(ItemId); }
        }

        public bool IsRemovable
        {
            get { return _mapItemLocation.IsHeroRemovable(ItemId); }
        }

        public HeroSkillDef HeroSkillDef
        {
            get { return _dataCenter.Defs.heroSkills[Hero.Def.skillId]; }
        }

        public void MoveToStorage()
        {
            _mapItemLocation.MoveHeroToStorage(ItemId, HeroId);
        }

        /// <summary>
        /// Returning null means hero places receive no stats from building-boost skills.
        /// </summary>
        public override MapObjectStats ApplySkill(BuildingBoost skill, int power)
        {
            return null;
        }

        public override string GetObjectNameText()
        {
            return Hero != null ? Locale.TryGet(Hero.Def.name) : base.GetObjectNameText();
        }

        public override string GetObjectImage()
        {
            // The rarity string is used as the image key.
            return Hero.Def.rarity;
        }

        public override string GetObjectLevelText()
        {
            // The stored level is 0-based, so level 0 displays as 1.
            return Hero != null ? Locale.TryGet("formated_level", Hero.Data.level + 1) : base.GetObjectLevelText();
        }

        public override string GetObjectBonusText()
        {
            return _bonusText;
        }

        public float GetAttackDamagePerk()
        {
            // Perk values are looked up by perk name and this item's def id.
            return _mapItemLocation.GetPerksValue("HeroAttackDamage", DefId);
        }

        public float GetAttackHealthPerk()
        {
            return _mapItemLocation.GetPerksValue("HeroAttackHealth", DefId);
        }

        public float GetDefendDamagePerk()
        {
            return _mapItemLocation.GetPerksValue("HeroDefendDamage", DefId);
        }

        public float GetDefendHealthPerk()
        {
            return _mapItemLocation.GetPerksValue("HeroDefendHealth", DefId);
        }
    }
}

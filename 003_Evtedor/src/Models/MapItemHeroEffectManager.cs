/*
 * Tracks, for each map item, which heroes' range building boost reaches it. MapModel's create and
 * destroy events drive it: each new item gets a CoordsChanged handler, a moved hero recomputes
 * which items lie in its radius, and a moved non-hero item recomputes which heroes reach it. The
 * results are kept in _affectingHeroes and read through GetAffectingHeroes. A second overload
 * computes the same answer for a proposed position without touching the cache. Dispose detaches
 * the MapModel handlers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using evtedor.battle;
using evtedor.battle.skills;
using lanvetor.evtedor.defData;
using UnityEngine;

namespace Evtedor.Models
{
    public class MapItemHeroEffectManager : IDisposable
    {
        private readonly HeroesModel _heroesModel;
        private readonly MapModel _mapModel;

        /// <summary>
        /// Maps a map item id to the ids of the heroes whose boost applies to it. A hero id appears
        /// at most once per list.
        /// </summary>
        private readonly Dictionary<int, List<string>> _affectingHeroes = new Dictionary<int, List<string>>();

        public MapItemHeroEffectManager(MapModel mapModel, HeroesModel heroesModel)
        {
            _heroesModel = heroesModel;
            _mapModel = mapModel;

            _mapModel.MapItemModelCreated += OnMapItemModelCreated;
            _mapModel.MapItemModelDestroyed += OnMapItemModelDestroyed;
        }

        /// <summary>
        /// Returns a copy so callers can't change the cache; an untracked item gives an empty
        /// array.
        /// </summary>
        public string[] GetAffectingHeroes(int itemId)
        {
            List<string> heroesForItem;
            if (_affectingHeroes.TryGetValue(itemId, out heroesForItem))
                return heroesForItem.ToArray();

            return new string[0];
        }

        /// <summary>
        /// Only heroes whose skill yields stats for the item and whose radius covers the given
        /// position are counted; &amp;&amp; skips the radius test when stats is null.
        /// </summary>
        public string[] GetAffectingHeroes(int itemId, Vector2 itemPosition)
        {
            var result = new List<string>();

            foreach (var heroPlace in _mapModel.GetMapItems<HeroPlaceModel>())
            {
                var rangeBuilingEffect = heroPlace.HeroSkillDef.effect.rangeBuildingBoost;

                if (rangeBuilingEffect == null)
                    continue;

                // Uses the hero's view skill power, while the cache paths pass 1 only to test
                // whether the skill applies.
                var stats = _mapModel.GetMapItem(itemId).ApplySkill((BuildingBoost)heroPlace.Hero.BattleSkillDef, heroPlace.Hero.CalculateSkillPowerForView());

                var isItemInRadius = stats != null && _mapModel.BattleMapHelper.isItemInRadius(itemId, (int)itemPosition.x, (int)itemPosition.y, (int)heroPlace.Coords.x,
                    (int)heroPlace.Coords.y, rangeBuilingEffect.radius);
                if (isItemInRadius)
                {
                    result.Add(GetHeroId(heroPlace));
                }
            }

            return result.ToArray();
        }

        void OnMapItemModelCreated(IMapItemModel mapItem, bool autoSelect)
        {
            // Every coordinate change routes back through OnMapItemCoordsChanged, so the cache
            // follows moves.
            mapItem.CoordsChanged += coords => OnMapItemCoordsChanged(mapItem);
            OnMapItemCoordsChanged(mapItem);
        }

        private void OnMapItemCoordsChanged(IMapItemModel mapItem)
        {
            var heroPlace = mapItem as HeroPlaceModel;
            if (heroPlace != null)
                OnHeroMoved(heroPlace);
            else
                OnNonHeroMoved(mapItem);
        }

        private void OnNonHeroMoved(IMapItemModel mapItem)
        {
            List<string> heroesForItem;
            // heroesForItem stays null until a hero is found in range, so an item reached by no
            // hero never gets an entry.
            _affectingHeroes.TryGetValue(mapItem.ItemId, out heroesForItem);

            foreach (var heroPlace in _mapModel.GetMapItems<HeroPlaceModel>())
            {
                var rangeBuilingEffect = heroPlace.HeroSkillDef.effect.rangeBuildingBoost;
                if (rangeBuilingEffect == null)
                    continue;

                var stats = mapItem.ApplySkill((BuildingBoost)heroPlace.Hero.BattleSkillDef, 1);
                if (stats == null)
                    continue;

                var isItemInRadius = _mapModel.BattleMapHelper.isItemInRadius(mapItem.ItemId, (int)mapItem.Coords.x, (int)mapItem.Coords.y, 
                    (int)heroPlace.Coords.x, (int)heroPlace.Coords.y, rangeBuilingEffect.radius);
                var heroId = GetHeroId(heroPlace);
                if (isItemInRadius)
                {
                    if (heroesForItem == null)
                        _affectingHeroes[mapItem.ItemId] = heroesForItem = new List<string>();

                    if (!heroesForItem.Contains(heroId))
                        heroesForItem.Add(heroId);
                }
                else if (heroesForItem != null)
                    heroesForItem.Remove(heroId);
            }
        }

        /// <summary>
        /// Prefers the key of a current-location hero bound to this place's map item; an unset
        /// mapItemId never matches. Otherwise it falls back to the place's own HeroId.
        /// </summary>
        private string GetHeroId(HeroPlaceModel heroPlace)
        {
            foreach (var hero in _heroesModel.CurrentLocationHeroes)
            {
                var heroMapItemId = hero.Value.Data.mapItemId;
                if (heroMapItemId == heroPlace.ItemId && heroMapItemId.HasValue)
                    return hero.Key;
            }
            
            return heroPlace.HeroId;
        }

        private void OnHeroMoved(HeroPlaceModel heroPlace)
        {
            var rangeBuilingEffect = heroPlace.HeroSkillDef.effect.rangeBuildingBoost;
            if (rangeBuilingEffect == null)
                return;

            var buildingBoostSkill = (BuildingBoost)heroPlace.Hero.BattleSkillDef;

            var itemsInRange = _mapModel.BattleMapHelper.getItemsInRadius((int)heroPlace.Coords.x, (int)heroPlace.Coords.y, rangeBuilingEffect.radius);
            // Starts as every tracked item; items still in range are removed below, and those left
            // are items this hero no longer reaches.
            var oldItems = _affectingHeroes.Keys.ToList();

            foreach (var itemId in itemsInRange)
            {
                // A hero place never boosts itself.
                if (itemId == heroPlace.ItemId)
                    continue;

                var stats = _mapModel.GetMapItem(itemId).ApplySkill(buildingBoostSkill, 1);
                // Items the skill doesn't apply to stay in oldItems, so any earlier entry for this
                // hero is cleared.
                if (stats == null)
                    continue;

                List<string> heroesForItem;
                if (!_affectingHeroes.TryGetValue(itemId, out heroesForItem))
                    _affectingHeroes[itemId] = heroesForItem = new List<string>();

                var heroId = GetHeroId(heroPlace);
                if (!heroesForItem.Contains(heroId))
                    heroesForItem.Add(heroId);

                oldItems.Remove(itemId);
            }
            {
                foreach (var itemId in oldItems)
                    _affectingHeroes[itemId].Remove(GetHeroId(heroPlace));
            }
        }

        void OnMapItemModelDestroyed(IMapItemModel mapItem)
        {
            var heroPlace = mapItem as HeroPlaceModel;
            // A removed non-hero item loses its entry. A removed hero is taken out of every item's
            // list, which changes only the lists, not the dictionary's keys.
            if (heroPlace == null)
                _affectingHeroes.Remove(mapItem.ItemId);
            else
                foreach (var itemId in _affectingHeroes.Keys)
                    _affectingHeroes[itemId].Remove(GetHeroId(heroPlace));
        }

        public void Dispose()
        {
            _mapModel.MapItemModelCreated -= OnMapItemModelCreated;
            _mapModel.MapItemModelDestroyed -= OnMapItemModelDestroyed;
        }
    }
}

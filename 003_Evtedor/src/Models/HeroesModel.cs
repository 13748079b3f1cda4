/*
 * Builds HeroModel wrappers for three hero sets from shared-logic data and keeps them in step with
 * change events. Nothing is filled until DataInited runs OnInit, which builds Heroes from the
 * player's own heroes, hooks hero and owner changes, sets OwnerHeroes and restores local data from
 * Preferences. ClanChanged runs InitClan, which rebuilds ClanHeroes now or once the clan's heroes
 * arrive. CurrentLocationHeroes picks one set for the current location. Dispose unhooks the
 * handlers and disposes the models it holds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using elravan.clientapi;
using Elravan.Common;
using Elravan.Evtedor.Resources;
using evtedor.battle.skills;
using Evtedor.SharedLogic;
using Evtedor.Utils;
using lanvetor;
using lanvetor.evtedor.clanData;
using lanvetor.evtedor.gameData;
using lanvetor.evtedor.queries;
using UnityEngine;

namespace Evtedor.Models
{
    public class HeroesModel : IDisposable
    {
        /// <summary>
        /// Exposed through the custom accessors of HeroMapIdChanged. It is raised with the wrapping
        /// model when a hero's data reports mapIdChanged, but only for heroes wired in OnInit or
        /// OnHeroChanged, not for owner or clan heroes.
        /// </summary>
        private event Action<HeroModel> _heroMapIdChanged;
        public event Action OnHeroesChanged;

        private readonly ISharedLogic _logic;
        private readonly DataCenter _dataCenter;

        /// <summary>
        /// Only the keys are read, and every stored value is true. Heroes loaded in OnInit are
        /// never recorded; only ids that pass through OnHeroChanged with data are.
        /// </summary>
        private readonly Dictionary<string, bool> _currentSessionNewHeroes = new Dictionary<string, bool>();

        public HeroesModel(ISharedLogic logic, DataCenter dataCenter)
        {
            _logic = logic;
            _dataCenter = dataCenter;

            _logic.DataInited += OnInit;
            _logic.ClanChanged += InitClan;
        }

        public virtual Dictionary<string, HeroModel> Heroes { get; private set; }

        /// <summary>
        /// When there is no owner this is the same dictionary instance as Heroes. Otherwise it
        /// holds separate models built with false as the last argument.
        /// </summary>
        public virtual Dictionary<string, HeroModel> OwnerHeroes { get; private set; }
        public virtual Dictionary<string, HeroModel> ClanHeroes { get; private set; }

        public event Action<HeroModel> HeroMapIdChanged
        {
            add { _heroMapIdChanged += value; }
            remove { _heroMapIdChanged -= value; }
        }

        /// <summary>
        /// Picks the set for the current location: clan heroes on a carrier, the owner's heroes on
        /// another player's map (already while its preview loads), otherwise the player's own.
        /// </summary>
        public Dictionary<string, HeroModel> CurrentLocationHeroes
        {
            get
            {
                if (GameStateManager.GameState.IsCarrier)
                    return ClanHeroes;

                if (_logic.Data.owner != null)
                    return OwnerHeroes;

                return Heroes;
            }
        }

        public bool IsHeroAcquiredInCurrentSession(string heroId)
        {
            return _currentSessionNewHeroes.ContainsKey(heroId);
        }

        public void Dispose()
        {
            _logic.DataInited -= OnInit;
            _logic.ClanChanged -= InitClan;
            _logic.Data.ownerChanged -= OnOwnerChanged;
            _logic.Data.self.heroes.ItemChanged -= OnHeroChanged;

            _heroMapIdChanged = null;

            if (Heroes != null)
            {
                foreach (var hero in Heroes.Values)
                    hero.Dispose();

                Heroes = null;
            }

            if (OwnerHeroes != null)
            {
                foreach (var hero in OwnerHeroes.Values)
                    hero.Dispose();

                OwnerHeroes = null;
            }

            DisposeClanHeroes();
            DisposeClanData();
        }

        private void DisposeClanData()
        {
            if (_clanData != null)
            {
                _clanData.heroesChanged -= OnClanHeroesChanged;

                if (_clanData.heroes != null)
                {
                    _clanData.heroes.ItemChanged -= OnClanHeroChanged;
                }
            }
        }

        private void DisposeClanHeroes()
        {
            if (ClanHeroes != null)
            {
                foreach (var hero in ClanHeroes.Values)
                    hero.Dispose();

                ClanHeroes = null;
            }
        }

        public HeroModel GetHero(string heroId)
        {
            // Heroes is null until OnInit has run, so ContainsKey would throw on a null dictionary
            // before then.
            if(!string.IsNullOrEmpty(heroId) && Heroes.ContainsKey(heroId))
                return Heroes[heroId];

            return null;
        }

        public HeroActionData GetHeroAction(string heroId)
        {
            // Free is returned when the id is null or unknown, and also when the hero has no map
            // item and is in no squad.
            var actionData = new HeroActionData { Type = HeroActionType.Free };
            if (heroId != null && Heroes.ContainsKey(heroId))
            {
                var hero = Heroes[heroId];
                return GetHeroAction(hero);
            }
            return actionData;
        }

        /// <summary>
        /// A hero with a map item on the primary map is Base. On any other map it is Carrier if
        /// some clan hero has the same mapItemId, and Mine otherwise. Only a hero with no map item
        /// is looked for in squads.
        /// </summary>
        public HeroActionData GetHeroAction(HeroModel hero)
        {
            var actionData = new HeroActionData { Type = HeroActionType.Free };
            if (hero.Data.mapItemId.HasValue)
            {
                if (hero.Data.mapId == _logic.Data.self.primaryMap)
                {
                    actionData.Type = HeroActionType.Base;
                }
                else
                {
                    if (_logic.Clan != null && _logic.Clan.heroes != null && _logic.Clan.heroes.Any(h => h.Value.mapItemId == hero.Data.mapItemId))
                        actionData.Type = HeroActionType.Carrier;
                    else
                        actionData.Type = HeroActionType.Mine;
                }

                actionData.MapItemId = hero.Data.mapItemId;
                actionData.MapId = hero.Data.mapId;
            }
            else
            {
                // The loop does not break, so if several squads name this hero, the last one
                // enumerated sets SquadId.
                foreach (var squad in _dataCenter.SquadsModel.Squads)
                {
                    if(squad.Value.heroId != null && squad.Value.heroId == hero.Id)
                    {
                        actionData.Type = HeroActionType.Squad;
                        actionData.SquadId = squad.Key;
                    }

                }
            }

            return actionData;
        }

        public ReturnType_calculateHeroStats CalculateHeroStats(string defId, int level, int fusion)
        {
            return _logic.Queries.CalculateHeroStats(defId, level, fusion);
        }

        /// <summary>
        /// Each change replaces the entry instead of updating it: any existing model is disposed
        /// and removed first, so null data simply removes the hero. Every non-null change, updates
        /// included, marks the id as new this session, and OnHeroesChanged fires in both cases.
        /// </summary>
        protected void OnHeroChanged(string heroId, Hero heroData)
        {
            HeroModel heroModel;
            if (Heroes.TryGetValue(heroId, out heroModel))
            {
                heroModel.Dispose();
                Heroes.Remove(heroId);
            }

            if (heroData != null)
            {
                heroModel = new HeroModel(heroData, _logic, _dataCenter, true);
                _currentSessionNewHeroes[heroId] = true;

                Heroes[heroId] = heroModel;

                // The lambda captures this model, so listeners receive the wrapper rather than the
                // new map id.
                heroData.mapIdChanged += (id) =>
                {
                    if (_heroMapIdChanged != null)
                        _heroMapIdChanged(heroModel);
                };
            }


            if (OnHeroesChanged != null)
                OnHeroesChanged();
        }

        /// <summary>
        /// Handlers are attached before the dictionary is built. OnOwnerChanged must follow the
        /// loop because it may store the Heroes reference, and local data can only be applied once
        /// Heroes is filled.
        /// </summary>
        private void OnInit(GameData gameData)
        {
            gameData.ownerChanged += OnOwnerChanged;

            gameData.self.heroes.ItemChanged += OnHeroChanged;

            Heroes = new Dictionary<string, HeroModel>();
            foreach (var heroKVP in gameData.self.heroes)
            {
                var heroId = heroKVP.Key;
                var hero = heroKVP.Value;
                var heroModel = new HeroModel(hero, _logic, _dataCenter, true);
                Heroes[heroId] = heroModel;

                hero.mapIdChanged += (id) =>
                {
                    if (_heroMapIdChanged != null)
                        _heroMapIdChanged(heroModel);
                };
            }

            OnOwnerChanged(null);

            LoadLocalHeroesData();
        }

        private ClanDataBase _clanData;
        /// <summary>
        /// Previous clan models and handlers are dropped first. If the clan's heroes are already
        /// loaded they are built at once. Otherwise only the player's own clan waits for
        /// heroesChanged; another clan with null heroes leaves ClanHeroes null.
        /// </summary>
        public void InitClan(ClanDataBase clanData)
        {
            DisposeClanHeroes();
            DisposeClanData();

            if (clanData != null)
            {
                _clanData = clanData;
                if (_clanData.heroes != null)
                {
                    OnClanHeroesChanged(clanData.heroes);
                }
                else if(IsOwnClan())
                {
                    _clanData.heroesChanged += OnClanHeroesChanged;
                }
            }
        }

        private bool IsOwnClan()
        {
            return _logic.Clan != null && _clanData != null && _clanData.id == _logic.Clan.id;
        }

        /// <summary>
        /// ClanHeroes is keyed by owner user id, so this finds the player's own entry. It is true
        /// only when that hero sits on the given map item.
        /// </summary>
        public bool IsOwnClanHero(int heroPlaceId)
        {
            if (!IsOwnClan())
                return false;

            var myId = _logic.Data.self.userId;
            return ClanHeroes != null && ClanHeroes.ContainsKey(myId) && ClanHeroes[myId].Data.mapItemId == heroPlaceId;
        }

        /// <summary>
        /// Every entry is rebuilt with false as the last argument. Item-level changes are followed
        /// afterwards only for the player's own clan.
        /// </summary>
        private void OnClanHeroesChanged(Dictionary<string, Hero> heroes)
        {
            if (heroes != null)
            {
                ClanHeroes = heroes.ToDictionary(kvp => kvp.Key, kvp => new HeroModel(kvp.Value, _logic, _dataCenter, false));

                if(IsOwnClan())
                {
                    _clanData.heroes.ItemChanged += OnClanHeroChanged;
                }
            }
        }

        /// <summary>
        /// A null hero removes the owner's entry and returns before the dictionary is created. A
        /// non-null hero adds or overwrites the owner's entry.
        /// </summary>
        private void OnClanHeroChanged(string ownerId, Hero hero)
        {
            if (hero == null)
            {
                if (ClanHeroes.ContainsKey(ownerId))
                    ClanHeroes.Remove(ownerId);
                else
                    Debug.LogWarning("Trying delete hero of unexisting owner: " + ownerId);

                return;
            }

            if (ClanHeroes == null) ClanHeroes = new Dictionary<string, HeroModel>();

            // The last argument is true only when the player's own hero list contains this heroId,
            // unlike the fixed false used when the whole set is rebuilt.
            var model = new HeroModel(hero, _logic, _dataCenter, _logic.Data.self.heroes.ContainsKey(hero.heroId));
            if (!ClanHeroes.ContainsKey(ownerId))
                ClanHeroes.Add(ownerId, model);
            else
                ClanHeroes[ownerId] = model;
        }

        /// <summary>
        /// Only heroes present both in Heroes and in the saved data get LocalData. Saved entries
        /// for unknown ids are ignored here and are not written back by SaveLocalHeroesData, which
        /// saves only the current Heroes.
        /// </summary>
        private void LoadLocalHeroesData()
        {
            var data = Preferences.LocalHeroesData;

            if(data != null)
            {
                foreach (var hero in Heroes)
                {
                    if (data.ContainsKey(hero.Key))
                        hero.Value.LocalData = data[hero.Key];
                }
            }
        }

        public void SaveLocalHeroesData()
        {
            Preferences.LocalHeroesData = Heroes.ToDictionary(kvp => kvp.Key, kvp => kvp.Value.LocalData);
        }

        /// <summary>
        /// The previous owner's models are disposed only when OwnerHeroes is not the Heroes
        /// instance, so the player's own models survive. A null owner aliases Heroes again.
        /// </summary>
        private void OnOwnerChanged(PlayerData owner)
        {
            if (OwnerHeroes != null && OwnerHeroes != Heroes)
            {
                foreach (var hero in OwnerHeroes.Values)
                    hero.Dispose();
            }

            OwnerHeroes = owner == null ? Heroes : owner.heroes.ToDictionary(kvp => kvp.Key, kvp => new HeroModel(kvp.Value, _logic, _dataCenter, false));
        }

        /// <summary>
        /// View(false) is applied to each own hero before the local data is persisted.
        /// </summary>
        public void MarkHeroesAsViewed()
        {
            foreach (var hero in Heroes.Values)
                hero.View(false);

            SaveLocalHeroesData();
        }

        /// <summary>
        /// For example, 2 heroes reporting IsNew and 3 chests give 5, or 2 with showChests false. A
        /// null chest collection adds nothing.
        /// </summary>
        public int GetNewCount(bool showChests = true)
        {
            var result = Heroes.Values.Count(hero => hero.IsNew());

            if(showChests && _logic.Data.self.chests != null)
                result += _logic.Data.self.chests.Count;

            return result;
        }
    }
}

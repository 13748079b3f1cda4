/*
 * Shows war rankings in three tabs: both clans together, the player's own clan, and the enemy
 * clan. Each tab handler stops any pending load, clears the scroller and builds a new carousel
 * with this dialog as its item factory. It then asks _playerInfoManager.GetClanMemberTop for the
 * members. Each player is turned into a row through CreateWarMemberData, and OnTopLoaded receives
 * the finished list. Disabling or destroying the dialog stops the running queue.
 */
using System;
using System.Collections.Generic;
using Elravan.Locale;
using Evtedor.Clans;
using Evtedor.Clans.Data;
using Evtedor.Gui.Carousel;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Gui.Data;
using Evtedor.SharedLogic;
using Evtedor.Utils;
using lanvetor.evtedor.clanData;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using Elravan.Common;
using Elravan.SharedLogic;
using Evtedor.Common;
using Evtedor.Models;
using Evtedor.Social;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Clans
{
    public class WarTopDialog : GuiController, ICarouselFactory<WarMemberData>
    {
        [SerializeField] private StretchedTitle _title;
        [SerializeField] private DialogTabsManager _tabsManager;
        [SerializeField] private WarMemberElement _warMemberPrefab;
        [SerializeField] private CarouselVerticalScroller _scroller;
        
        private Carousel<WarMemberData> _carousel;
        private TaskQueue<PlayerInfoManager.IRatingTask> _taskQueue;
        /// <summary>
        /// Starts true so the first load forces a refresh. The combined tab sets it to true again,
        /// and OnTopLoaded clears it, so later own or enemy tab loads do not force one.
        /// </summary>
        private bool _forceUpdate = true;
        private ClanDataBase _ownClan;
        private ClanDataBase _enemyClan;
        
        public void Init(ClanDataBase ownClan, ClanDataBase enemyClan)
        {
            _ownClan = ownClan;
            _enemyClan = enemyClan;
            _title.SetText(Locale.TryGet("war_top_dialog_title"), true);
            _tabsManager.Init(0);
        }

        public ICarouselItem<WarMemberData> Create()
        {
            var item = GameObjectExtensions.InstantiateInParent<WarMemberElement>(_warMemberPrefab.gameObject, _scroller.Content, false);
            item.SetEnvironment(_logic.Data.self.userId, OnVisitMember);
            return item;
        }

        [EventHandler]
        private void OnCommonClicked()
        {
            _forceUpdate = true;
            CleanUp();
            _scroller.Clear();
            _carousel = new Carousel<WarMemberData>(_scroller, this);
            // The merge starts from a copy of the own clan's members. Enemy entries whose key
            // already exists are skipped, so the own clan's entry wins on a duplicate id. The
            // merged set is requested under the own clan's id.
            var allMembers = new Dictionary<string, ClanWarMember>(_ownClan.war.members);
            foreach (var pair in _enemyClan.war.members)
            {
                if (!allMembers.ContainsKey(pair.Key))
                {
                    allMembers.Add(pair.Key, pair.Value);
                }
            }
            _taskQueue = _playerInfoManager.GetClanMemberTop(_ownClan.id, allMembers, _forceUpdate, CreateWarMemberData, OnTopLoaded);
        }
        
        [EventHandler]
        private void OnOwnClanClicked()
        {
            CleanUp();
            _scroller.Clear();
            _carousel = new Carousel<WarMemberData>(_scroller, this);
            _taskQueue = _playerInfoManager.GetClanMemberTop(_ownClan.id, _ownClan.war.members, _forceUpdate, CreateWarMemberData, OnTopLoaded);
        }
        
        [EventHandler]
        private void OnEnemyClanClicked()
        {
            CleanUp();
            _scroller.Clear();
            _carousel = new Carousel<WarMemberData>(_scroller, this);
            _taskQueue = _playerInfoManager.GetClanMemberTop(_enemyClan.id, _enemyClan.war.members, _forceUpdate, CreateWarMemberData, OnTopLoaded);
        }

        private void OnDestroy()
        {
            CleanUp();
        }
        
        private void OnDisable()
        {
            CleanUp();
        }
        
        private void CleanUp()
        {
            if (_taskQueue != null)
            {
                _taskQueue.StopImmediately();
                _taskQueue = null;
            }
        }
        
        /// <summary>
        /// The war stage comes from _logic.Clan for every row, whichever tab is showing.
        /// </summary>
        private WarMemberData CreateWarMemberData(PlayerGameData data, ClanWarMember clanMember)
        {
            return new WarMemberData(data, clanMember, _logic.Clan.war.stage);
        }
        
        private void OnTopLoaded(List<WarMemberData> members)
        {
            // Sorts by damage, highest first: for m1 = 100 and m2 = 250 the difference is 150, so
            // the result is 1 and m1 goes after m2. List.Sort is not stable, so rows with equal
            // damage can end up in any order.
            members.Sort((m1, m2) =>
            {
                int result = m2.Damage - m1.Damage;
                return result == 0 ? 0 : result > 0 ? 1 : -1;
            });
            // Places are 0-based here, and the row adds 1 when it displays them.
            for (int i = 0; i < members.Count; ++i)
            {
                members[i].Place = i;
            }
            _carousel.Init(members);
            _forceUpdate = false;
        }

        /// <summary>
        /// Closes this dialog before opening the map visit preview.
        /// </summary>
        private void OnVisitMember(string mapId)
        {
            Close();
            GameStateManager.MapVisitPreview(mapId);
        }
    }
}

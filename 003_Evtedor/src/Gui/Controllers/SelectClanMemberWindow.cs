/*
 * Lists a clan's members so one can be picked. Init builds the carousel and starts loading members
 * without forcing a refresh, giving each member a role. OnLoaded sorts the list, removes the
 * viewing player and fills the carousel. Each row's button passes its member's user id to the
 * onSelect callback.
 */
using Elravan.Locale;
using Evtedor.Gui.Carousel;
using Evtedor.Gui.Controllers.Clans;
using Evtedor.Gui.Data;
using Evtedor.Common;
using Evtedor.Clan;
using Evtedor.Clans.Data;
using Evtedor.Models;
using Evtedor.SharedLogic;
using Evtedor.Social;
using lanvetor.evtedor.clanData;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using Elravan.Common;
using Elravan.SharedLogic;
using Evtedor.Utils;
using System;
using System.Collections.Generic;
using Elravan.Resources;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers
{
    public class SelectClanMemberWindow : GuiController, ICarouselFactory<ClanMemberData>
    {
        [SerializeField] private Text                  _title;
        [SerializeField] private GameObject            _elementPrefab;
        [SerializeField] private CarouselVerticalScroller _scroller;
        private Action<string> _onSelect;
        private TaskQueue<PlayerInfoManager.IRatingTask> _taskQueue;
        private Carousel<ClanMemberData> _carousel;
        private ClanDataBase _clan;

        public void Init(ClanDataBase clan, string title, Action<string> onSelect)
        {
            _clan = clan;
            _onSelect = onSelect;
            _title.text = Locale.TryGet(title);
            _carousel = new Carousel<ClanMemberData>(_scroller, this);
            _taskQueue = _playerInfoManager.GetClanMemberTop(_clan.id, _clan.members, false, 
                (data, clanMember)=> new ClanMemberData(data, ClanMemberRole.Create(clanMember)), OnLoaded);
            
        }
        
        private void OnDestroy()
        {
            if(_taskQueue != null)
            {
                _taskQueue.StopImmediately();
                _taskQueue = null;
            }
        }
        
        private void OnLoaded(List<ClanMemberData> members)
        {
            // Negating CompareTo reverses ClanMemberData's own ordering.
            members.Sort((m1, m2) => -m1.CompareTo(m2));
            foreach (var member in members)
            {
                if (member.PlayerData.UserId == _logic.Data.self.userId)
                {
                    // Only the first match is removed. The break is needed because changing the
                    // list and then continuing the foreach would throw when the loop moves to the
                    // next item.
                    members.Remove(member);
                    break;
                }
            }
            
            _carousel.Init(members);
        }

        /// <summary>
        /// The carousel, given this window as its factory, builds rows here. The viewer's role
        /// comes from their own entry in _clan.members; if the clan or the entry is missing, null
        /// is passed to ClanMemberRole.Create.
        /// </summary>
        public ICarouselItem<ClanMemberData> Create()
        {
            var member = GameObjectExtensions.InstantiateInParent<ClanMemberElement>(_elementPrefab, _scroller.Content, false);
            ClanMember clanMember = null;
            if(_clan != null)
            {
                _clan.members.TryGetValue(_logic.Data.self.userId, out clanMember);
            }
            member.SetEnvironment( _logic.Data.self.userId, ClanMemberRole.Create(clanMember));
            member.SetPlaceVisible(false);
            member.SetRatingVisible(false);
            member.SetCanVisit(OnVisitMember);
            member.SetButtonActive("clan_leave_control_button", () =>
            {
                // Reads member.Data when clicked, so a reused row sends the id of the member bound
                // to it at that moment.
                _onSelect(member.Data.PlayerData.UserId);
            });
            return member;
        }
        
        /// <summary>
        /// Closes every open window, not just this one, before opening the map visit preview.
        /// </summary>
        private void OnVisitMember(string mapId)
        {
            _guiManager.CloseAll();
            GameStateManager.MapVisitPreview(mapId);
        }
    }
}

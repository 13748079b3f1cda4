/*
 * Shows a clan's members ranked by rating in a vertically scrolling carousel. Init stops any
 * earlier load and reads the observing player's role from the clan's member map. It then rebuilds
 * the carousel with this component as its element factory and starts a rating load through the
 * player info manager. OnTopLoaded sorts the results by descending rating, numbers their places
 * from zero and hands them to the carousel. Disabling or destroying the component stops the
 * pending task queue.
 */
namespace Evtedor.Gui.Controllers.Clans
{
	using System;
	using System.Collections.Generic;
	using Common;
	using Elravan.Common;
	using Evtedor.Clans.Data;
	using Evtedor.Gui.Carousel;
	using Social;
	using UnityEngine;

	public class ClanTopContent : MonoBehaviour, ICarouselFactory<ClanMemberData>
	{
		[SerializeField] private ClanMemberElement _clanMemberPrefab;
		[SerializeField] private CarouselVerticalScroller _scroller;

		private Carousel<ClanMemberData> _carousel;
		private lanvetor.evtedor.clanData.ClanDataBase _clan;

		private PlayerInfoManager _playerInfoManager;
		private string _observerId;
		private GuiController _window;
		private TaskQueue<PlayerInfoManager.IRatingTask> _taskQueue;
		private Clan.ClanMemberRole _playerRole;

		/// <summary>
		/// The carousel calls this for each element it builds; every copy gets the observer id and
		/// role captured in Init, so Init must run before the carousel creates elements.
		/// </summary>
		public ICarouselItem<ClanMemberData> Create()
		{
			var element = _clanMemberPrefab.gameObject.InstantiateInParent<ClanMemberElement>(_scroller.Content, false);
			element.SetEnvironment(_observerId, _playerRole);
			element.SetShowPlaceChanging(true);
			element.SetCanVisit(OnVisitMember);
			return element;
		}

		public void Init(lanvetor.evtedor.clanData.ClanDataBase clan, PlayerInfoManager playerInfoManager, string observerId, GuiController window)
		{
			CleanUp();
			_clan = clan;
			_playerInfoManager = playerInfoManager;
			_observerId = observerId;
			lanvetor.evtedor.clanData.ClanMember member;
			// When the observer is not in the member map, TryGetValue leaves member null and the
			// role is built from that null.
			_clan.members.TryGetValue(_observerId, out member);
			_playerRole = Clan.ClanMemberRole.Create(member);
			_window = window;
			_scroller.Clear();
			_carousel = new Carousel<ClanMemberData>(_scroller, this, null);
			// The factory lambda pairs each loaded player with a role built from that player's own
			// clan member entry, not the observer's role.
			_taskQueue = _playerInfoManager.GetClanMemberTop(_clan.id, _clan.members, false, ((data, clanMember) => new ClanMemberData(data, Clan.ClanMemberRole.Create(clanMember))), OnTopLoaded);
		}

		private void OnDestroy()
		{
			CleanUp();
		}

		private void OnDisable()
		{
			CleanUp();
		}

		/// <summary>
		/// Init, OnDisable and OnDestroy all call this; clearing the field after stopping makes
		/// repeated calls do nothing.
		/// </summary>
		private void CleanUp()
		{
			if (_taskQueue != null)
			{
				_taskQueue.StopImmediately();
				_taskQueue = null;
			}
		}

		private void OnTopLoaded(List<ClanMemberData> members)
		{
			// The negated comparison sorts by descending rating: ratings 10, 30 and 20 end up as
			// 30, 20, 10 with places 0, 1 and 2.
			members.Sort((m1, m2) => -m1.PlayerData.Rating.CompareTo(m2.PlayerData.Rating));
			for (var i = 0; i < members.Count; i++)
			{
				members[i].Place = i;
			}
			_carousel.Init(members);
		}

		private void OnVisitMember(string mapId)
		{
			_window.Close();
			GameStateManager.MapVisitPreview(mapId);
		}
	}
}

/*
 * Shows the clan's speedup log in two tabs, history and member ranking, with the same load flow as
 * the donation tab. Rows are shown through a Carousel on a CarouselScroller, and rows are not
 * created one by one here. Init builds two nested factories that create row elements and give them
 * the shared logic (and sprites). Each tab turns the data into a list of pairs, either name with
 * log or member with place, and hands it to a new Carousel together with the matching factory.
 * CleanUp removes the active rows and scrolls the content back to the top before each rebuild.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elravan.Common;
using Elravan.Social;
using Elravan.SharedLogic;
using Evtedor.Clans.Data;
using Evtedor.Gui;
using Evtedor.Models;
using Evtedor.SharedLogic;
using Evtedor.Social;
using Evtedor.Utils;
using lanvetor;
using lanvetor.evtedor.clanData;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using UnityEngine;
using UnityEngine.UI;
using Evtedor.Gui.Carousel;

namespace Evtedor.Gui.Controllers {
	public class ClanDonateWindowSpeedupLogTab : MonoBehaviour {
		[SerializeField] private TopButton _historyButton;
		[SerializeField] private TopButton _topButton;

		[SerializeField] private GameObject _historyElementPrefab;
		[SerializeField] private GameObject _topElementPrefab;
		[SerializeField] private GameObject _elementsContainer;
		[SerializeField] private GameObject _throbber;
		[SerializeField] private CarouselScroller _scroller;

		private ISharedLogic _logic;
		private DataCenter _dataCenter;
		private SpritesMap _spritesMap;
		private PlayerInfoManager _playerInfoManager;
		/// <summary>
		/// Handle to the pending load, kept so that OnDestroy can stop it.
		/// </summary>
		private TaskQueue<PlayerInfoManager.IRatingTask> _taskQueue;

		/// <summary>
		/// Stays null until OnDataLoaded runs. Both tabs return early while it is null.
		/// </summary>
		private List<ClanSpeedupMemberData> _topListData;
		private HistoryCarouselFactory _historyCarouselFactory;
		private TopCarouselFactory _topCarouselFactory;
		/// <summary>
		/// Each tab builds a new carousel every time it is shown, and only the latest one is kept
		/// here.
		/// </summary>
		private Carousel<Pair<string, SpeedupLog>> _historyCarousel;
		private Carousel<Pair<ClanSpeedupMemberData, int>> _topCarousel;


		// Use this for initialization
		public void Init(ISharedLogic sharedLogic, DataCenter dataCenter, GuiManager guiManager, PlayerInfoManager playerInfoManager, SpritesMap spritesMap, Action close) {
			this._logic = sharedLogic;
			this._dataCenter = dataCenter;
			this._playerInfoManager = playerInfoManager;
			this._spritesMap = spritesMap;
			// The factories are created once here and reused by every carousel built later, so the
			// prefab and container fields must be assigned before Init.
			this._historyCarouselFactory = new HistoryCarouselFactory (_historyElementPrefab, _elementsContainer, _logic);
			this._topCarouselFactory = new TopCarouselFactory (_topElementPrefab, _elementsContainer, _logic, _spritesMap);

			_throbber.SetActive(true);
			// The result of ConsumeNeedUpdateSpeedupTop goes in as the first argument, and
			// OnDataLoaded receives the loaded list.
			_taskQueue = _playerInfoManager.GetClanSpeedupTop(_dataCenter.ClanManager.ConsumeNeedUpdateSpeedupTop(), OnDataLoaded);
		}

		private void	OnDestroy () {
			if (_taskQueue != null) {
				_taskQueue.StopImmediately ();
				_taskQueue = null;
			}
		}

		private void	OnDataLoaded (List<ClanSpeedupMemberData> list) {
			_topListData = list;
			_throbber.SetActive(false);
			OnHistoryTab ();
		}

		private ClanSpeedupMemberData	GetMemberData (string userId) {
			foreach (ClanSpeedupMemberData item in _topListData) {
				if (item.UserId == userId) {
					return item;
				}
			}
			return null;
		}

		public void OnHistoryTab() {
			_historyButton.Selected = true;
			_topButton.Selected = false;

			ShowHistory();
		}

		public void OnTopTab() {
			_historyButton.Selected = false;
			_topButton.Selected = true;

			ShowTop();
		}

		private void	CleanUp () {
			_elementsContainer.transform.RemoveAllChildren(go => go.activeSelf);
			// Sets the content's anchored position to zero, so the rebuilt list does not keep the
			// previous tab's scroll offset.
			RectTransform content = _scroller.Content.transform as RectTransform;
			content.anchoredPosition = Vector2.zero;
		}

		private void ShowHistory() {
			CleanUp ();
			if (_logic.Clan.speedupLogs == null || _topListData == null) {
				return;
			}
			List<SpeedupLog> donateLogs = _logic.Clan.speedupLogs.ToList ();
			// Newest speedup first, sorted by time in descending order.
			donateLogs.Sort ((a, b) => (int)(b.time - a.time));

			// Each row pairs the member's display name with the log, so the row element never
			// needs to look up member data.
			List<Pair<string,SpeedupLog>>	data = new List<Pair<string, SpeedupLog>> ();
			foreach (SpeedupLog log in donateLogs) {
				ClanSpeedupMemberData mData = GetMemberData (log.userId);
				// A log with no matching member data is skipped with a warning.
				if (mData == null) {
					Debug.LogWarning ("no data for user" + log.userId);
					continue;
				}
				data.Add (new Pair<string, SpeedupLog> {
					Key = mData.Name,
					Value = log
				});
			}
			_historyCarousel = new Carousel<Pair<string, SpeedupLog>> (_scroller, _historyCarouselFactory);
			_historyCarousel.Init (data);
		}

		private void ShowTop() {
			CleanUp ();
			if (_topListData == null) {
				return;
			}
			// Only current clan members get a place, so filtered entries leave no gap in the
			// numbering.
			int counter = 0;
			List<Pair<ClanSpeedupMemberData,int>>	data = new List<Pair<ClanSpeedupMemberData, int>> ();
			foreach (ClanSpeedupMemberData mData in _topListData) {
				if (!_logic.Clan.members.ContainsKey (mData.UserId)) {
					continue;
				}
				counter++;

				data.Add (new Pair<ClanSpeedupMemberData, int> {
					Key = mData,
					Value = counter
				});
			}
			_topCarousel = new Carousel<Pair<ClanSpeedupMemberData, int>> (_scroller, _topCarouselFactory);
			_topCarousel.Init (data);
		}

		/// <summary>
		/// Creates history rows inside the container and hands each one the shared logic.
		/// SpeedupHistoryElement.Init reads the current time and the defs from it, so this has to
		/// happen before Init.
		/// </summary>
		private class HistoryCarouselFactory : ICarouselFactory<Pair<string, SpeedupLog>> {
			private readonly GameObject _prefab;
			private readonly GameObject _container;
			private readonly ISharedLogic _logic;

			public HistoryCarouselFactory (GameObject prefab, GameObject container, ISharedLogic logic) {
				_prefab = prefab;
				_container = container;
				_logic = logic;
			}

			public ICarouselItem<Pair<string, SpeedupLog>> Create () {
				SpeedupHistoryElement e = _prefab.InstantiateInParent<SpeedupHistoryElement>(_container);
				e.InitEnvironment (_logic);
				return e;
			}
		}
		/// <summary>
		/// Creates ranking rows and gives each one the shared logic and the sprites map, which
		/// SpeedupTopElement.Init uses for the place icons and the background.
		/// </summary>
		private class TopCarouselFactory : ICarouselFactory<Pair<ClanSpeedupMemberData, int>> {
			private readonly GameObject _prefab;
			private readonly GameObject _container;
			private readonly ISharedLogic _logic;
			private readonly SpritesMap _spritesMap;

			public TopCarouselFactory (GameObject prefab, GameObject container, ISharedLogic logic, SpritesMap spritesMap) {
				_prefab = prefab;
				_container = container;
				_logic = logic;
				_spritesMap = spritesMap;
			}

			public ICarouselItem<Pair<ClanSpeedupMemberData, int>> Create () {
				SpeedupTopElement e = _prefab.InstantiateInParent<SpeedupTopElement>(_container);
				e.InitEnvironment (_logic, _spritesMap);
				return e;
			}
		}
	}
}

/*
 * Shows a clan's resource-donation log in two tabs: a history of single donations and a ranking of
 * members. Init turns on the throbber and starts an asynchronous load of member data through the
 * player info manager. OnDataLoaded stores the list, hides the throbber and opens the history tab.
 * Each tab removes the container's active children and builds one element per row from scratch.
 * Both tabs show nothing until the member data has arrived. The pending task queue is stopped in
 * OnDestroy.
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

namespace Evtedor.Gui.Controllers {
	public class ClanDonateWindowLogTab : MonoBehaviour {
		[SerializeField] private TopButton _historyButton;
		[SerializeField] private TopButton _topButton;

		[SerializeField] private GameObject _historyElementPrefab;
		[SerializeField] private GameObject _topElementPrefab;
		[SerializeField] private GameObject _elementsContainer;
		[SerializeField] private GameObject _throbber;

		private ISharedLogic _logic;
		private DataCenter _dataCenter;
		private SpritesMap _spritesMap;
		private PlayerInfoManager _playerInfoManager;
		/// <summary>
		/// Handle to the pending load, kept so that OnDestroy can stop it.
		/// </summary>
		private TaskQueue<PlayerInfoManager.IRatingTask> _taskQueue;

		/// <summary>
		/// Member data from the load. It stays null until OnDataLoaded runs, and both tabs check
		/// for that.
		/// </summary>
		private List<ClanDonateMemberData> _topListData;

		// Use this for initialization
		public void Init(ISharedLogic sharedLogic, DataCenter dataCenter, GuiManager guiManager, PlayerInfoManager playerInfoManager, SpritesMap spritesMap, Action close) {
			this._logic = sharedLogic;
			this._dataCenter = dataCenter;
			this._playerInfoManager = playerInfoManager;
			this._spritesMap = spritesMap;

			_throbber.SetActive(true);
			// The result of ConsumeNeedUpdateDonateTop goes in as the first argument, and
			// OnDataLoaded receives the loaded list.
			_taskQueue = _playerInfoManager.GetClanDonateTop(_dataCenter.ClanManager.ConsumeNeedUpdateDonateTop (), OnDataLoaded);
		}

		private void	OnDestroy () {
			if (_taskQueue != null) {
				_taskQueue.StopImmediately ();
				_taskQueue = null;
			}
		}

		private void	OnDataLoaded (List<ClanDonateMemberData> list) {
			_topListData = list;
			_throbber.SetActive(false);
			OnHistoryTab ();
		}

		/// <summary>
		/// Linear scan by user id that returns null when no entry matches, so each history row
		/// costs one pass over the member list.
		/// </summary>
		private ClanDonateMemberData	GetMemberData (string userId) {
			foreach (ClanDonateMemberData item in _topListData) {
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
			// Only active children are removed, so an inactive child of the container survives
			// every rebuild.
			_elementsContainer.transform.RemoveAllChildren(go => go.activeSelf);
		}

		private void ShowHistory() {
			CleanUp ();
			if (_logic.Clan.donateLogs == null || _topListData == null) {
				return;
			}
			List<DonateLog> donateLogs = _logic.Clan.donateLogs.ToList ();
			// Sorts by time in descending order, so the newest donation comes first.
			donateLogs.Sort ((a, b) => (int)(b.time - a.time));

			foreach (DonateLog log in donateLogs) {
				ClanDonateMemberData data = GetMemberData (log.userId);
				// A log whose user has no member data is skipped with a warning and is never shown
				// without a name.
				if (data == null) {
					Debug.LogWarning ("no data for user" + log.userId);
					continue;
				}
				DonateHistoryElement e = _historyElementPrefab.InstantiateInParent<DonateHistoryElement>(_elementsContainer);
				// The elapsed time is the current time minus the log time, e.g. 5000 - 2000 =
				// 3000, which the row formats as milliseconds.
				e.Init (data.Name, _logic.TimeProvider.GetTime() - (long)log.time, GetResources(log), _spritesMap);
			}
		}

		/// <summary>
		/// Adds any of gold, iron, oil and wood that is missing with the value 0, so {gold: 50}
		/// becomes four entries with three zeros. This writes into the log's own dictionary.
		/// </summary>
		private PlayerResources	GetResources (DonateLog log) {
			Dictionary<string, int> list = log.resources;
			foreach (string res in new string[]{ "gold", "iron", "oil", "wood" }) {
				if (!list.ContainsKey (res)) {
					list [res] = 0;
				}
			}
			return PlayerResources.Create(list);
		}

		private void ShowTop() {
			CleanUp ();
			if (_topListData == null) {
				return;
			}
			// The place counts only rows that are shown, so there are no gaps: if the second entry
			// is not a current member, the third entry gets place 2.
			int counter = 0;

			foreach (ClanDonateMemberData data in _topListData) {
				// Entries for users who are not in the clan's current members are skipped.
				if (!_logic.Clan.members.ContainsKey (data.UserId)) {
					continue;
				}
				counter++;
				DonateTopElement e = _topElementPrefab.InstantiateInParent<DonateTopElement> (_elementsContainer);
				e.Init (data, counter, _logic, _spritesMap);
			}
		}
	}
}

/*
 * Shows achievements grouped into kind tabs, builds an item from a prefab for each achievement of
 * the chosen kind, and links to the platform's achievement service. Init picks the social platform
 * and its button icon, fills each tab's reward-ready count from the shared data center, switches
 * on a tab, and subscribes to count changes until OnDestroy unsubscribes. TabChange rebuilds the
 * item list for the toggled tab's kind. SocialClick logs in first, then opens the platform's own
 * achievements view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elravan.Audio;
using Elravan.Locale;
using Elravan.Social;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Models;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers
{
    public class AchievementsDialog : GuiController
    {
		[SerializeField]
		private AchievementTab[] _tabs;
		[SerializeField]
		private Button _socialButton;
		[SerializeField]
		private Sprite _gameServiceIcon;
		[SerializeField]
		private Sprite _gameCenterIcon;
		[SerializeField]
		private GameObject _itemPrefab;
		[SerializeField]
		private Transform _itemContainer;
		[SerializeField]
		private StretchedTitle _title;
		[SerializeField]
		private ScrollRect _scrollRect;

		private List<AchievementItem> _items = new List<AchievementItem>();

		private SocialPlatform _curPlatform;


		public AchievementsDialog()
		{
		}

		public void Init()
		{
			// Editor runs are treated as Google so the dialog can be tried without a device.
			if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.Android)
			{
				_curPlatform = SocialPlatform.GoogleGames;
			}
			else if (Application.platform == RuntimePlatform.IPhonePlayer)
			{
				_curPlatform = SocialPlatform.GameCenter;
			}
			else
			{
				Debug.LogError("Usupported social platform : " + Application.platform + ". Set iOS or Google!");
			}

			// Any platform other than GoogleGames gets the Game Center icon.
			_socialButton.image.sprite = _curPlatform != SocialPlatform.GoogleGames ? _gameCenterIcon : _gameServiceIcon;
			
			// Starts past the last index so it stays unchanged if no tab has rewards waiting; with
			// counts [0, 2, 1] it becomes 1.
			var minActiveCollectedKindCount = _tabs.Length;
			for (var i = 0; i < _tabs.Length; i++)
			{
				var tab = _tabs[i];
				var readyCount = _dataCenter.Achievements.RewardReadyCountByKind[tab.Kind];
				tab.SetCount(readyCount);
				
				if (readyCount > 0 && i < minActiveCollectedKindCount)
				{
					minActiveCollectedKindCount = i;
				}
			}

			// With no rewards waiting anywhere, the first tab is chosen.
			if (minActiveCollectedKindCount == _tabs.Length)
			{
				minActiveCollectedKindCount = 0;
			}

			_tabs[minActiveCollectedKindCount].GetComponent<Toggle>().isOn = true;

			_dataCenter.Achievements.RewardReadyCountChanged += OnRewardReadyChanged;
		}

		private void OnDestroy()
		{
			_dataCenter.Achievements.RewardReadyCountChanged -= OnRewardReadyChanged;
		}

		private void OnRewardReadyChanged(string kind, int count)
		{
			foreach (var tab in _tabs)
			{
				if (tab.Kind == kind)
				{
					tab.SetCount(count);
					// Only the first tab with a matching kind is updated.
					break;
				}
			}
		}

		public void TabChange(AchievementTab currentTab)
		{
			var toggle = currentTab.GetComponent<Toggle>();
			var isOn = toggle.isOn;

			currentTab.SetSelected(isOn);

			// Deselection only updates the tab's look; the list is rebuilt when a tab turns on.
			if (!isOn)
			{
				return;
			}

			_title.SetText(Locale.TryGet("achievements_dialog_title_" + currentTab.Kind).ToUpperInvariant());

			_scrollRect.verticalNormalizedPosition = 1f;

			foreach (var t in _tabs)
			{
				if (t == currentTab)
				{
					continue;
				}

				t.GetComponent<Toggle>().interactable = true;

				// Other tabs move to the front of the sibling order and the current one to the
				// end, so the selected tab is drawn on top.
				t.transform.SetAsFirstSibling();
			}

			currentTab.transform.SetAsLastSibling();
			// Blocks clicking the active tab again, which would switch it off and leave no tab
			// selected.
			toggle.interactable = false;

			foreach (var item in _items)
			{
				// Destroy is deferred to the end of the frame, so detaching first keeps old items
				// out of the container's layout right away.
				item.transform.SetParent(null);
				UnityEngine.Object.Destroy(item.gameObject);
			}
			_items.Clear();

			var rewardReadyModels = new List<AchievementModel>();
			var notCompleteModels = new List<AchievementModel>();
			var completeModels = new List<AchievementModel>();
			foreach (var model in _dataCenter.Achievements.AchievementsByKind[currentTab.Kind])
			{
				if (model.RewardReady)
				{
					rewardReadyModels.Add(model);
				}
				else if (model.Complete)
				{
					completeModels.Add(model);
				}
				else
				{
					notCompleteModels.Add(model);
				}
			}

			// Rewards waiting come first, newest RewardTime first, then unfinished ones, then
			// finished ones; the last two keep their source order.
			rewardReadyModels.Sort((a, b) => b.RewardTime.CompareTo(a.RewardTime));

			foreach (var model in rewardReadyModels.Concat(notCompleteModels).Concat(completeModels))
			{
				var item = _itemPrefab.InstantiateInParent<AchievementItem>(_itemContainer);
				item.Init(model);
				_items.Add(item);
			}

			AudioSystem.Instance.PlaySound("sound_switch_tab");
		}

		public void SocialClick()
		{
			if (!SocialManager.Instance.IsLoggedIn(_curPlatform))
			{
				SocialManager.Instance.Login(_curPlatform, true);
			}
			else
			{
				SocialManager.Instance.ShowAchievementsUi(_curPlatform);
			}
		}

		public void HelpClick()
		{
			Debug.LogWarning("TODO");
		}
    }
}

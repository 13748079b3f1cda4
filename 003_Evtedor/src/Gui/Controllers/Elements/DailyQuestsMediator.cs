/*
 * Builds and keeps a list of daily quest elements under `_container` that mirrors the
 * `dailyQuests` dictionary held by shared logic. `Init` wires everything once. `InitQuests`
 * rebuilds every element when the whole dictionary is replaced, and `OnDailyQuestsItemChanged`
 * replaces a single element when one entry changes. Each element's events come back here: state
 * changes refresh the task list count, toggles show or hide the shared tooltip, and reward events
 * start chest or hero-part presentations. While there are no quests, `Update` shows a countdown to
 * the next quest time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elravan.Locale;
using Evtedor.Fx.Chest;
using lanvetor.evtedor.gameData;
using Evtedor.SharedLogic;
using Evtedor.Utils;
using Evtedor.Views;
using UnityEngine;
using UnityEngine.UI;
using Component = UnityEngine.Component;
using Enumerable = System.Linq.Enumerable;

namespace Evtedor.Gui.Controllers.Elements
{
	public class DailyQuestsMediator : MonoBehaviour
	{
		[SerializeField] private GameObject _elementPrefab;
		[SerializeField] private GameObject _noQuestsObject;
		[SerializeField] private Text _noQuestsText;
		[SerializeField] private Transform _container;
		[SerializeField] private DailyQuestTooltip _tooltip;

		private ISharedLogic _logic;
		private bool _hasUnseen;
		private readonly Dictionary<string, DailyQuestElement> _elements = new Dictionary<string, DailyQuestElement>();
		private TaskListMediator _taskList;
		private GuiManager _guiManager;
		private DataCenter _dataCenter;
		private string _noQuestsLocalized;

		public void Init(DataCenter dataCenter, ISharedLogic logic, GuiManager guiManager, TaskListMediator taskList)
		{
			// A second `Init` call returns here because `_logic` is already set, so the dictionary
			// and tooltip subscriptions are not doubled.
			if(_logic != null)
				return;

			_taskList = taskList;
			_logic = logic;
			_guiManager = guiManager;
			_dataCenter = dataCenter;
			if(_logic.Data.self.dailyQuests != null)
				InitQuests(_logic.Data.self.dailyQuests);
			// Replacing the whole dictionary later rebuilds the list through the same `InitQuests`
			// path used for the initial data.
			_logic.Data.self.dailyQuestsChanged += InitQuests;
			_tooltip.Init(dataCenter, logic, guiManager);
			_noQuestsLocalized = Locale.TryGet("dailyquests_no_quests");
		}

		public void MarkSeen()
		{
			// The command is sent only while `_hasUnseen` is set, and `CreateElement` sets that
			// flag whenever it builds a quest whose `seen` is false.
			if(_hasUnseen)
			{
				_logic.Commands.MarkDailyQuestsAsSeen();
				_hasUnseen = false;
				_taskList.UpdateCount();
			}
		}

		/// <summary>
		/// Counts elements whose `NeedsAttention` is true; for example, two such elements out of
		/// three give 2.
		/// </summary>
		public int GetCount()
		{
			var count = 0;
			foreach(var elem in _elements.Values)
				if(elem.NeedsAttention)
					count++;
			return count;
		}

		private void Update()
		{
			// The countdown text is formatted only while the no-quests panel is showing and a next
			// quest time is known.
			if(!_noQuestsObject.activeSelf || !_logic.Data.self.nextDailyQuestTime.HasValue)
				return;

			// The difference is in milliseconds, as `MsToFormatedString` expects; a next time of
			// 90000 and a current time of 30000 give 60000.
			var timeLeft = (long)_logic.Data.self.nextDailyQuestTime.Value - _logic.TimeProvider.GetTime();
			_noQuestsText.text = string.Format(_noQuestsLocalized, Converter.MsToFormatedString(timeLeft, false, false));
		}

		private void OnDestroy()
		{
			if(_logic == null)
			{
				Debug.LogError("DailyQuestMediator destroyed before Init is called. WTF?");
				return;
			}
			_logic.Data.self.dailyQuestsChanged -= InitQuests;
			if(_logic.Data.self.dailyQuests != null)
				_logic.Data.self.dailyQuests.ItemChanged -= OnDailyQuestsItemChanged;
		}

		private void InitQuests(elravan.clientapi.DispatchingDictionary<string, DailyQuestState, DailyQuestState> quests)
		{
			_tooltip.Hide();

			// `Destroy` is deferred to the end of the frame, so each element is detached first to
			// drop it out of the container's layout at once.
			foreach(var questId in _elements.Keys)
			{
				var elem = _elements[questId];
				elem.transform.SetParent(null);
				Destroy(elem.gameObject);
			}
			_elements.Clear();

			if(quests == null)
				return;

			var sorted = new List<KeyValuePair<string, DailyQuestState>>();
			foreach(var kvp in quests)
				sorted.Add(kvp);
			// Elements are created in ascending `time` order, so their sibling order in the
			// container follows quest time.
			sorted.Sort((a, b) => a.Value.time.CompareTo(b.Value.time));
			foreach(var pair in sorted)
				CreateElement(pair.Key, pair.Value, false);

			_taskList.UpdateCount();
			quests.ItemChanged += OnDailyQuestsItemChanged;
			// The no-quests panel, and with it the countdown in `Update`, shows only when the
			// dictionary produced no elements.
			_noQuestsObject.SetActive(_elements.Count == 0);
		}

		private void OnDailyQuestsItemChanged(string questId, DailyQuestState questState)
		{
			// A null state means the quest was removed, so only the old element is destroyed.
			DestroyElement(questId);
			if(questState != null)
				CreateElement(questId, questState, true);

			_taskList.UpdateCount();
			_noQuestsObject.SetActive(_elements.Count == 0);
		}

		private void CreateElement(string questId, DailyQuestState questState, bool sort)
		{
			var elem = _elementPrefab.InstantiateInParent<DailyQuestElement>(_container, false);
			elem.Init(_logic, questId, questState);
			if(!questState.seen)
				_hasUnseen = true;

			elem.StateUpdated += OnElementStateUpdated;
			elem.Toggled += OnElementToggled;
			elem.ChestRewardCollected += OnChestRewardCollected;
			elem.HeroPartRewardCollected += OnHeroPartRewardCollected;

			_elements[questId] = elem;

			if(sort)
			{
				// The whole current dictionary is re-sorted to find where the new quest belongs
				// among the others.
				var sorted = Enumerable.ToList(_logic.Data.self.dailyQuests);
				sorted.Sort((a, b) => a.Value.time.CompareTo(b.Value.time));
				for(var i = 0; i < sorted.Count; i++)
					if(sorted[i].Key == questId)
					{
						// The sorted position is offset by two, so a quest at sorted position 0
						// gets sibling index 2 in the container.
						elem.transform.SetSiblingIndex(i + 2);
						break;
					}
			}
		}

		private void OnChestRewardCollected(string chestId)
		{
			// A new manager is created for each collected chest reward.
			var openChestManager = new OpenChestManager(_logic, _guiManager, _dataCenter);
			openChestManager.OpenChest(chestId);
		}

		private void OnHeroPartRewardCollected(AddHeroPartsClientResult result)
		{
			var addChestManager = new Fx.Chest.AddHeroPartsManager(_logic, _guiManager, _dataCenter);
			addChestManager.Init(result, "daily quest");
		}

		private void OnElementStateUpdated(DailyQuestElement elem)
		{
			// When the tooltip shows this quest and the quest leaves `InProgress`, the element's
			// toggle is switched off.
			if(_tooltip.QuestId == elem.QuestId && elem.State != DailyQuestElement.ElementState.InProgress)
				elem.GetComponent<Toggle>().isOn = false;
			_taskList.UpdateCount();
		}

		private void OnElementToggled(DailyQuestElement elem, bool on)
		{
			if(!on)
				_tooltip.Hide();
			else
				_tooltip.Show(elem);
		}

		private void DestroyElement(string questId)
		{
			if(_elements.ContainsKey(questId))
			{
				// The tooltip is hidden whichever quest it shows, before the element is removed.
				_tooltip.Hide();
				var elem = _elements[questId];
				elem.transform.SetParent(null);
				Destroy(elem.gameObject);
				_elements.Remove(questId);
			}
		}
	}
}

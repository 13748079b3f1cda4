/*
 * Tracks the player's daily quests from shared game data. Start subscribes to changes of the
 * next-quest time and of the quest collection, and builds one inner model per existing quest. That
 * map is kept in step as quests are replaced or removed. Each inner model watches its quest's
 * progress count; once the required count is reached, it sends a task-completed statistics event
 * and raises its QuestComplete, which this class re-raises. One tick is kept pending at the next
 * daily-quest time, and when it fires, the shared logic is asked to update daily quests. Dispose
 * undoes every subscription and disposes all inner models.
 */
using System;
using System.Collections.Generic;

using Evtedor.Mellano;
using Evtedor.Mellano.Events;
using lanvetor.evtedor.gameData;
using UnityEngine;

using Elravan.Common;
using Elravan.EventSystems;
using Elravan.SharedLogic;
using Evtedor.SharedLogic;

namespace Evtedor.Models
{
    public class DailyQuestsModel : IDisposable
    {
        public event Action<string> QuestComplete;

        private readonly ISharedLogic _logic;
        private ITickEvent _tickEvent;

        /// <summary>
        /// Keyed by quest id, so each quest has at most one live inner model.
        /// </summary>
        private readonly Dictionary<string, DailyQuestModel> _quests = new Dictionary<string, DailyQuestModel>();

        public DailyQuestsModel(ISharedLogic logic)
        {
            _logic = logic;
        }

        /// <summary>
        /// Call once before Dispose. A second call would subscribe the same handlers again.
        /// </summary>
        public void Start()
        {
            _logic.Data.self.nextDailyQuestTimeChanged += OnNextDailyQuestTimeChanged;
            // Called directly with the current value, so a time that is already set gets its tick
            // without waiting for a change event.
            OnNextDailyQuestTimeChanged(_logic.Data.self.nextDailyQuestTime);

            _logic.Data.self.dailyQuests.ItemChanged += OnDailyQuestChanged;
            foreach (var q in _logic.Data.self.dailyQuests)
            {
                var questModel = new DailyQuestModel(q.Key, q.Value, this);
                questModel.QuestComplete += OnQuestComplete;
                _quests[q.Key] = questModel;
            }
        }

        private void OnQuestComplete(string questId)
        {
            if (QuestComplete != null)
                QuestComplete(questId);
        }

        private void OnDailyQuestChanged(string questId, DailyQuestState questState)
        {
            // The old model is disposed first so its count handler is detached before it is
            // replaced. A null state means the quest was removed.
            if (_quests.ContainsKey(questId))
                _quests[questId].Dispose();

            if (questState == null)
                _quests.Remove(questId);
            else
            {
                var questModel = new DailyQuestModel(questId, questState, this);
                questModel.QuestComplete += OnQuestComplete;
                _quests[questId] = questModel;
            }
        }

        private void OnNextDailyQuestTimeChanged(double? nextTime)
        {
            // Any earlier tick is dropped so that only one tick is ever pending.
            DisposeTickEvent();
            // No tick is scheduled while there is no next quest time.
            if (!nextTime.HasValue)
                return;
            _tickEvent = _logic.GlobalTicks.AddAt(nextTime.Value);
            _tickEvent.Complete += OnTickComplete;
        }

        private void OnTickComplete()
        {
            // The tick is cleared before the update command, so if the update changes the next
            // quest time, the tick scheduled for that time is not then disposed.
            DisposeTickEvent();
            _logic.Commands.UpdateDailyQuests();
        }

        private void DisposeTickEvent()
        {
            if (_tickEvent != null)
            {
                _tickEvent.Dispose();
                _tickEvent = null;
            }
        }

        /// <summary>
        /// Fills a statistics event from the quest's reward, checking resource, then chest, then
        /// hero part. A chest counts as amount 1, and a hero part id is prefixed, e.g. hero "h1"
        /// becomes "heroPart_h1".
        /// </summary>
        public void SetTaskEventData(string questId, ITaskEvent evt)
        {
            var quest = _logic.Data.self.dailyQuests[questId];
            evt.QuestId = questId;
            evt.Difficulty = quest.difficulty;

            if (quest.reward.resource != null)
            {
                evt.RewardId = quest.reward.resource.type;
                evt.RewardAmount = quest.reward.resource.amount;
            }
            else if (quest.reward.chest != null)
            {
                evt.RewardId = quest.reward.chest;
                evt.RewardAmount = 1;
            }
            else if (quest.reward.heroPart != null)
            {
                evt.RewardId = "heroPart_"+quest.reward.heroPart.heroId;
                evt.RewardAmount = quest.reward.heroPart.amount;
            }
            else
            {
                Debug.LogError("Unknown quest reward type for statistics questId=" + questId);
            }
        }

        public void Dispose()
        {
            DisposeTickEvent();

            _logic.Data.self.dailyQuests.ItemChanged -= OnDailyQuestChanged;
            _logic.Data.self.nextDailyQuestTimeChanged -= OnNextDailyQuestTimeChanged;
            QuestComplete = null;

            foreach (var dailyQuestModel in _quests.Values)
                dailyQuestModel.Dispose();
            _quests.Clear();
        }

        private class DailyQuestModel : IDisposable
        {
            public event Action<string> QuestComplete;

            private readonly string _questId;
            private readonly DailyQuestState _questState;
            private readonly DailyQuestsModel _allQuests;

            public DailyQuestModel(string questId, DailyQuestState questState, DailyQuestsModel allQuests)
            {
                _questId = questId;
                _questState = questState;
                _allQuests = allQuests;

                _questState.countChanged += OnCountChanged;
            }

            private void OnCountChanged(int count)
            {
                // This runs on every count change at or above the target. With a requirement of 3,
                // both count 3 and count 4 send the event and raise completion.
                if (count >= _questState.requiredCount)
                {
                    var evt = MellanoStats.CreateEvent<TaskCompletedEvent>(false);
                    _allQuests.SetTaskEventData(_questId, evt);
                    MellanoStats.SendEvent(evt, null);

                    if (QuestComplete != null)
                        QuestComplete(_questId);
                }
            }

            public void Dispose()
            {
                // Detaching stops a replaced or removed model from reacting to the shared quest
                // state object.
                _questState.countChanged -= OnCountChanged;
                QuestComplete = null;
            }
        }
    }
}

/*
 * Builds one AchievementModel per achievement definition, pairs each with its saved state from
 * shared logic, and groups them by kind in descending weight. Changes flow one way: the state
 * collection's ItemChanged reaches OnStateChanged, which updates the matching model. That model's
 * Updated event then recounts ready rewards for its kind only. The event is raised only when the
 * count actually differs.
 */
namespace Evtedor.Models
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Evtedor.SharedLogic;

    using evtedor.lanvetor.stateTypes;

    /// <summary>
    /// The player's achievements by kind (the dialog's tabs), heaviest first, and how many
    /// rewards wait in each kind. RewardReadyCountChanged tells of a kind's count changing.
    /// </summary>
    public class AchievementsModel
    {
        /// <summary>
        /// Routes state changes by achievement id; each id maps to the same model object held in
        /// AchievementsByKind.
        /// </summary>
        private readonly Dictionary<string, AchievementModel> _byId = new Dictionary<string, AchievementModel>();

        public event Action<string, int> RewardReadyCountChanged;

        public AchievementsModel(ISharedLogic logic)
        {
            AchievementsByKind = new Dictionary<string, List<AchievementModel>>();
            RewardReadyCountByKind = new Dictionary<string, int>();

            var states = logic.Data.self.achievements;
            foreach (var pair in logic.Defs.achievements.OrderByDescending(pair => pair.Value.weight))
            {
                // An achievement with no saved state, or a player with no states at all, gets a
                // null state.
                AchievementState state = null;
                if (states != null)
                {
                    states.TryGetValue(pair.Key, out state);
                }
                var model = new AchievementModel(logic, pair.Key, pair.Value, state);
                _byId[pair.Key] = model;

                var kind = pair.Value.kind;
                if (!AchievementsByKind.ContainsKey(kind))
                {
                    AchievementsByKind[kind] = new List<AchievementModel>();
                }
                AchievementsByKind[kind].Add(model);
                // kind is declared inside the loop, so each closure keeps its own kind and
                // recounts only that group.
                model.Updated += () => CountRewardsReady(kind);
            }
            // Initial counts are set directly without raising RewardReadyCountChanged; for
            // example, three ready models in one kind give 3.
            foreach (var kind in AchievementsByKind.Keys)
            {
                RewardReadyCountByKind[kind] = AchievementsByKind[kind].Count(model => model.RewardReady);
            }
            // With a null state collection nothing is subscribed, so models never receive later
            // state changes from here.
            if (states != null)
            {
                states.ItemChanged += OnStateChanged;
            }
        }

        public Dictionary<string, List<AchievementModel>> AchievementsByKind { get; private set; }
        public Dictionary<string, int> RewardReadyCountByKind { get; private set; }

        private void OnStateChanged(string id, AchievementState state)
        {
            AchievementModel model;
            // States for ids with no definition are ignored.
            if (_byId.TryGetValue(id, out model))
            {
                model.SetState(state);
            }
        }

        private void CountRewardsReady(string kind)
        {
            int count = AchievementsByKind[kind].Count(model => model.RewardReady);
            int oldCount;
            // A kind not yet in the dictionary always counts as changed. An equal count returns
            // early, so 2 to 3 raises the event but 3 to 3 does not.
            if (RewardReadyCountByKind.TryGetValue(kind, out oldCount) && oldCount == count)
            {
                return;
            }
            RewardReadyCountByKind[kind] = count;
            if (RewardReadyCountChanged != null)
            {
                RewardReadyCountChanged(kind, count);
            }
        }
    }
}

namespace Evtedor.Models
{
    using System;

    using Evtedor.SharedLogic;

    using evtedor.lanvetor.stateTypes;

    using lanvetor.evtedor.defData;

    /// <summary>
    /// One achievement: its levels, how far the player got (count), the levels done and the
    /// rewards taken. A level done whose reward isn't taken makes the reward ready; the
    /// achievement is complete when the last level's reward is taken.
    /// </summary>
    public class AchievementModel
    {
        private readonly ISharedLogic _logic;
        private AchievementState _state;

        public event Action Updated;

        public AchievementModel(ISharedLogic logic, string id, AchievementDef def, AchievementState state)
        {
            _logic = logic;
            Id = id;
            Def = def;
            Levels = def.logic.simple != null ? def.logic.simple.levels : def.logic.complex;
            SetState(state);
        }

        public string Id { get; private set; }
        public AchievementDef Def { get; private set; }
        public AchievementLevelDef[] Levels { get; private set; }

        public int Count
        {
            get { return _state != null ? _state.count : 0; }
        }

        /// <summary>
        /// The index of the last level whose reward was taken; -1 for none.
        /// </summary>
        public int LastLevel
        {
            get { return _state != null && _state.lastTakenRewardLevel.HasValue ? _state.lastTakenRewardLevel.Value : -1; }
        }

        public bool RewardReady
        {
            get { return _state != null && _state.lastCompleteLevel > LastLevel; }
        }

        /// <summary>
        /// When the last reward came; 0 when none has.
        /// </summary>
        public double RewardTime
        {
            get { return _state != null ? _state.lastRewardTime.GetValueOrDefault() : 0; }
        }

        public bool Complete
        {
            get { return LastLevel >= Levels.Length - 1; }
        }

        public void CollectReward()
        {
            if (RewardReady)
            {
                _logic.Commands.CollectAchievementReward(Id);
            }
        }

        /// <summary>
        /// The state comes anew when the server or a command replaces it.
        /// </summary>
        public void SetState(AchievementState state)
        {
            if (_state != null)
            {
                _state.countChanged -= OnCountChanged;
                _state.lastCompleteLevelChanged -= OnCountChanged;
                _state.lastTakenRewardLevelChanged -= OnRewardTaken;
            }
            _state = state;
            if (_state != null)
            {
                _state.countChanged += OnCountChanged;
                _state.lastCompleteLevelChanged += OnCountChanged;
                _state.lastTakenRewardLevelChanged += OnRewardTaken;
            }
            OnUpdated();
        }

        private void OnCountChanged(int value)
        {
            OnUpdated();
        }

        private void OnRewardTaken(int? level)
        {
            OnUpdated();
        }

        private void OnUpdated()
        {
            if (Updated != null)
            {
                Updated();
            }
        }
    }
}

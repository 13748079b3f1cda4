namespace Evtedor.Models
{
    using System;
    using System.Collections.Generic;

    using Evtedor.SharedLogic;

    /// <summary>
    /// The player's timed buffs (the shield...), read from the shared logic by buff type.
    /// OnBuffChanged tells of a buff bought, extended or removed by a command.
    /// </summary>
    public class BuffModel
    {
        private readonly ISharedLogic _logic;

        /// <summary>
        /// When the active buff of each type ends; 0 for none.
        /// </summary>
        private readonly Dictionary<string, double> _endTimes = new Dictionary<string, double>();

        public event Action<string, string> OnBuffChanged;

        public BuffModel(ISharedLogic logic)
        {
            _logic = logic;
            _logic.CommandExecuted += CheckBuffs;
            CheckBuffs();
        }

        public bool IsBuffOfTypeActive(string buffType)
        {
            return _logic.Queries.IsBuffOfTypeActive(buffType, _logic.TimeProvider.GetTime());
        }

        /// <summary>
        /// Milliseconds left of the active buff of the type; 0 for none.
        /// </summary>
        public double GetTimerTimeLeftOfBuffType(string buffType)
        {
            return Math.Max(0, _logic.Queries.GetFirstActiveBuffOfTypeTimeLeft(buffType, _logic.TimeProvider.GetTime()));
        }

        private void CheckBuffs()
        {
            if (_logic.Defs == null || _logic.Defs.buffs == null)
            {
                return;
            }
            long now = _logic.TimeProvider.GetTime();
            var checkedTypes = new HashSet<string>();
            foreach (var pair in _logic.Defs.buffs)
            {
                // Buffs of one type share a timer: the first buff of the type names the change.
                var buffType = pair.Value.type;
                if (!checkedTypes.Add(buffType))
                {
                    continue;
                }
                double left = GetTimerTimeLeftOfBuffType(buffType);
                double endTime = left > 0 ? now + left : 0;
                double oldEndTime;
                bool known = _endTimes.TryGetValue(buffType, out oldEndTime);
                _endTimes[buffType] = endTime;
                if (known && Math.Abs(oldEndTime - endTime) > 1 && OnBuffChanged != null)
                {
                    OnBuffChanged(pair.Key, buffType);
                }
            }
        }
    }
}

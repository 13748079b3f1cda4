using System.Collections.Generic;
using UnityEngine;

namespace Elravan.Common
{
    /// <summary>
    /// Each frame, while not paused, calls the events whose time the TimeProvider's clock has
    /// reached, earliest first. An event fires once and is then dropped.
    /// </summary>
    public class TickScheduler : MonoBehaviour, ITickScheduler
    {
        private readonly List<TickEvent> _events = new List<TickEvent>();
        private readonly List<TickEvent> _due = new List<TickEvent>();
        private TimeProvider _timeProvider;
        private bool _paused;

        public void Init(TimeProvider timeProvider)
        {
            _timeProvider = timeProvider;
        }

        public ITickEvent AddAt(double time)
        {
            var tickEvent = new TickEvent(this, time);
            // Kept sorted by time; events with the same time keep the order they were added in.
            int index = _events.FindLastIndex(e => e.ExpiresAt <= time) + 1;
            _events.Insert(index, tickEvent);
            return tickEvent;
        }

        public ITickEvent AddIn(double delay)
        {
            return AddAt(_timeProvider.GetTime() + delay);
        }

        public void Pause(bool pause)
        {
            _paused = pause;
        }

        public void Clear()
        {
            _events.Clear();
        }

        internal void Remove(TickEvent tickEvent)
        {
            _events.Remove(tickEvent);
        }

        private void Update()
        {
            if (_paused || _timeProvider == null || _events.Count == 0)
            {
                return;
            }

            long now = _timeProvider.GetTime();
            _due.Clear();
            foreach (TickEvent tickEvent in _events)
            {
                if (tickEvent.ExpiresAt > now)
                {
                    break;
                }
                _due.Add(tickEvent);
            }

            // Events added by a handler fire on a later frame; one disposed by a handler that ran
            // before it does not fire, nor do the rest once a handler has paused the scheduler.
            foreach (TickEvent tickEvent in _due)
            {
                if (!_paused && _events.Remove(tickEvent))
                {
                    tickEvent.Fire();
                }
            }
        }
    }
}

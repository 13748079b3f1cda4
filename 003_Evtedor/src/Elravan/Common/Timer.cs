using System;
using UnityEngine;

namespace Elravan.Common
{
    /// <summary>
    /// Calls back after a delay in seconds of game time (Time.time), once or every period when
    /// repeating, until destroyed. Driven by the UpdateProvider.
    /// </summary>
    public class Timer
    {
        private readonly float _period;
        private readonly Action _callback;
        private readonly bool _repeat;
        private float _fireTime;

        private Timer(float delay, Action callback, bool repeat)
        {
            _period = delay;
            _callback = callback;
            _repeat = repeat;
            _fireTime = Time.time + delay;
        }

        public static Timer Create(float delay, Action callback, bool repeat = false)
        {
            var timer = new Timer(delay, callback, repeat);
            UpdateProvider.Instance.SubscribeUpdate(timer.Update);
            return timer;
        }

        /// <summary>
        /// Stops the timer and clears the caller's reference; a null reference is left as it is.
        /// </summary>
        public static void DestroyTimer(ref Timer timer)
        {
            if (timer != null)
            {
                timer.Stop();
                timer = null;
            }
        }

        private void Stop()
        {
            UpdateProvider.Instance.UnSubscribeUpdate(Update);
        }

        private void Update()
        {
            if (Time.time < _fireTime)
            {
                return;
            }

            if (_repeat)
            {
                _fireTime += _period;
            }
            else
            {
                Stop();
            }
            _callback();
        }
    }
}

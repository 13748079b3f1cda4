using System;
using UnityEngine;

namespace Elravan.Common
{
    /// <summary>
    /// Tells when the application goes to the background and comes back: Paused(true, 0) on
    /// leaving, Paused(false, ms spent away) on return.
    /// </summary>
    public class ApplicationPauseProvider : MonoBehaviour
    {
        private DateTime _pausedAt;

        public event Action<bool, int> Paused;

        private void OnApplicationPause(bool pause)
        {
            int sleepDuration = 0;
            if (pause)
            {
                _pausedAt = DateTime.UtcNow;
            }
            else
            {
                sleepDuration = (int)(DateTime.UtcNow - _pausedAt).TotalMilliseconds;
            }

            if (Paused != null)
            {
                Paused(pause, sleepDuration);
            }
        }
    }
}

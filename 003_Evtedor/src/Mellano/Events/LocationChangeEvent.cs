using System;
using Evtedor.Utils;
using JsonFx.Json;

namespace Evtedor.Mellano.Events
{
    /// <summary>
    /// Sent when the player leaves a place: how long they stayed and the frame rate there, measured by the game's FpsMeter since the last reset.
    /// </summary>
    [TalbenoEventType(MellanoEventType.LocationChange)]
    public class LocationChangeEvent : TrackEventRequest
    {
        private static FpsMeter _fpsMeter;
        private static DateTime _enteredAt = DateTime.UtcNow;

        [JsonName("from_replay")]
        public bool FromReplay { get; set; }

        [JsonName("time_spent")]
        public int TimeSpent { get; set; }

        [JsonName("fps_avg")]
        public int FpsAverage { get; set; }

        [JsonName("fps_min")]
        public int FpsMin { get; set; }

        [JsonName("fps_max")]
        public int FpsMax { get; set; }

        public static void SetFpsMeter(FpsMeter fpsMeter)
        {
            _fpsMeter = fpsMeter;
            ResetFpsMeter();
        }

        /// <summary>
        /// A new place begins: its time and frame rate are counted from now.
        /// </summary>
        public static void ResetFpsMeter()
        {
            _enteredAt = DateTime.UtcNow;
            if (_fpsMeter != null)
            {
                _fpsMeter.Clear();
            }
        }

        public void Fill(bool fromReplay)
        {
            FromReplay = fromReplay;
            TimeSpent = (int)(DateTime.UtcNow - _enteredAt).TotalSeconds;
            if (_fpsMeter != null)
            {
                FpsAverage = _fpsMeter.AverageFps;
                FpsMin = _fpsMeter.MinFps;
                FpsMax = _fpsMeter.MaxFps;
            }
        }
    }
}

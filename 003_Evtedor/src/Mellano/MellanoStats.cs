using System;
using System.Collections.Generic;
using Elravan.Network;
using Elravan.Network.WebRequestBridge;
using Evtedor.Configuration;
using Evtedor.Mellano.Events;
using Evtedor.SharedLogic;
using UnityEngine;

namespace Evtedor.Mellano
{
    /// <summary>
    /// The game's analytics: events are made from the player's state and posted to
    /// Config.MellanoUrl, and handed to DeltaDNA as well; nothing goes out while
    /// Config.MellanoDisabled. Before Init (and after Uninit) no event can be made.
    /// </summary>
    public static class MellanoStats
    {
        private static EventFactory _factory;
        private static readonly List<TrackEventRequest> _unsent = new List<TrackEventRequest>();

        public static DateTime SessionStarTime { get; private set; }

        public static void Init(ISharedLogic logic)
        {
            SessionStarTime = DateTime.UtcNow;
            _factory = new EventFactory(logic, SessionStarTime);
        }

        public static void Uninit()
        {
            _factory = null;
            _unsent.Clear();
        }

        /// <summary>
        /// Null while no player is known. An endless event that fails to go is kept and sent again
        /// with the next event.
        /// </summary>
        public static T CreateEvent<T>(bool endless = true) where T : TrackEventRequest, new()
        {
            if (_factory == null)
            {
                return null;
            }
            var evt = _factory.CreateEvent<T>();
            if (evt != null)
            {
                evt.Endless = endless;
            }
            return evt;
        }

        public static void SendEvent(TrackEventRequest evt, Dictionary<string, string> extraParams = null)
        {
            if (evt == null)
            {
                return;
            }
            DeltaDnaStats.SendMellanoEvent(evt, extraParams);
            if (Config.Instance.MellanoDisabled)
            {
                return;
            }
            var waiting = new List<TrackEventRequest>(_unsent);
            _unsent.Clear();
            waiting.Add(evt);
            foreach (var request in waiting)
            {
                Post(request);
            }
        }

        /// <summary>
        /// Reports the place the player leaves (its frame rate while there) and starts measuring
        /// the next one.
        /// </summary>
        public static void SendLocationChangeEvent(bool fromReplay)
        {
            var evt = CreateEvent<LocationChangeEvent>(false);
            if (evt != null)
            {
                evt.Fill(fromReplay);
                SendEvent(evt);
            }
            LocationChangeEvent.ResetFpsMeter();
        }

        /// <summary>
        /// The state of the session an event reports: the memory in use, in megabytes.
        /// </summary>
        public static void SetSessionData(IBaseSessionDataProvider data)
        {
            data.MemoryUsage = (int)(GC.GetTotalMemory(false) / (1024 * 1024));
        }

        private static void Post(TrackEventRequest evt)
        {
            var loader = new RawLoader("mellano");
            loader.Error += failed =>
            {
                Debug.Log("Mellano: event " + evt.EventId + " not sent: " + failed.ErrorMessage);
                if (evt.Endless && _factory != null)
                {
                    _unsent.Add(evt);
                }
            };
            loader.Load(WebRequestFactory.Instance.CreateWebRequest(Config.Instance.MellanoUrl, evt.Serialize()));
        }
    }
}

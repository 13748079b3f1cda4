/*
 * Forwards tracked game events to the DeltaDNA SDK. InitWithUserId must run first and starts the
 * SDK only once. SetData stores the shared logic, which ConvertEvent passes to each event while it
 * adds its parameters. SendMellanoEvent logs and drops an event while the SDK is not started or is
 * disabled in config.
 */
using Evtedor.Configuration;
using Evtedor.SharedLogic;
using DeltaDNA;
using UnityEngine;
using System.Collections.Generic;
using Elravan.Locale;
using Evtedor.Models;
using evtedor.battle;

namespace Evtedor.Mellano
{
	class DeltaDnaStats
	{
		private static ISharedLogic _logic;
		/// <summary>
		/// Prevents a second StartSDK call. It stays false whenever config disables DeltaDNA, so
		/// every send is then dropped.
		/// </summary>
		private static bool _started = false;

		public static void InitWithUserId(string userId)
		{
			if (Config.Instance.DeltaDnaDisabled)
			{
				return;
			}

			if (!_started)
			{
				Singleton<DDNA>.Instance.ClientVersion = Config.Instance.Version;
				Singleton<DDNA>.Instance.StartSDK(Config.Instance.DeltaDnaKey, Config.Instance.DeltaDnaApiUrl, Config.Instance.DeltaDnaEngageUrl, userId);
				_started = true;
			}
		}

		public static void SetData(ISharedLogic logic, DataCenter dataCenter)
		{
			// Kept statically and read by ConvertEvent. Until this is called, events receive a
			// null logic.
			_logic = logic;
		}

		/// <summary>
		/// Both the event name and its parameters come from the request's own overrides, so a new
		/// tracked event needs no change here.
		/// </summary>
		public static GameEvent ConvertEvent(TrackEventRequest evt, Dictionary<string,string> extraParams)
		{
			var ddnaEvent = new GameEvent(evt.DDnaEventName());
			evt.AddDDnaParams(ddnaEvent, _logic, extraParams);
			return ddnaEvent;
		}

		public static void SendMellanoEvent(TrackEventRequest evt, Dictionary<string, string> extraParams)
		{
			if (!_started || Config.Instance.DeltaDnaDisabled)
			{
				Debug.Log("The event " + evt.DDnaEventName() + " was not sent to DDNA because the sdk not started yet");
				return;
			}
			var ddnaEvent = ConvertEvent(evt, extraParams);
			Singleton<DDNA>.Instance.RecordEvent(ddnaEvent);
		}

	}
}

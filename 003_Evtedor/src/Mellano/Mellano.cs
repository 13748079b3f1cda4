using System;
using System.Collections.Generic;
using Elravan.Auth;
using Elravan.Network;
using Elravan.Network.WebRequestBridge;
using Elravan.Server;
using Elravan.Social;
using Elravan.Utils;
using Evtedor.Configuration;
using Evtedor.Gui;
using Evtedor.Gui.Canvases;
using Evtedor.Mellano.Events;
using Evtedor.SharedLogic;
using Evtedor.Utils;
using UnityEngine;

namespace Evtedor.Mellano {
	/// <summary>
	/// Analytics client: fetches the distinct id once, then sends error events to the configured
	/// URL.
	/// </summary>
	public class Mellano {
		private readonly ISharedLogic _logic;
		private readonly EventFactory _mellanoFactory;
		private readonly GuiManager _guiManager;
		private readonly string _url;

		public Mellano(ISharedLogic logic, GuiManager guiManager) {
			_url = Config.Instance.MellanoUrl;
			
			_logic = logic;
			_guiManager = guiManager;

			_mellanoFactory = new EventFactory(_logic, DateTime.UtcNow);
		}

		public void Init() {
			var request = _mellanoFactory.CreateDistinctRequest();
			// Nothing is sent without a user id or when tracking is disabled in config.
			if (request == null || Config.Instance.MellanoDisabled) {
				return;
			}

			var loader = new RawLoader();
			var data = request.Serialize();
			var webRequest = WebRequestFactory.Instance.CreateWebRequest(_url, data);

			loader.Complete += LoaderOnComplete;
			loader.Load(webRequest);
		}

		private void LoaderOnComplete(RequestLoader requestLoader) {
			// Unsubscribes so this loader cannot call back again.
			requestLoader.Complete -= LoaderOnComplete;

			var tree = JsonFx.Json.JsonReader.Deserialize<Dictionary<string, object>>(requestLoader.RawData);
			// Without distinct_id in the reply, the stored id stays as it was.
			if (tree.ContainsKey("distinct_id")) {
				Debug.Log("Distinct Id : " + tree["distinct_id"]);
				_logic.Commands.SetMellanoId(tree["distinct_id"].ToString());
			}
		}

		public void SendError(string message, string stackTrace) {
			var evt = _mellanoFactory.CreateEvent<SessionErrorEvent>();
			
			// With no event or with tracking disabled, the error goes to SaveEventData and nothing
			// is sent.
			if (evt == null || Config.Instance.MellanoDisabled) {
				SaveEventData();
				return;
			}

			// The code is a string hash of message plus stack trace, so identical errors share a
			// code.
			evt.ErrorCode = (message + stackTrace).GetHashCode().ToString();
			evt.ErrorMessage = message;
			evt.LastWindow = GuiManager.LastOpenedGui;
			evt.StackTrace = stackTrace;
			
			var loader = new RawLoader();
			var data = evt.Serialize();
			var request = WebRequestFactory.Instance.CreateWebRequest(_url, data);
			loader.Load(request);
		}

		private void SaveEventData() {
			
		}
	}
}

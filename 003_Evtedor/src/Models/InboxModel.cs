/*
 * Builds the player's inbox from the server-synced message dictionary and shows it through the
 * GUI. Init subscribes to dictionary changes and starts the CDN downloads of each live message's
 * icon and locale table. GetItems returns only the messages whose time window covers the current
 * time, whose locale table has finished loading, and whose platform and version filters match the
 * client, sorted by start time. Each completed locale download feeds the shared Locale table, may
 * open a forced message, and raises OnMessagesChanged, as do viewing, cleanup and dictionary
 * edits.
 */
using System;
using System.Collections.Generic;
using Elravan.Auth;
using Elravan.Common;
using Elravan.Gui;
using Elravan.Network;
using Elravan.Network.WebRequestBridge;
using Elravan.Evtedor.Resources;
using Elravan.Resources;
using Elravan.Utils;
using Evtedor.Configuration;
using Evtedor.SharedLogic;
using lanvetor;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using UnityEngine;
using UnityEngine.UI;
using Locale = Elravan.Locale.Locale;
using Debug = UnityEngine.Debug;
using Application = UnityEngine.Application;
using Evtedor.Gui.Controllers;
using GuiManager = Evtedor.Gui.GuiManager;

namespace Evtedor.Models
{
	public class InboxModel
	{
		public const string ServiceName = "inbox";

		private ISharedLogic _logic;
		private GuiManager _guiManager;

		/// <summary>
		/// Holds the locale URLs, as written in the messages, whose tables were added to Locale,
		/// which GetItems uses as a visibility gate.
		/// </summary>
		private HashSet<string> _loadedLocales = new HashSet<string>();

		public event Action OnMessagesChanged;

		public InboxModel(ISharedLogic logic, GuiManager guiManager)
		{
			_logic = logic;
			_guiManager = guiManager;
		}

		/// <summary>
		/// Needs _logic.Data to be ready, since it reads the inbox dictionary at once and
		/// PreloadData iterates it.
		/// </summary>
		public void Init()
		{
			_logic.Data.self.inboxMessages.ItemChanged += OnInboxMessagesChanged;

			PreloadData();
		}

		public List<InboxMessage> GetItems()
		{
			List<InboxMessage> messages = new List<InboxMessage>();

			long currentTime = _logic.TimeProvider.GetTime();
			if (_logic.Data.self.inboxMessages != null)
			{
				foreach (InboxMessage message in _logic.Data.self.inboxMessages.Values)
				{
					// A message is visible while time <= now <= time + duration; with time 100 and
					// duration 50 it shows from 100 through 150.
					if (message.time > currentTime || message.time + message.duration < currentTime)
					{
						continue;
					}

					// Locale keys are stored as the messages name them, relative or full.
					if (!_loadedLocales.Contains(message.localeUrl))
					{
						continue;
					}

					if (!IsMessageValidForPlatform(message))
					{
						continue;
					}

					if (!IsMessageValidForVersion(message))
					{
						continue;
					}

					messages.Add(message);
				}
			}

			// Earliest start first, so TryShowForcedMessage opens the oldest qualifying message.
			messages.Sort((a, b) => { return a.time.CompareTo(b.time); });

			return messages;
		}

		private bool IsMessageValidForPlatform(InboxMessage message)
		{
			bool result = true;

			if (!String.IsNullOrEmpty(message.platform))
			{
				// Compares with the name of Unity's RuntimePlatform value; an empty platform
				// matches every platform.
				result = message.platform == Application.platform.ToString();
			}

			return result;
		}

		private bool IsMessageValidForVersion(InboxMessage message)
		{
			bool lowerEdge = true;

			if (!String.IsNullOrEmpty(message.versionStart))
			{
				// CompareVersions(start, current) <= 0 means start <= current. With versionStart
				// "1.2", client 1.3 gives -1 and passes, while client 1.1 gives 1 and is hidden.
				lowerEdge = CompareVersions(message.versionStart, Config.Instance.Version) <= 0;
			}

			bool higherEdge = true;

			if (!String.IsNullOrEmpty(message.versionEnd))
			{
				// The current version must be at most versionEnd for the message to pass.
				higherEdge = CompareVersions(message.versionEnd, Config.Instance.Version) >= 0;
			}

			return lowerEdge && higherEdge;
		}

		public bool HasMessages()
		{
			return GetItems().Count > 0;
		}

		public void PreloadData()
		{
			LoadMessageData();
		}

		/// <summary>
		/// Runs again after each locale download, because a message only shows up in GetItems once
		/// its locale table is loaded.
		/// </summary>
		public void TryShowForcedMessage()
		{
			if (!GameStateManager.GameState.IsLocation)
			{
				return;
			}

			// An open InboxWindow blocks further forced opens, so at most one is opened per call.
			if (_guiManager.TryGet<InboxWindow>() != null)
			{
				return;
			}

			foreach (InboxMessage message in GetItems())
			{
				if (message.showForced == true)
				{
					// Anything but true counts as unviewed, here and in GetNewCount.
					if (message.viewed != true)
					{
						_guiManager.Show<InboxWindow>(DisplayMode.Hide).Init(message.id);
						return;
					}
				}
			}
		}

		public int GetNewCount()
		{
			int count = 0;

			foreach (InboxMessage message in GetItems())
			{
				if (message.viewed != true)
				{
					count++;
				}
			}

			return count;
		}

		/// <summary>
		/// Sends the command only for unviewed items, so repeated clicks don't repeat it or
		/// re-raise the event.
		/// </summary>
		public void MarkInboxMessageAsViewed(InboxMessage item)
		{
			if (item.viewed != true)
			{
				_logic.Commands.MarkInboxMessageAsViewed(item.id);

				UpdateMessages();
			}
		}

		public void UpdateMessages()
		{
			if (OnMessagesChanged != null)
			{
				OnMessagesChanged();
			}
		}

		protected void OnInboxMessagesChanged(string key, InboxMessage messages)
		{
			UpdateMessages();
		}

		/// <summary>
		/// Expired messages are deleted first; the loop then skips any that still end before now,
		/// so nothing is downloaded for them.
		/// </summary>
		private void LoadMessageData()
		{
			TryCleanOldMessages();

			foreach (InboxMessage message in _logic.Data.self.inboxMessages.Values)
			{
				if (message.time + message.duration < _logic.TimeProvider.GetTime())
				{
					continue;
				}

				LoadImage(message.iconUrl);
				LoadLocale(message.localeUrl);
			}
		}

		/// <summary>
		/// Anything without a scheme is taken as CDN-relative: "icons/a.png" becomes CdnUrl +
		/// "/icons/a.png".
		/// </summary>
		private string CreateUrl(string url)
		{
			if (!url.Contains("://"))
			{
				url = Config.Instance.CdnUrl + "/" + url;
			}

			return url;
		}

		/// <summary>
		/// With no image given, the request is made and its result is not applied to anything.
		/// </summary>
		private void LoadImage(string url, Image image = null)
		{
			if (String.IsNullOrEmpty(url))
			{
				return;
			}

			url = CreateUrl(url);

			WebRequestBase request = WebRequestFactory.Instance.CreateWebRequest(url);

			RawLoader loader = new RawLoader("inbox image");
			loader.Complete += (RequestLoader requestLoader) =>
			{
				if (image != null)
				{
					// The 2x2 size is only a placeholder; LoadImage resizes the texture to the
					// decoded picture.
					var texture = new Texture2D(2, 2, TextureFormat.ARGB32, false);
					if (texture.LoadImage(requestLoader.Bytes))
					{
						// A zero pivot puts the sprite's origin at its bottom-left corner.
						image.sprite = Sprite.Create(texture, new Rect(0.0f, 0.0f, texture.width, texture.height), Vector2.zero);
						image.gameObject.SetActive(true);
					}
					else
					{
						Debug.Log("cant load image " + url + " with error: bad data");
					}
				}
			};
			loader.Error += (RequestLoader requestLoader) => Debug.Log("cant load image " + url + " with error " + requestLoader.ErrorCode + " : " + requestLoader.ErrorMessage);
			loader.Load(request);
		}

		public void TryLoadSpriteToImage(string url, Image image)
		{
			LoadImage(url, image);
		}

		private void LoadLocale(string url)
		{
			WebRequestBase request = WebRequestFactory.Instance.CreateWebRequest(CreateUrl(url));

			// The JSON maps a locale shortcut to that locale's key/value strings; only the current
			// locale's table is used.
			JsonLoader<Dictionary<string, Dictionary<string, string>>> loader = new JsonLoader<Dictionary<string, Dictionary<string, string>>>("inbox locale");
			loader.Complete += (RequestLoader requestLoader) =>
			{
				var jsonLoader = (JsonLoader<Dictionary<string, Dictionary<string, string>>>) requestLoader;

				if (jsonLoader.Data.ContainsKey(Locale.Current.Shortcut))
				{
					Dictionary<string, string> locale = jsonLoader.Data[Locale.Current.Shortcut];

					Locale.AddStrings(locale);

					// Marks the URL as given, without the CDN prefix, so it matches
					// message.localeUrl in GetItems.
					_loadedLocales.Add(url);

					TryShowForcedMessage();

					UpdateMessages();
				}
				else
				{
					// The URL is not marked loaded here, so messages using this table stay hidden.
					Debug.LogError("cant find locale " + Locale.Current.Shortcut + " in " + url);
				}
			};
			loader.Error += (RequestLoader requestLoader) => Debug.Log("cant load locale " + url + " with error " + requestLoader.ErrorCode + " : " + requestLoader.ErrorMessage);
			loader.Load(request);
		}

		public void TryCleanOldMessages()
		{
			// Iterates a copy so the loop is unaffected if DeleteInboxMessage changes the live
			// dictionary.
			Dictionary<string, InboxMessage> messages = new Dictionary<string, InboxMessage>(_logic.Data.self.inboxMessages);

			bool cleaned = false;

			foreach (InboxMessage message in messages.Values)
			{
				if (message.time + message.duration < _logic.TimeProvider.GetTime())
				{
					cleaned = true;

					if (!String.IsNullOrEmpty(message.iconUrl))
					{
						WebRequestFactory.Instance.ClearCachedItem(message.iconUrl);
					}
					WebRequestFactory.Instance.ClearCachedItem(message.localeUrl);

					_logic.Commands.DeleteInboxMessage(message.id);
				}
			}

			if (cleaned)
			{
				UpdateMessages();
			}
		}

		/// <summary>
		/// Returns 1, -1 or 0 by comparing dot-separated parts as integers. Missing parts count as
		/// 0, so "1.2" equals "1.2.0", and "1.10" beats "1.9" because 10 &gt; 9.
		/// </summary>
		public static int CompareVersions(string version1, string version2)
		{
			string[] v1 = version1.Split('.');
			string[] v2 = version2.Split('.');

			int maxComponentsCount = v1.Length;

			if (maxComponentsCount < v2.Length)
			{
				maxComponentsCount = v2.Length;
			}

			for (int i = 0; i < maxComponentsCount; i++)
			{
				int v1Comp = 0;
				int v2Comp = 0;

				if (i < v1.Length)
				{
					// A part that doesn't parse leaves 0, so "1.a" compares equal to "1.0".
					int.TryParse(v1[i], out v1Comp);
				}

				if (i < v2.Length)
				{
					int.TryParse(v2[i], out v2Comp);
				}
				
				if (v1Comp > v2Comp)
				{
					return 1;
				}
				if (v1Comp < v2Comp)
				{
					return -1;
				}
			}

			return 0;
		}
	};
}

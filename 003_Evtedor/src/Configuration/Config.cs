/*
 * Holds the client settings, deserialized with JsonFx from the text asset "config" under
 * Resources. The first read of Instance loads and parses the asset and caches the result, and
 * later reads return the same object. Each property maps to the JSON key named in its JsonName
 * attribute, and the private setters keep the values fixed after parsing.
 */
using System.Collections.Generic;
using JsonFx.Json;
using UnityEngine;

namespace Evtedor.Configuration
{
	/// <summary>
	/// The client's settings, read once from the text asset "config" (Resources/config.json)
	/// that ships with the game: addresses of the game, chat and analytics servers, timeouts in
	/// seconds, log limits.
	/// </summary>
	public class Config
	{
		private static Config _instance;

		/// <summary>
		/// A missing asset or bad JSON throws on first access; nothing is cached in that case, so
		/// the next access tries again.
		/// </summary>
		public static Config Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = JsonReader.Deserialize<Config>(Resources.Load<TextAsset>("config").text);
				}
				return _instance;
			}
		}

		[JsonName("version")]
		public string Version { get; private set; }

		[JsonName("manifestVersion")]
		public int ManifestVersion { get; private set; }

		[JsonName("applicationId")]
		public string ApplicationId { get; private set; }

		[JsonName("serverUrl")]
		public string ServerUrl { get; private set; }

		[JsonName("cdnUrl")]
		public string CdnUrl { get; private set; }

		[JsonName("chatHosts")]
		public List<string> ChatHosts { get; private set; }

		[JsonName("chatPort")]
		public int ChatPort { get; private set; }

		/// <summary>
		/// The timeouts and log limits are read as whole numbers.
		/// </summary>
		[JsonName("pingTimeout")]
		public int PingTimeout { get; private set; }

		[JsonName("onlineTimeout")]
		public int OnlineTimeout { get; private set; }

		[JsonName("logMaxFileSize")]
		public int LogMaxFileSize { get; private set; }

		[JsonName("logMaxFiles")]
		public int LogMaxFiles { get; private set; }

		[JsonName("mellanoUrl")]
		public string MellanoUrl { get; private set; }

		[JsonName("mellanoDisabled")]
		public bool MellanoDisabled { get; private set; }

		[JsonName("deltaDnaDisabled")]
		public bool DeltaDnaDisabled { get; private set; }

		[JsonName("deltaDnaKey")]
		public string DeltaDnaKey { get; private set; }

		[JsonName("deltaDnaApiUrl")]
		public string DeltaDnaApiUrl { get; private set; }

		[JsonName("deltaDnaEngageUrl")]
		public string DeltaDnaEngageUrl { get; private set; }
	}
}

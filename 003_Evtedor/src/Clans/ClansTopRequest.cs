/*
 * Fetches the top clan ranking, optionally for one region. With a region, the only field sent is
 * region; without one, field generation is left to the base request. Entries parses the response's
 * JSON array into ClanDataBase objects on first read and caches the list.
 */
using System.Collections.Generic;
using Elravan.Network;
using Elravan.Server;
using lanvetor.evtedor.clanData;

namespace Evtedor.Clans
{
	class ClansTopRequest : HttpRequest
	{
		private List<ClanDataBase> _entries;
		private readonly string _region;

		public ClansTopRequest(string region = null) : base(UrlType.ClanTop, "Clans Top Request")
		{
			_region = region;
		}

		public List<ClanDataBase> Entries
		{
			get
			{
				if (_entries == null)
				{
					haxe.root.Array array = (haxe.root.Array)haxe.Json.parse(_request.RawData);
					_entries = new List<ClanDataBase>(array.length);
					for (int i = 0; i < array.length; ++i)
						_entries.Add(new ClanDataBase(array[i]));
				}

				return _entries;
			}
		}

		protected override List<IHttpField> GenerateRequestFields()
		{
			if (!string.IsNullOrEmpty(_region))
			{
				var requestFields = new List<IHttpField>
				{
					new HttpVariable("region", _region),
				};
				return requestFields;
			}

			return base.GenerateRequestFields();
		}
	}
}

/*
 * Searches clans with optional filters. GenerateRequestFields packs only the filters that were
 * given into one compact JSON object sent as the field filters, and sends no fields at all when
 * none were given. Entries parses the response, a JSON array of clans, into ClanDataBase objects
 * on first read and caches the list.
 */
using System.Collections.Generic;
using System.Text;
using JsonFx.Json;
using Elravan.Network;
using Elravan.Server;
using lanvetor.evtedor.clanData;

namespace Evtedor.Clans
{
	class ClanListRequest : HttpRequest
	{
		private List<ClanDataBase> _entries;
		private readonly string _name;
		private readonly bool? _open;
		private readonly int? _level;
		private readonly int? _rating;
		private readonly string _region;

		public ClanListRequest(string name= null, bool? open = null, int? level = null, int? rating = null, string region = null)
            : base(UrlType.ClanList, "Clan List Request")
		{
			_name = name;
			_open = open;
			_level = level;
			_rating = rating;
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
			var data = new Dictionary<string, object>();

			// Empty strings count as unset for name and region, while open is sent whenever it has
			// a value, false included.
			if(!string.IsNullOrEmpty(_name))
				data.Add("name", _name);

			if (_open != null)
				data.Add("open", _open.Value);

			if (_level != null)
				data.Add("level", _level);

			if (_rating != null)
				data.Add("rating", _rating);

			if (!string.IsNullOrEmpty(_region))
				data.Add("region", _region);

			if (data.Count == 0)
				return null;

			// Name "abc" with level 3 is written as one object such as {"name":"abc","level":3}.
			var output = new StringBuilder();
			var settings = new JsonWriterSettings { PrettyPrint = false };
			var writer = new JsonWriter(output, settings);
			writer.Write(data);

			var requestFields = new List<IHttpField>
			{
				new HttpVariable("filters", output.ToString()),
			};
			return requestFields;
		}
	}
}

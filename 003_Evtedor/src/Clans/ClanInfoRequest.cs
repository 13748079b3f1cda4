/*
 * Requests one clan's data, sending its id as the single field clanId. Info parses the raw JSON
 * response into a ClanDataBase on first read and returns the cached object afterwards.
 */
using System.Collections.Generic;
using Elravan.Network;
using Elravan.Server;
using lanvetor.evtedor.clanData;

namespace Evtedor.Clans
{
	public class ClanInfoRequest : HttpRequest
	{
		private readonly string _clanId;
		private ClanDataBase _clanInfo;

		public ClanInfoRequest(string clanId) : base(UrlType.ClanInfo, "Clan Info Request")
		{
			_clanId = clanId;
		}

		public ClanDataBase Info
		{
			get
			{
				if (_clanInfo == null)
					_clanInfo = new ClanDataBase(haxe.Json.parse(_request.RawData));

				return _clanInfo;
			}
		}

		protected override List<IHttpField> GenerateRequestFields()
		{
			var requestFields = new List<IHttpField>
			{
				new HttpVariable("clanId", _clanId),
			};
			return requestFields;
		}
	}
}

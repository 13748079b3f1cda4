/*
 * Shared base for clan tracking events, holding the clan fields they all report. FillClanData
 * copies those fields from a clan record, and subclasses can override it to add more.
 */
using Elravan.Locale;
using Evtedor.SharedLogic;
using lanvetor.evtedor.clanData;
using JsonFx.Json;

namespace Evtedor.Mellano.Events
{
	public class BaseClanEvent : TrackEventRequest
	{
		[JsonName("alliance_name")]
		public string Name { get; set; }

		[JsonName("access")]
		public string Access { get; set; }

		[JsonName("req_level")]
		public int MinLevel { get; set; }

		[JsonName("req_rating")]
		public int MinRating { get; set; }

		[JsonName("members_amt")]
		public int MemberCount { get; set; }

		public virtual void FillClanData(ClanDataBase clan)
		{
			Name = clan.name;
			// The boolean open flag is reported as the text "open" or "invite".
			Access = clan.open ? "open" : "invite";
			MemberCount = clan.members.Count;
			// The reported level is one above the stored value, so a stored minLevel of 0 is sent
			// as 1.
			MinLevel = clan.minLevel + 1;
			MinRating = clan.minRating;
		}
	}
}

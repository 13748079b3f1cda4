/*
 * Player data carrying the member's weekly donated experience. Sorting is ascending by that
 * amount, ties are ordered by name in reverse ordinal order, and comparison with any other player
 * data type returns 0.
 */
using System;
using Evtedor.Server;
using Evtedor.Social;

namespace Evtedor.Clans.Data
{
	public class ClanDonateMemberData : PlayerGameData
	{
		public ClanDonateMemberData(string userId, PlayerInfoResult res) : base(userId, res)
		{
		}

		public int WeekDonateExp { get; set; }

		public override int CompareTo(PlayerGameData o)
		{
			var other = o as ClanDonateMemberData;
			if (other == null)
				return 0;

			int res = WeekDonateExp.CompareTo(other.WeekDonateExp);
			if(res != 0)
				return res;

			return -String.Compare(Name, other.Name, StringComparison.Ordinal);
		}
	}
}

/*
 * Player data carrying the member's weekly speedup amount as a long. Sorting is ascending by that
 * amount, with ties ordered by name in reverse ordinal order; comparison with any other player
 * data type returns 0, so such items count as equal.
 */
using System;
using Evtedor.Server;
using Evtedor.Social;

namespace Evtedor.Clans.Data
{
    public class ClanSpeedupMemberData : PlayerGameData
    {
        public ClanSpeedupMemberData(string userId, PlayerInfoResult res) : base(userId, res)
        {
        }

        public long WeekSpeedupAmount { get; set; }

        public override int CompareTo(PlayerGameData o)
        {
            var other = o as ClanSpeedupMemberData;
            if (other == null)
                return 0;

            int res = WeekSpeedupAmount.CompareTo(other.WeekSpeedupAmount);
            if (res != 0)
                return res;

            return -String.Compare(Name, other.Name, StringComparison.Ordinal);
        }
    }

}

/*
 * Pairs a member's player data with their clan role. Ordering compares role first, where higher
 * ranks sort later, then rating ascending: an officer rated 900 sorts after a soldier rated 1500.
 * Place is left for callers to set.
 */
using System;
using Evtedor.Clan;
using Evtedor.Social;

namespace Evtedor.Clans.Data
{
	public class ClanMemberData : IComparable<ClanMemberData>
	{
		public ClanMemberData(PlayerGameData playerData, ClanMemberRole role)
		{
			PlayerData = playerData;
			Role = role;
		}

		public PlayerGameData PlayerData { get; private set; }
		public int Place { get; set; }
		public ClanMemberRole Role { get; private set; }

		public int CompareTo(ClanMemberData other)
		{
			var compareResult = Role.CompareTo(other.Role);
			if (compareResult != 0)
				return compareResult;

			return PlayerData.Rating.CompareTo(other.PlayerData.Rating);
		}

		public override string ToString()
		{
			return string.Format("\t{0}\n\t{1}\n\tExp:{2}\n\tRating: {3}\n\tRole: {4}",
				PlayerData.Name, PlayerData.PictureUrl, PlayerData.Experience, PlayerData.Rating, Role);
		}
	}
}

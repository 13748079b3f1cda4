/*
 * Copies one member's war statistics at construction, so later changes to the ClanWarMember are
 * not reflected. AttacksAvailable is the attacksLeft entry for the given stage.
 */
using Evtedor.Social;
using lanvetor.evtedor.clanData;

namespace Evtedor.Clans.Data
{
	public class WarMemberData
	{
		public WarMemberData(PlayerGameData playerData, ClanWarMember warMember, string stage)
		{
			PlayerData = playerData;
			Damage = warMember.warDamage;
			AttacksAvailable = warMember.attacksLeft[stage];
			// Missing defence counts become 0.
			SuccessDefenses = warMember.successfullDefenceCount ?? 0;
			// FailedDefenses takes its value from winsCount.
			FailedDefenses = warMember.winsCount ?? 0;
		}

		public PlayerGameData PlayerData { get; private set; }
		public int Place { get; set; }
		public int Damage { get; private set; }
		public int AttacksAvailable { get; private set; }
		public int SuccessDefenses { get; private set; }
		public int FailedDefenses { get; private set; }

		public override string ToString()
		{
			return string.Format("\t{0}\n\t{1}\n\tExp:{2}\n\tDamage: {3}\n\tAttacksAvailable: {4}\n\tSuccessDefenses: {5}\n\tFailedDefenses: {6}",
				PlayerData.Name, PlayerData.PictureUrl, PlayerData.Experience, Damage, AttacksAvailable, SuccessDefenses, FailedDefenses);
		}
	}
}

/*
 * Int-backed enumeration of eleven chest add reasons, numbered 0 through 10.
 */
namespace evtedor {
public enum ChestAddReason : int {
	BattleEnd = 0,
	Invite = 1,
	Offer = 2,
	Buy = 3,
	FreeChest = 4,
	Tutorial = 5,
	Quest = 6,
	VideoOffer = 7,
	Tournament = 8,
	ClanDonateLevelReward = 9,
	InboxReward = 10,
}
}

/*
 * Int-backed enumeration of three chest open reasons, numbered 0 to 2.
 */
namespace evtedor {
public enum ChestOpenReason : int {
	Regular = 0,
	Tutorial = 1,
	ClanDonateLevelReward = 2,
}
}

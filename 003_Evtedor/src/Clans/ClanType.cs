/*
 * Clan openness, with Opened as 0 and Closed as 1.
 */
namespace Evtedor.Clans
{
	public enum ClanType
	{
		Opened,
		Closed
	}
}

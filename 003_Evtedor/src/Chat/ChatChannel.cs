namespace Evtedor.Chat
{
	/// <summary>
	/// The chat's channels, named in the packets as written here: the player's country (region)
	/// and the player's clan.
	/// </summary>
	public enum ChatChannel
	{
		country,
		clan
	}
}

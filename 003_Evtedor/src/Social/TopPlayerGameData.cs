namespace Evtedor.Social
{
    /// <summary>
    /// A player in a rating list, with the player's place in it (1 for the first).
    /// </summary>
    public class TopPlayerGameData
    {
        public TopPlayerGameData(PlayerGameData playerData, int place)
        {
            PlayerData = playerData;
            Place = place;
        }

        public PlayerGameData PlayerData { get; private set; }
        public int Place { get; private set; }
    }
}

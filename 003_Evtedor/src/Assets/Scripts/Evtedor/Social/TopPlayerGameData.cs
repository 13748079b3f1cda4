using Evtedor.Social;

namespace Assets.Scripts.Evtedor.Social
{
    /// <summary>
    /// A player's row in a top list: their data and their place, counted from 1.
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

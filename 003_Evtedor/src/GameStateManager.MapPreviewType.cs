namespace Evtedor
{
    public static partial class GameStateManager
    {
        /// <summary>
        /// What a map preview shows: an open cell of the map, a battle report's map, or a map
        /// reached from a rating.
        /// </summary>
        public enum MapPreviewType
        {
            Map,
            BattleReport,
            Rating
        }
    }
}

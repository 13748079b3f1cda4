namespace Elravan.Common
{
    /// <summary>
    /// Unit factors for the game's times, which are kept in milliseconds.
    /// </summary>
    public static class Constant
    {
        public const long Thousand = 1000;

        public const long HourMilliseconds = 60 * 60 * Thousand;
    }
}

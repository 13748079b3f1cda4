namespace Elravan.Locale
{
    /// <summary>
    /// The locale lookup called on the key itself: "rarity".TryGet() is Locale.TryGet("rarity").
    /// </summary>
    public static class LocaleExtensions
    {
        public static string TryGet(this string key, params object[] args)
        {
            return Locale.TryGet(key, args);
        }
    }
}

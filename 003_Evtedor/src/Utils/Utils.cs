using System.Text;

namespace Evtedor.Utils
{
    public static class Utils
    {
        /// <summary>
        /// Drops the UTF-16 surrogate characters (emoji and other symbols outside the basic
        /// plane), which the game's fonts can't show: "a😀b" gives "ab".
        /// </summary>
        public static string StripSurrogateSymbols(string text)
        {
            var result = new StringBuilder(text.Length);
            foreach (char c in text)
            {
                if (!char.IsSurrogate(c))
                {
                    result.Append(c);
                }
            }
            return result.ToString();
        }
    }
}

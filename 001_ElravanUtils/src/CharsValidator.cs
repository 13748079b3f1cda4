using System.Text;

namespace Elravan.Utils
{
    /// <summary>
    /// Cleans text typed by the player, such as a player name.
    /// </summary>
    public static class CharsValidator
    {
        /// <summary>
        /// Keeps letters, digits and spaces; drops everything else (punctuation, symbols, emoji,
        /// control characters). Null gives an empty string.
        /// </summary>
        public static string RemoveNonCharacters(string text)
        {
            var sb = new StringBuilder();
            foreach (var c in text ?? string.Empty)
            {
                if (char.IsLetterOrDigit(c) || c == ' ')
                {
                    sb.Append(c);
                }
            }

            return sb.ToString();
        }
    }
}

using System.Collections.Generic;
using System.Text;

namespace Evtedor.Locales
{
    /// <summary>
    /// Prepares right-to-left text for a renderer that draws characters left to right and knows
    /// no Arabic joining: each Arabic letter takes its joined form (isolated, final, initial or
    /// medial, from the Presentation Forms-B block), lam and alef become one ligature, and the
    /// characters are put in visual order, with runs of left-to-right letters and digits kept as
    /// they read.
    /// </summary>
    public class ArabicSupportFixer
    {
        // The letters U+0621 to U+063A and U+0641 to U+064A in order, each with its number of
        // forms in Presentation Forms-B, which lists them one after another from U+FE80: 1 for
        // hamza, 2 for the letters that join only to the letter before, 4 for the others.
        private const string _formCounts = "12222424244444222244444444" + "4444444224";
        private static Dictionary<char, KeyValuePair<char, int>> _forms;

        private const char _lam = '\u0644';
        private const char _tatweel = '\u0640';

        public string Fix(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }
            return ToVisualOrder(Shape(text));
        }

        private static Dictionary<char, KeyValuePair<char, int>> Forms
        {
            get
            {
                if (_forms == null)
                {
                    _forms = new Dictionary<char, KeyValuePair<char, int>>();
                    char form = '\uFE80';
                    for (int i = 0; i < _formCounts.Length; i++)
                    {
                        char letter = (char)(i < 26 ? 0x0621 + i : 0x0641 + i - 26);
                        int count = _formCounts[i] - '0';
                        _forms[letter] = new KeyValuePair<char, int>(form, count);
                        form += (char)count;
                    }
                }
                return _forms;
            }
        }

        private static string Shape(string text)
        {
            var result = new StringBuilder(text.Length);
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                KeyValuePair<char, int> forms;
                if (!Forms.TryGetValue(c, out forms))
                {
                    result.Append(c);
                    continue;
                }

                bool joinsBefore = i > 0 && JoinsNext(text[i - 1]);
                char next = i + 1 < text.Length ? text[i + 1] : '\0';
                int ligature = c == _lam ? LamAlefLigature(next) : 0;
                if (ligature != 0)
                {
                    // The ligature has an isolated and a final form, like the alef it ends in.
                    result.Append((char)(ligature + (joinsBefore ? 1 : 0)));
                    i++;
                    continue;
                }

                bool joinsAfter = next == _tatweel || Forms.ContainsKey(next);
                int offset = 0;
                if (forms.Value == 2)
                {
                    offset = joinsBefore ? 1 : 0;
                }
                else if (forms.Value == 4)
                {
                    offset = joinsBefore ? (joinsAfter ? 3 : 1) : (joinsAfter ? 2 : 0);
                }
                result.Append((char)(forms.Key + offset));
            }
            return result.ToString();
        }

        /// <summary>Whether the letter joins to the one after it.</summary>
        private static bool JoinsNext(char c)
        {
            KeyValuePair<char, int> forms;
            return c == _tatweel || (Forms.TryGetValue(c, out forms) && forms.Value == 4);
        }

        /// <summary>The isolated lam-alef ligature for the alef after a lam, or 0.</summary>
        private static int LamAlefLigature(char alef)
        {
            switch (alef)
            {
                case '\u0622': return 0xFEF5;
                case '\u0623': return 0xFEF7;
                case '\u0625': return 0xFEF9;
                case '\u0627': return 0xFEFB;
                default: return 0;
            }
        }

        /// <summary>
        /// Reverses the text, then turns back each left-to-right run: its letters and digits and
        /// what lies between them short of a right-to-left character.
        /// </summary>
        private static string ToVisualOrder(string text)
        {
            var chars = text.ToCharArray();
            System.Array.Reverse(chars);
            for (int i = 0; i < chars.Length; i++)
            {
                if (!IsLeftToRight(chars[i]))
                {
                    continue;
                }
                int end = i;
                for (int k = i; k < chars.Length && !IsRightToLeft(chars[k]); k++)
                {
                    if (IsLeftToRight(chars[k]))
                    {
                        end = k;
                    }
                }
                System.Array.Reverse(chars, i, end - i + 1);
                i = end;
            }
            return new string(chars);
        }

        private static bool IsLeftToRight(char c)
        {
            return char.IsLetterOrDigit(c) && !IsRightToLeft(c);
        }

        private static bool IsRightToLeft(char c)
        {
            return (c >= '\u0590' && c <= '\u08FF') || (c >= '\uFB1D' && c <= '\uFEFC');
        }
    }
}

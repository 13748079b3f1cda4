using System;
using System.Globalization;

namespace Evtedor.Utils
{
    /// <summary>
    /// Numbers as the game shows them: digits in groups of three ("1 234 567"), large amounts in
    /// thousands ("12 K"), and fractions with at most two decimals.
    /// </summary>
    public static class Formatter
    {
        public static string SplitNumber(this long value, string separator = " ")
        {
            string digits = Math.Abs(value).ToString(CultureInfo.InvariantCulture);
            for (int i = digits.Length - 3; i > 0; i -= 3)
            {
                digits = digits.Insert(i, separator);
            }
            return value < 0 ? "-" + digits : digits;
        }

        public static string SplitNumber(this int value, string separator = " ")
        {
            return SplitNumber((long)value, separator);
        }

        /// <summary>Rounded to the nearest whole number first.</summary>
        public static string SplitNumber(this float value, string separator = " ")
        {
            return SplitNumber((long)Math.Round(value), separator);
        }

        /// <summary>From 10 000 on, whole thousands with a "K": 12 345 gives "12 K" (separator " ").</summary>
        public static string ClipThousands(long value, string separator)
        {
            if (Math.Abs(value) < 10000)
            {
                return SplitNumber(value, separator);
            }
            return SplitNumber(value / 1000, separator) + separator + "K";
        }

        /// <summary>At most two decimals, no trailing zeros: 1.5f gives "1.5", 2f gives "2".</summary>
        public static string FloatToString(this float value)
        {
            return Math.Round(value, 2).ToString("0.##", CultureInfo.InvariantCulture);
        }

        /// <summary>Whole numbers from 10 on, one decimal below: 12.4 gives "12", 2.46 gives "2.5".</summary>
        public static string SmartRound(this float value)
        {
            if (Math.Abs(value) >= 10f)
            {
                return Math.Round(value).ToString(CultureInfo.InvariantCulture);
            }
            return Math.Round(value, 1).ToString("0.#", CultureInfo.InvariantCulture);
        }
    }
}

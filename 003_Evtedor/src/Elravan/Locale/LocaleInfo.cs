/*
 * Immutable description of one offered language, built from six strings that never change after
 * construction.
 */
using System.Globalization;

namespace Elravan.Locale
{
    /// <summary>
    /// One language the game offers, as the language list describes it.
    /// </summary>
    public class LocaleInfo
    {
        public LocaleInfo(string name, string shortcut, string culture, string fbLocale, string native, string inputRanges)
        {
            Name = name;
            Shortcut = shortcut;
            Culture = culture;
            FbLocale = fbLocale;
            Native = native;
            InputRanges = inputRanges;
        }

        public string Name { get; private set; }
        public string Shortcut { get; private set; }
        public string Culture { get; private set; }
        public string FbLocale { get; private set; }
        public string Native { get; private set; }
        public string InputRanges { get; private set; }

        /// <summary>
        /// Looked up from Culture on every read; a null Culture makes GetCultureInfo throw, and so
        /// does a name it does not recognize.
        /// </summary>
        public bool RTL
        {
            get { return CultureInfo.GetCultureInfo(Culture).TextInfo.IsRightToLeft; }
        }
    }
}

using System;
using System.Collections.Generic;
using Elravan.Utils;
using UnityEngine;

namespace Elravan.Locale
{
    /// <summary>
    /// The game's strings in the current language. Init reads the language list
    /// (Resources "Locale/languages") and the chosen language's string table ("Locale/" plus its
    /// shortcut). Strings take their arguments in string.Format style ({0}, {1}...).
    /// </summary>
    public static class Locale
    {
        private const string LanguagesPath = "Locale/languages";
        private const string StringsFolder = "Locale/";

        private static Dictionary<string, string> _strings = new Dictionary<string, string>();

        public static LocaleInfo Current { get; private set; }

        public static bool IsInited { get; private set; }

        /// <summary>
        /// Loads the language with the given shortcut, or the first of the list when it has none
        /// of that shortcut (or the shortcut is null).
        /// </summary>
        public static void Init(string shortcut)
        {
            List<LocaleInfo> languages = JsonLanguageInfoParser.Parse(LoadText(LanguagesPath));
            Current = languages.Find(info => info.Shortcut == shortcut) ?? languages[0];
            _strings = JsonLocaleParser.ParseStrings(LoadText(StringsFolder + Current.Shortcut), new JsonSerializer());
            IsInited = true;
        }

        public static void Uninit()
        {
            _strings = new Dictionary<string, string>();
            Current = null;
            IsInited = false;
        }

        /// <summary>
        /// Adds strings that come later (for example with inbox messages); a key already there
        /// takes the new text.
        /// </summary>
        public static void AddStrings(Dictionary<string, string> strings)
        {
            foreach (KeyValuePair<string, string> pair in strings)
            {
                _strings[pair.Key] = pair.Value;
            }
        }

        public static bool ContainsKey(string key)
        {
            return key != null && _strings.ContainsKey(key);
        }

        /// <summary>
        /// The text of the key formatted with the arguments; without arguments the text comes as
        /// it is. A missing key comes back as the key itself, so the screen shows what is missing.
        /// </summary>
        public static string TryGet(string key, params object[] args)
        {
            string text;
            if (key == null || !_strings.TryGetValue(key, out text))
            {
                return key;
            }
            if (args == null || args.Length == 0)
            {
                return text;
            }
            try
            {
                return string.Format(text, args);
            }
            catch (FormatException)
            {
                Debug.LogError("Locale string '" + key + "' does not take " + args.Length + " arguments");
                return text;
            }
        }

        /// <summary>
        /// The form of the key for a count: key + suffix + "_" + the plural category of the
        /// current language ("one", "few", "many" or "other"), falling back to key + suffix and
        /// then to the key.
        /// </summary>
        public static string GetPluralForm(string key, string suffix, int count)
        {
            string form = key + suffix + "_" + GetPluralCategory(count);
            if (ContainsKey(form))
            {
                return TryGet(form);
            }
            return ContainsKey(key + suffix) ? TryGet(key + suffix) : TryGet(key);
        }

        private static string GetPluralCategory(int count)
        {
            string language = Current != null ? Current.Shortcut : null;
            if (language == "ru" || language == "uk" || language == "be")
            {
                int mod10 = count % 10;
                int mod100 = count % 100;
                if (mod10 == 1 && mod100 != 11)
                {
                    return "one";
                }
                if (mod10 >= 2 && mod10 <= 4 && (mod100 < 12 || mod100 > 14))
                {
                    return "few";
                }
                return "many";
            }
            return count == 1 ? "one" : "other";
        }

        private static string LoadText(string path)
        {
            var asset = UnityEngine.Resources.Load<TextAsset>(path);
            if (asset == null)
            {
                throw new InvalidOperationException("Locale text asset not found: " + path);
            }
            return asset.text;
        }
    }
}

/*
 * Strips block comments from locale JSON text, then deserializes it through the given serializer
 * into a flat key-to-string map.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

namespace Elravan.Utils
{
    public static class JsonLocaleParser
    {
        public static Dictionary<string, string> ParseStrings(string text, ISerializer serializer)
        {
            Dictionary<string, string> strings;
            try
            {
                strings = serializer.Deserialize<Dictionary<string, string>>(RemoveJSONComments(text));
            }
            catch (System.Exception)
            {
                // Any failure inside the try is logged, then surfaced as a generic exception.
                Debug.LogError("Error parsing locale strings");
                throw new System.Exception("Locale parsing exception");
            }

            return strings;
        }

        private static string RemoveJSONComments(string _string)
        {
            var commentRegex = new Regex("/\\*.*?\\*/", RegexOptions.Singleline);
            return commentRegex.Replace(_string, string.Empty);
        }
    }
}

/*
 * Reads a JSON array of string-to-string objects and turns each object into a LocaleInfo, keeping
 * the array's order.
 */
using System.Collections.Generic;
using Elravan.Locale;

namespace Elravan.Utils
{
    public static class JsonLanguageInfoParser
    {
        public static List<LocaleInfo> Parse(string json)
        {
            var serializer = new JsonSerializer();
            var rawInfos = serializer.Deserialize<Dictionary<string, string>[]>(json);

            var infos = new List<LocaleInfo>();
            foreach (var rawInfo in rawInfos)
            {
                // Only fbLocale may be absent, giving null; any other missing key throws
                // KeyNotFoundException from the indexer.
                var fbLocale = rawInfo.ContainsKey("fbLocale") ? rawInfo["fbLocale"] : null;
                infos.Add(new LocaleInfo(rawInfo["name"], rawInfo["shortcut"], rawInfo["culture"],
                    fbLocale, rawInfo["native"], rawInfo["inputRanges"]));
            }

            return infos;
        }
    }
}

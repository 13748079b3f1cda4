/*
 * Tests small standalone helpers: the PlayerPrefs-backed command batch, a batch item's JSON, the
 * locale and language-info parsers, the MD5 helper and the Arabic shaping fixer. The class belongs
 * to the PlayerPrefs collection, so xUnit does not run it in parallel with the other classes in
 * that collection; this matters because the batch test wipes all PlayerPrefs.
 */
using System;
using System.Collections.Generic;
using Elravan.SharedLogic;
using Elravan.Utils;
using UnityEngine;
using Xunit;

namespace Evtedor.Tests
{
    [Collection("PlayerPrefs")]
    public class SmallPartsTests
    {
        [Fact]
        public void BatchStorageKeepsCommandsAcrossInstancesAndClearsOnlyWhatWasConsumed()
        {
            // Starting from DeleteAll keeps keys from earlier tests out of the counts.
            PlayerPrefs.DeleteAll();
            var storage = new BatchStorage();
            storage.Store(new BatchItem(1, 100, "buy", "{\"slot\":2}", 7, "d1"));
            storage.Store(new BatchItem(2, 101, "upgrade", "{}", 8, "d2"));

            // A second instance sees both items, so Store writes through to PlayerPrefs rather
            // than holding items only in memory.
            var reread = new BatchStorage();
            Assert.Equal(2, reread.Count);
            var consumed = reread.Consume();
            Assert.Equal(new[] { "buy", "upgrade" }, consumed.ConvertAll(i => i.CommandName));
            Assert.Equal(101, consumed[1].CommandTime);

            // Item 3 is stored after Consume, so ClearConsumed drops only items 1 and 2, and a new
            // instance reads back item 3 alone.
            reread.Store(new BatchItem(3, 102, "later", "{}", 9, "d3"));
            reread.ClearConsumed();
            var left = new BatchStorage().Consume();
            // DeleteAll runs before the asserts so that PlayerPrefs is left empty even when an
            // assert fails.
            PlayerPrefs.DeleteAll();
            Assert.Single(left);
            Assert.Equal(3, left[0].CommandId);
        }

        [Fact]
        public void BatchItemToJsonPutsParamsInRawAndDescriptionOnRequest()
        {
            var item = new BatchItem(4, 1234567890123, "buy", "{\"slot\":2}", -5, "a\"b");
            // The params string is embedded raw rather than quoted, and the 13-digit time is
            // written in full.
            Assert.Equal("{\"id\":4,\"time\":1234567890123,\"name\":\"buy\",\"params\":{\"slot\":2},\"hash\":-5}", item.ToJson(false));
            // The description is appended only by ToJson(true), with its quote escaped.
            Assert.EndsWith(",\"hash\":-5,\"changesDescription\":\"a\\\"b\"}", item.ToJson(true));
        }

        [Fact]
        public void JsonLocaleParserStripsCommentsAndHidesParseErrors()
        {
            // The block comment is stripped before the JSON is parsed.
            var strings = JsonLocaleParser.ParseStrings("{/* header */\"ok\":\"Fine\"}", new JsonSerializer());
            Assert.Equal("Fine", strings["ok"]);
            // Malformed input comes out as a plain Exception with a fixed message, not the
            // serializer's own error.
            var error = Assert.Throws<Exception>(() => JsonLocaleParser.ParseStrings("{\"ok\":", new JsonSerializer()));
            Assert.Equal("Locale parsing exception", error.Message);
        }

        [Fact]
        public void JsonLanguageInfoParserReadsOptionalFbLocale()
        {
            var infos = JsonLanguageInfoParser.Parse(
                "[{\"name\":\"English\",\"shortcut\":\"en\",\"culture\":\"en-US\",\"fbLocale\":\"en_US\",\"native\":\"English\",\"inputRanges\":\"\"}," +
                "{\"name\":\"Arabic\",\"shortcut\":\"ar\",\"culture\":\"ar-SA\",\"native\":\"Arabic\",\"inputRanges\":\"0600-06FF\"}]");
            // A present fbLocale is read as given, and RTL is false for the English entry.
            Assert.Equal("en_US", infos[0].FbLocale);
            Assert.False(infos[0].RTL);
            // A missing fbLocale reads as null, unlike the other fields: an entry lacking them
            // raises KeyNotFoundException.
            Assert.Null(infos[1].FbLocale);
            Assert.True(infos[1].RTL);
            Assert.Throws<KeyNotFoundException>(() => JsonLanguageInfoParser.Parse("[{\"name\":\"x\"}]"));
        }

        [Fact]
        public void Md5GivesLowercaseHexDigest()
        {
            // The digest comes out as 32 lowercase hex characters.
            Assert.Equal("5d41402abc4b2a76b9719d911017c592", Md5.GetHash("hello"));
        }

        [Fact]
        public void ArabicSupportFixerJoinsLettersAndLamAlefAndPutsThemInVisualOrder()
        {
            var fixer = new Evtedor.Locales.ArabicSupportFixer();
            // beh beh: initial then final, drawn right to left; lam alef: one ligature.
            Assert.Equal("\uFE90\uFE91", fixer.Fix("\u0628\u0628"));
            Assert.Equal("\uFEFB", fixer.Fix("\u0644\u0627"));
            // A lone beh takes its isolated form, and the mixed line is reordered so the Latin and
            // digit run keeps its left-to-right reading, with the Arabic letter after it.
            Assert.Equal("EN 12 \uFE8F", fixer.Fix("\u0628 EN 12"));
        }
    }
}

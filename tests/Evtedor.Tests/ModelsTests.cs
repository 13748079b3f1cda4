/*
 * Checks four pieces of model code against fixed inputs: an analytics event's JSON request and its
 * DeltaDNA parameters, the CDN provider's mapping of manifest entries to versioned addresses, the
 * obstacle map's search for a free square, and the Unix timestamps an event factory stamps on
 * events. The last test changes the process time zone and restores it afterwards.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Elravan.Server;
using Evtedor.Mellano;
using Evtedor.Mellano.Events;
using Evtedor.Models;
using Evtedor.SharedLogic;
using Evtedor.Social;
using JsonFx.Json;
using UnityEngine;
using Xunit;

namespace Evtedor.Tests
{
    /// <summary>
    /// The analytics requests and the CDN addresses the social stories use.
    /// </summary>
    public class ModelsTests
    {
        [Fact]
        public void AnEventGoesOutUnderItsRequestNameAndGivesDeltaDnaOnlyItsOwnFields()
        {
            var evt = new BuildingAbortEvent { BuildingName = "goldStorage", BuildTime = 60, AppUserId = "u1", UserLevel = 3 };

            // Serialize returns UTF-8 bytes, and decoding them as a map of maps shows that the
            // whole request sits under a single key with snake_case field names.
            var sent = JsonReader.Deserialize<Dictionary<string, Dictionary<string, object>>>(Encoding.UTF8.GetString(evt.Serialize()));
            Assert.Equal(new[] { "track_event" }, sent.Keys);
            Assert.Equal("goldStorage", sent["track_event"]["building_name"]);
            Assert.Equal("u1", sent["track_event"]["app_user_id"]);

            var ddna = new DeltaDNA.GameEvent(evt.DDnaEventName());
            evt.AddDDnaParams(ddna, null, null);
            // The DeltaDNA form uses camelCase names and leaves out the user id and level.
            // remainingBuildTime is never set here, so it appears as 0.
            Assert.Equal("buildingAbort {buildingName: goldStorage, buildTime: 60, remainingBuildTime: 0}", ddna.ToString());
        }

        [Fact]
        public void AFileTheCdnManifestListsHasItsVersionedAddressAndAnotherHasNone()
        {
            var provider = new RawCdnAssetsUriProvider("http://127.0.0.1:8090/cdn/", new Dictionary<string, string>
            {
                { "facebook/level_up.jpeg", "files/facebook/level_up.3.jpeg" }
            });

            // The address is the base URL followed by the manifest's versioned path, not the
            // requested name.
            Assert.Equal("http://127.0.0.1:8090/cdn/files/facebook/level_up.3.jpeg", provider.GetAssetUri("facebook/level_up.jpeg"));
            // A name missing from the manifest gives null rather than an unversioned address.
            Assert.Null(provider.GetAssetUri("facebook/default.jpeg"));
        }

        [Fact]
        public void TheNearestFreeRectIsTheClosestCornerWhoseSquareIsClearAndNoneWhenNothingFits()
        {
            var contour = System.Array.ConvertAll(
                new[] { "{\"x\":0,\"y\":0}", "{\"x\":0,\"y\":10}", "{\"x\":10,\"y\":10}", "{\"x\":10,\"y\":0}" },
                json => new evtedor.lanvetor.commonTypes.Vector(haxe.Json.parse(json)));
            var obstacles = new ObstaclesController(contour);
            obstacles.AddItemToWorldMap(new Vector2(5, 5), 2, false);

            Vector2 rect;
            Assert.True(obstacles.GetNearestFreeRect(5, 5, 2, out rect));
            // With a size-2 item at (5, 5) inside the 10-by-10 contour, the nearest clear position
            // for a size-2 square is (3, 5).
            Assert.Equal(new Vector2(3, 5), rect);
            // A size-11 square is larger than the whole contour, so the search fails.
            Assert.False(obstacles.GetNearestFreeRect(5, 5, 11, out rect));
        }

        [Fact]
        public void AnEventsTimesAreUnixSecondsOnADeviceAheadOfUtc()
        {
            // The new player's state the game server stand-in serves, as InitSharedLogicTask loads it.
            var logic = new NativeSharedLogic(new ProcessingQueue("session"));
            logic.SetDefs(SharedLogicTests.ReadData("defs.json"), new string[0]);
            logic.Init(SharedLogicTests.ReadData("state.json"), "[]");

            var tz = Environment.GetEnvironmentVariable("TZ");
            try
            {
                // A device five hours ahead of UTC.
                Environment.SetEnvironmentVariable("TZ", "Etc/GMT-5");
                // Clearing the cache makes TimeZoneInfo.Local read the new TZ; without it the
                // earlier zone would still be used.
                TimeZoneInfo.ClearCachedData();
                var sessionStart = DateTime.UtcNow;
                // As MellanoStats.Init builds its factory: the session starts at UtcNow.
                var evt = new EventFactory(logic, sessionStart).CreateEvent<BuildingAbortEvent>();

                // A DateTimeOffset built from a UTC DateTime has zero offset, so the expected
                // seconds do not shift with the device zone.
                Assert.Equal(new DateTimeOffset(sessionStart).ToUnixTimeSeconds(), evt.LoggedAt);
                Assert.InRange(evt.ClientTimestamp, evt.LoggedAt, DateTimeOffset.UtcNow.ToUnixTimeSeconds());
            }
            finally
            {
                // Restoring TZ, possibly to null, and clearing the cache again keeps the changed
                // zone out of later tests.
                Environment.SetEnvironmentVariable("TZ", tz);
                TimeZoneInfo.ClearCachedData();
            }
        }
    }
}

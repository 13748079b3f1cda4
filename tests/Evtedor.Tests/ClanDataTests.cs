/*
 * Checks that ClanData, parsed from JSON that includes a war, routes Dispatch paths both to its
 * base fields (resources) and to its own war object, and returns false for an unknown path.
 */
using System.Collections.Generic;
using lanvetor.evtedor.clanData;
using Xunit;

namespace Evtedor.Tests
{
    /// <summary>
    /// The own clan's state as the client builds it: its changes through Dispatch.
    /// </summary>
    public class ClanDataTests
    {
        private const string War = "\"war\":{\"enemyClanId\":\"c2\",\"stage\":\"scout\",\"stageEndTime\":5000,\"uniqueId\":\"w1\"," +
            "\"members\":{\"u1\":{\"userId\":\"u1\",\"warDamage\":40,\"attacksLeft\":{\"scout\":0,\"firstPeriod\":3}}}}}";

        [Fact]
        public void OwnClanDispatchReachesBaseAndOwnFields()
        {
            var clan = new ClanData(haxe.Json.parse("{\"id\":\"c1\",\"version\":1,\"resources\":{\"iso\":5}," +
                War));
            string stage = null;
            clan.war.stageChanged += s => stage = s;

            // A Stack built from an array pops its last item first, so this path reads war, then
            // stage.
            Assert.True(clan.Dispatch(new Stack<string>(new[] { "stage", "war" }), "firstPeriod"));
            Assert.True(clan.Dispatch(new Stack<string>(new[] { "iso", "resources" }), 7));

            Assert.Equal("firstPeriod", stage);
            Assert.Equal(7, clan.resources["iso"]);
            Assert.False(clan.Dispatch(new Stack<string>(new[] { "nothing" }), 1));
        }
    }
}

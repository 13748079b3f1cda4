using System.Collections.Generic;
using lanvetor.evtedor.clanData;
using Xunit;

namespace Evtedor.Tests
{
    /// <summary>
    /// The clan state classes as the client builds them: a clan from the server's clan-info JSON
    /// (as Clans/ClanInfoRequest parses it) and the own clan's changes through Dispatch.
    /// </summary>
    public class ClanDataTests
    {
        private const string ClanInfo = "{\"id\":\"c1\",\"name\":\"Reef\",\"exp\":120,\"rating\":900,\"warsWon\":2,\"warsTotal\":3," +
            "\"members\":{\"u1\":{\"userId\":\"u1\",\"role\":\"leader\"}}," +
            "\"war\":{\"enemyClanId\":\"c2\",\"stage\":\"scout\",\"stageEndTime\":5000,\"uniqueId\":\"w1\"," +
            "\"members\":{\"u1\":{\"userId\":\"u1\",\"warDamage\":40,\"attacksLeft\":{\"scout\":0,\"firstPeriod\":3}}}}}";

        [Fact]
        public void ClanInfoJsonBuildsTheClanWithItsMembersAndWar()
        {
            var clan = new ClanDataBase(haxe.Json.parse(ClanInfo));

            Assert.Equal("Reef", clan.name);
            Assert.Equal(120, clan.exp);
            Assert.Equal("leader", clan.members["u1"].role);
            Assert.Equal("c2", clan.war.enemyClanId);
            Assert.Equal(3, clan.war.members["u1"].attacksLeft["firstPeriod"]);
            Assert.Null(clan.war.members["u1"].winsCount);
        }

        [Fact]
        public void OwnClanDispatchReachesBaseAndOwnFields()
        {
            var clan = new ClanData(haxe.Json.parse("{\"id\":\"c1\",\"version\":1,\"resources\":{\"iso\":5}," +
                ClanInfo.Substring(ClanInfo.IndexOf("\"war\""))));
            string stage = null;
            clan.war.stageChanged += s => stage = s;

            Assert.True(clan.Dispatch(new Stack<string>(new[] { "stage", "war" }), "firstPeriod"));
            Assert.True(clan.Dispatch(new Stack<string>(new[] { "iso", "resources" }), 7));

            Assert.Equal("firstPeriod", stage);
            Assert.Equal(7, clan.resources["iso"]);
            Assert.False(clan.Dispatch(new Stack<string>(new[] { "nothing" }), 1));
        }

        [Fact]
        public void ClanDefReadsTheWarSettingsOnlyWhenPresent()
        {
            const string logo = "\"fronts\":[\"f\"],\"backs\":[\"b\"],\"frontColors\":[\"#FFF\"],\"backColors\":[\"#000\"]";
            var withWar = new lanvetor.evtedor.defData.ClanDef(haxe.Json.parse("{" + logo + ",\"war\":{\"minMembersCount\":5,\"attackDisabledTime\":60," +
                "\"winPoints\":[3,2],\"warPointsMultiplier\":[{\"multiplier\":1.5}],\"stages\":{\"scout\":{\"attacks\":0,\"duration\":3600}}}}"));
            var plain = new lanvetor.evtedor.defData.ClanDef(haxe.Json.parse("{" + logo + "}"));

            Assert.Equal(3600, withWar.war.stages["scout"].duration);
            Assert.Equal(1.5, withWar.war.warPointsMultiplier[0].multiplier);
            Assert.Null(plain.war);
            Assert.Null(plain.carrierLocations);
        }
    }
}

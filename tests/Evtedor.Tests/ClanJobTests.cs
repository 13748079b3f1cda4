using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.Json.Nodes;
using Evtedor.Gui.Canvases;
using Evtedor.Gui.Controllers;
using Evtedor.Gui.Controllers.Clans;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.SharedLogic;
using LocalServer;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

namespace Evtedor.Tests
{
    /// <summary>
    /// The clan jobs from the started game, by taps: the player's open clan, made from the clans
    /// button, and the roles of its members.
    /// </summary>
    [Collection("Engine")]
    public class ClanJobTests
    {
        private static ISharedLogic Logic
        {
            get { return (ISharedLogic)typeof(GameStateManager).GetField("_sharedLogic", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null); }
        }

        private static void Tap(Component screen, string path)
        {
            EngineHost.Click(screen.transform.Find(path).gameObject);
        }

        // The player makes an open clan from the clans button of the base screen.
        private static void MakeOpenClan(string name)
        {
            Tap(Object.FindObjectOfType<ScreenLocal>(), "_clanButton");
            var dialog = Object.FindObjectOfType<ClanDialog>();
            Tap(dialog, "_tabs/_create");
            dialog.transform.Find("_create/_name").GetComponent<InputField>().text = name;
            Tap(dialog, "_create/_open");
            Tap(dialog, "_create/_save");
            Assert.NotNull(StartTests.RunUntil(() => Logic.Clan));
        }

        // Another player of the server, who runs a clan command of its own.
        private static JsonNode Run(GameServer server, JsonNode auth, string command, string args)
        {
            return server.World.Handle("/command", new Dictionary<string, string>
            {
                ["sessionId"] = (string)auth["sessionId"],
                ["name"] = command,
                ["params"] = args,
            });
        }

        // Another player of the server joins the player's clan; the clan's changes come with the
        // player's next answer from the server, here that of saving the clan's settings unchanged.
        private static string JoinOther(GameServer server, out JsonNode other)
        {
            other = server.World.Handle("/auth", new Dictionary<string, string>());
            Run(server, other, "joinClan", "[\"" + Logic.Clan.id + "\",\"\"]");
            Tap(Object.FindObjectOfType<ScreenLocal>(), "_clanButton");
            var info = Object.FindObjectOfType<ClanInfoDialog>();
            Tap(info, "_tabs/_settings");
            Tap(info, "_settings/_edit(Clone)/_save");
            var otherId = (string)other["userId"];
            Assert.NotNull(StartTests.RunUntil(() => Logic.Clan.members.ContainsKey(otherId) ? Logic.Clan : null));
            return otherId;
        }

        // The member's row in the members tab of the clan info, once the members' info has come.
        private static ClanMemberElement MemberRow(string userId)
        {
            Tap(Object.FindObjectOfType<ClanInfoDialog>(), "_tabs/_members");
            var members = Object.FindObjectOfType<ClanInfoDialog>().transform.Find("_members");
            return StartTests.RunUntil(() => members.GetComponentsInChildren<ClanMemberElement>().FirstOrDefault(e => e.Data != null && e.Data.PlayerData.UserId == userId));
        }

        // A tap on the row's role list, which opens over the screen, then on the role.
        private static void ChooseRole(ClanMemberElement row, string role)
        {
            EngineHost.Click(row.GetComponentInChildren<DropdownList>().gameObject);
            EngineHost.Step();
            EngineHost.Click(TopCanvas.Instance.GetComponentsInChildren<DropdownListItem>().First(i => i.Text == role).gameObject);
        }

        [Fact]
        public void TheLeaderMakesAMemberAnOfficerFromTheMembersList()
        {
            EngineHost.Reset();
            using (var server = GameServer.Start())
            {
                StartTests.BootToMainScreen();
                MakeOpenClan("Wolves");
                JsonNode other;
                var otherId = JoinOther(server, out other);
                // A new member is a soldier.
                Assert.Equal("soldier", Logic.Clan.members[otherId].role);

                ChooseRole(MemberRow(otherId), "officer");

                Assert.NotNull(StartTests.RunUntil(() => Logic.Clan.members[otherId].role == "officer" ? Logic.Clan : null));
                Assert.Equal("officer", (string)server.World.Clans.Get(Logic.Clan.id)["members"][otherId]["role"]);
                Assert.Null(Object.FindObjectOfType<SimpleDialog>());
            }
        }

        [Fact]
        public void ARoleChangeForAMemberWhoHasLeftIsRefusedAndTheListCatchesUp()
        {
            EngineHost.Reset();
            using (var server = GameServer.Start())
            {
                StartTests.BootToMainScreen();
                MakeOpenClan("Wolves");
                JsonNode other;
                var otherId = JoinOther(server, out other);
                var row = MemberRow(otherId);
                // The member leaves while the list still shows it.
                Run(server, other, "leaveClan", "[]");

                ChooseRole(row, "officer");

                Assert.NotNull(StartTests.RunUntil(() => Object.FindObjectOfType<SimpleDialog>()));
                Assert.False(Logic.Clan.members.ContainsKey(otherId));
                Assert.Null(server.World.Clans.Get(Logic.Clan.id)["members"][otherId]);
            }
        }
    }
}

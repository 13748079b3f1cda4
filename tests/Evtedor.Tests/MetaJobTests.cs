using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.Json.Nodes;
using Assets.Evtedor.Gui.Controllers;
using Evtedor.Gui.Controllers;
using Evtedor.Gui.Controllers.Clans;
using Evtedor.Gui.Controllers.Elements;
using Elravan.Audio;
using Elravan.Social;
using Evtedor.SharedLogic;
using LocalServer;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

namespace Evtedor.Tests
{
    /// <summary>
    /// The meta jobs from the started game: the ratings and the tournament, sign-in and invites,
    /// the options, the name.
    /// </summary>
    [Collection("Engine")]
    public class MetaJobTests
    {
        private static ISharedLogic Logic
        {
            get { return (ISharedLogic)typeof(GameStateManager).GetField("_sharedLogic", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null); }
        }

        // The server holds the player with what the job needs added to its served "self", past the
        // new player's tutorial; the game starts as that player.
        private static GameServer Start(string self, out Player player)
        {
            EngineHost.Reset();
            var server = GameServer.Start();
            player = server.World.FindPlayer((string)server.World.Handle("/auth", new Dictionary<string, string>())["userId"]);
            player.State["self"].AsObject().Remove("tutorialStage");
            foreach (var field in JsonNode.Parse(self).AsObject())
                player.State["self"][field.Key] = field.Value.DeepClone();
            PlayerPrefs.SetString("userId", player.UserId);
            StartTests.BootToMainScreen();
            return server;
        }

        // A player of the tournament's level (its first level past the start).
        private const string Level1 = "{\"player\":{\"name\":\"Me\",\"exp\":1000000,\"rating\":50,\"region\":\"RU\",\"resources\":{\"gold\":1500,\"real\":20}}}";

        private static GameObject Find(Component root, string path)
        {
            return root.transform.Find(path).gameObject;
        }

        // The names of the rating list's rows, top down.
        private static string[] Rows(TopDialog dialog)
        {
            return dialog.GetComponentsInChildren<TopPlayerFrame>().Select(row => row.Data.PlayerData.Name).ToArray();
        }

        [Fact]
        public void TheRatingsShownAtTheStartListThePlayersOfTheServerBestFirstAndOfTheRegion()
        {
            Player player;
            using (var server = Start(Level1, out player))
            {
                // Another player, of another region, with a better rating.
                var other = server.World.FindPlayer((string)server.World.Handle("/auth", new Dictionary<string, string>())["userId"]);
                other.Profile["name"] = "Best";
                other.Profile["rating"] = 90;
                other.Profile["region"] = "DE";
                server.World.Handle("/batch", new Dictionary<string, string>
                {
                    ["sessionId"] = other.SessionId,
                    ["batch"] = "[{\"id\":1,\"time\":1,\"name\":\"createClan\",\"params\":[\"Wolves\",\"\",true,0,0,0,false]}]",
                });

                // A player of the tournament's level sees the ratings at the start.
                var dialog = StartTests.RunUntil(() => Object.FindObjectOfType<TopDialog>());
                Assert.NotNull(dialog);

                // The world top: the server's players, best rating first.
                EngineHost.Click(Find(dialog, "Tabs/Top"));
                Assert.NotNull(StartTests.RunUntil(() => Rows(dialog).Contains("Best") ? dialog : null));
                Assert.Equal(new[] { "Best", "Me" }, Rows(dialog));

                // The regional top: the players of the player's region.
                EngineHost.Click(Find(dialog, "Regional"));
                Assert.NotNull(StartTests.RunUntil(() => Rows(dialog).Contains("Me") && !Rows(dialog).Contains("Best") ? dialog : null));
                Assert.Equal(new[] { "Me" }, Rows(dialog));

                // The clans' top: the clans of the server.
                EngineHost.Click(Find(dialog, "Tabs/Clans"));
                Assert.NotNull(StartTests.RunUntil(() => dialog.GetComponentInChildren<TopClanElement>()));
                Assert.Equal("Wolves", dialog.GetComponentInChildren<TopClanElement>().Data.ClanData.name);
            }
        }

        [Fact]
        public void SigningInFromTheFriendsTopIsRefusedByFacebookAndTheGameServiceAndTheTopStaysDisconnected()
        {
            Player player;
            using (Start(Level1, out player))
            {
                var dialog = StartTests.RunUntil(() => Object.FindObjectOfType<TopDialog>());
                EngineHost.Click(Find(dialog, "Tabs/Friends"));
                EngineHost.Click(Find(dialog, "FacebookSmall"));
                EngineHost.Click(Find(dialog, "SocialSmall"));

                Assert.False(SocialManager.Instance.IsLoggedIn(SocialPlatform.Facebook));
                Assert.False(SocialManager.Instance.IsLoggedIn(SocialPlatform.Google));
                // The friends' list asks to connect: the disconnected block and its reasons show.
                Assert.True(Find(dialog, "_ratingBlock/_disconnectedBlock").activeSelf);
                Assert.False(Find(dialog, "_ratingBlock/_connectedBlock").activeSelf);
            }
        }

        [Fact]
        public void TheInviteOfTheTaskListAsksForFacebookWhichRefusesAndItsRewardWaitsForAnInvitedFriend()
        {
            Player player;
            using (Start("{}", out player))
            {
                var taskList = Object.FindObjectOfType<ScreenMain>().TaskList;
                EngineHost.Click(Find(taskList, "_inviteRewards"));
                var info = Object.FindObjectOfType<InviteInfoDialog>();

                // The invite button signs in to Facebook first; the sign-in is refused, nobody is invited.
                EngineHost.Click(Find(info, "_button"));
                Assert.False(SocialManager.Instance.IsLoggedIn(SocialPlatform.Facebook));

                // The reward for one invited friend is a chest, not to be claimed yet.
                EngineHost.Click(Find(info, "_rewardsButton"));
                var reward = StartTests.RunUntil(() => Object.FindObjectOfType<InviteRewardItem>());
                Assert.Contains("_itemText \"Wooden chest\"", EngineHost.DescribeScreen());
                Assert.False(Find(reward, "_claim").activeSelf);
                Assert.Equal(0, taskList.GetComponentInChildren<InviteRewardsMediator>().GetCount());
            }
        }

        [Fact]
        public void TheSoundSwitchOfTheOptionsMutesTheGamesSoundsAndIsKept()
        {
            Player player;
            using (Start("{}", out player))
            {
                EngineHost.Click(Find(Object.FindObjectOfType<ScreenMain>().TaskList, "_settingsButton"));
                var toggle = Find(Object.FindObjectOfType<OptionsDialog>(), "_soundToggle");
                Assert.True(toggle.GetComponent<Toggle>().isOn);

                EngineHost.Click(toggle);
                Assert.True(AudioSystem.Instance.IsMuteByTags(1));
                Assert.Contains("true", PlayerPrefs.GetString("MuteStatuses", ""));

                EngineHost.Click(toggle);
                Assert.False(AudioSystem.Instance.IsMuteByTags(1));
            }
        }
    }
}

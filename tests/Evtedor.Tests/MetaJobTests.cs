using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using Assets.Evtedor.Gui.Controllers;
using Evtedor.Gui;
using Evtedor.Gui.Canvases;
using Evtedor.Gui.Controllers;
using Evtedor.Gui.Controllers.Clans;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Gui.Controllers.PreviewScreens;
using Evtedor.Gui.Controllers.TopDialogElements;
using Elravan.Audio;
using Elravan.Social;
using Evtedor.Battle;
using Evtedor.GlobalMap;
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
        // The server holds the player with what the job needs added to its served "self", past the
        // new player's tutorial; the game starts as that player.
        private static GameServer Start(string self, out Player player, Action<World> before = null)
        {
            EngineHost.Reset();
            var server = GameServer.Start();
            player = Join(server.World, self);
            if (before != null)
                before(server.World);
            PlayerPrefs.SetString("userId", player.UserId);
            StartTests.BootToMainScreen();
            return server;
        }

        // A player of the server, past the tutorial, with the fields of self added to its state.
        private static Player Join(World world, string self)
        {
            var player = world.FindPlayer((string)world.Handle("/auth", new Dictionary<string, string>())["userId"]);
            player.State["self"].AsObject().Remove("tutorialStage");
            foreach (var field in JsonNode.Parse(self).AsObject())
                player.State["self"][field.Key] = field.Value?.DeepClone();
            return player;
        }

        // A player of the tournament's level (its first level past the start).
        private const string Level1 = "{\"player\":{\"name\":\"Me\",\"exp\":1000000,\"rating\":50,\"region\":\"RU\",\"resources\":{\"gold\":1500,\"real\":20}}}";

        // A player of the tournament's level in a season of league 0 that ends at the time given.
        private static string Season(long endTime)
        {
            return Level1.Substring(0, Level1.Length - 1) + ",\"tournament\":{\"league\":0,\"current\":{\"id\":\"league0_1\",\"endTime\":" + endTime + "}}}";
        }

        // A running season (it ends in 2100); another player of it, with the better rating, leads a
        // clan. The player reaches the ratings back from that clan's info and opens the tournament tab.
        private static GameServer StartAtTheSeasonsTournamentTab(out TopDialog dialog)
        {
            Player player;
            var season = Season(4102444800000);
            var server = Start(season, out player, world => MakeClan(world, Join(world, season.Replace("\"rating\":50", "\"rating\":90")), "Wolves"));
            EngineHost.Click(Find(Object.FindObjectOfType<ScreenLocal>(), "_clanButton"));
            var clans = Object.FindObjectOfType<ClanDialog>();
            EngineHost.Click(Find(clans, "_tabs/_search"));
            EngineHost.Click(StartTests.RunUntil(() => clans.GetComponentInChildren<TopClanElement>()).gameObject);
            EngineHost.Click(Find(StartTests.RunUntil(() => Object.FindObjectOfType<ClanInfoDialog>()), "_backButton"));
            dialog = Object.FindObjectOfType<TopDialog>();
            EngineHost.Click(Find(dialog, "Tabs/Tournament"));
            return server;
        }

        // The player makes an open clan of the name, as its game would send it.
        private static void MakeClan(World world, Player leader, string name)
        {
            world.Handle("/batch", new Dictionary<string, string>
            {
                ["sessionId"] = leader.SessionId,
                ["batch"] = "[{\"id\":1,\"time\":1,\"name\":\"createClan\",\"params\":[\"" + name + "\",\"\",true,0,0,0,false]}]",
            });
        }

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
                MakeClan(server.World, other, "Wolves");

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

                // The clans' top: a clan's row opens its info, whose back button leaves one top, at its clans,
                // which one Close closes.
                EngineHost.Click(Find(dialog, "Tabs/Clans"));
                EngineHost.Click(StartTests.RunUntil(() => dialog.GetComponentInChildren<TopClanElement>()).gameObject);
                EngineHost.Click(Find(StartTests.RunUntil(() => Object.FindObjectOfType<ClanInfoDialog>()), "_backButton"));
                EngineHost.Step();
                dialog = Assert.Single(Object.FindObjectOfType<GuiManager>().GetComponentsInChildren<TopDialog>());
                Assert.Equal("Wolves", StartTests.RunUntil(() => dialog.GetComponentInChildren<TopClanElement>()).Data.ClanData.name);
                EngineHost.Click(Find(dialog, "Close"));
                EngineHost.Step();
                Assert.Null(Object.FindObjectOfType<TopDialog>());

                // The clans button's window lists the clans of the server; a clan's row opens its info,
                // with its members, whose back button opens the ratings' clans top.
                EngineHost.Click(Find(Object.FindObjectOfType<ScreenLocal>(), "_clanButton"));
                var clans = Object.FindObjectOfType<ClanDialog>();
                EngineHost.Click(Find(clans, "_tabs/_search"));
                var clan = StartTests.RunUntil(() => clans.GetComponentInChildren<TopClanElement>());
                Assert.Equal("Wolves", clan.Data.ClanData.name);
                EngineHost.Click(clan.gameObject);
                var info = StartTests.RunUntil(() => Object.FindObjectOfType<ClanInfoDialog>());
                Assert.NotNull(ClanJobTests.MemberRow(other.UserId));
                EngineHost.Click(Find(info, "_backButton"));
                dialog = StartTests.RunUntil(() => Object.FindObjectOfType<TopDialog>());
                Assert.Equal("Wolves", StartTests.RunUntil(() => dialog.GetComponentInChildren<TopClanElement>()).Data.ClanData.name);

                // At the world top, another player's row offers a visit: its base's preview, with neither
                // the clans window nor a backdrop left under it.
                EngineHost.Click(Find(dialog, "Tabs/Top"));
                EngineHost.Click(Find(dialog, "Global"));
                var best = StartTests.RunUntil(() => dialog.GetComponentsInChildren<TopPlayerFrame>().FirstOrDefault(row => row.Data.PlayerData.Name == "Best"));
                EngineHost.Click(Find(best, "_help"));
                EngineHost.Click(TopCanvas.Instance.GetComponentsInChildren<Text>().Single(text => text.text == "Visit").gameObject);
                Assert.NotNull(StartTests.RunUntil(() => Object.FindObjectOfType<ScreenForeignPreview>()));
                Assert.Null(Object.FindObjectOfType<GuiManager>().TryGet<ClanDialog>());
                Assert.Null(Object.FindObjectOfType<Modal>());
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
        public void TheInviteOfTheTaskListAsksForFacebookWhichRefusesAndItsRewardsAreClaimedForTheInvitedFriends()
        {
            EngineHost.Reset();
            using (GameServer.Start())
            {
                // The server's data holds a player with two invited friends, one at the reward level;
                // the next start is a new player again.
                PlayerPrefs.SetString("userId", "inviter");
                var taskList = StartTests.BootToMainScreen().TaskList;
                PlayerPrefs.DeleteKey("userId");
                var count = Find(taskList, "_inviteRewards/_countText").GetComponent<Text>();
                Assert.Equal("2", count.text);
                EngineHost.Click(Find(taskList, "_inviteRewards"));
                var info = Object.FindObjectOfType<InviteInfoDialog>();

                // The invite button signs in to Facebook first; the sign-in is refused, nobody is invited.
                EngineHost.Click(Find(info, "_button"));
                Assert.False(SocialManager.Instance.IsLoggedIn(SocialPlatform.Facebook));

                // The reward for one invited friend is a chest: claimed, it is opened (a tap closes it) and
                // the task list counts one less.
                EngineHost.Click(Find(info, "_rewardsButton"));
                var reward = StartTests.RunUntil(() => Object.FindObjectOfType<InviteRewardItem>());
                Assert.Contains("_itemText \"Wooden chest\"", EngineHost.DescribeScreen());
                EngineHost.Click(Find(reward, "_claim"));
                EngineHost.Click(StartTests.RunUntil(() => Object.FindObjectOfType<UiEffectModal>()).gameObject);
                Assert.False(Find(reward, "_claim").activeSelf);
                Assert.Equal("1", count.text);

                // The friends list claims the level reward of the friend at the level (5 gems); back,
                // the info dialog, on top again, counts no friend's reward.
                EngineHost.Click(Find(Object.FindObjectOfType<InviteRewardsDialog>(), "_backButton"));
                Assert.Equal("1", Find(info, "_friendsCounter/_text").GetComponent<Text>().text);
                EngineHost.Click(Find(info, "_friendsButton"));
                var list = Object.FindObjectOfType<InviteListDialog>();
                Assert.Equal("2/" + StartTests.Logic.Defs.invites.maxCount, Find(list, "_countText").GetComponent<Text>().text);
                EngineHost.Click(Find(list.GetComponentsInChildren<InviteFriendItem>().Single(f => Find(f, "_claim").activeSelf), "_claim"));
                Assert.Equal(25, StartTests.Logic.Data.self.player.resources["real"]);
                Assert.Equal("0", count.text);
                EngineHost.Click(Find(list, "_backButton"));
                EngineHost.Step();
                Assert.Null(Object.FindObjectOfType<InviteRewardsDialog>());
                Assert.Null(Object.FindObjectOfType<InviteListDialog>());
                Assert.Same(info, Object.FindObjectOfType<GuiManager>().TryGet<GuiController>());
                Assert.Equal("0", Find(info, "_friendsCounter/_text").GetComponent<Text>().text);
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

        [Fact]
        public void ASeasonOverAtTheStartEndsWithThePlayersPlaceAndItsRewardIsTakenInTheTopDialog()
        {
            Player player;
            // The player's season of league 0 has ended (its end time is past).
            using (var server = Start(Season(1), out player))
            {
                // The end is told to the server, whose answer (first of one) shows in the dialog at the start.
                var dialog = StartTests.RunUntil(() => Object.FindObjectOfType<TopDialog>());
                Assert.NotNull(dialog);
                var finished = Find(dialog, "Tournament/Finished");
                Assert.True(finished.activeInHierarchy);
                Assert.Equal(0, StartTests.Logic.Data.self.tournament.current.result.position);
                Assert.Equal("50", Find(finished.GetComponent<Component>(), "_realAmountText").GetComponent<Text>().text);

                // Sharing the result asks for Facebook, which refuses: nothing is shared.
                EngineHost.Click(Find(finished.transform, "Share"));
                Assert.False(SocialManager.Instance.IsLoggedIn(SocialPlatform.Facebook));

                // The reward: the real, and the next league for a place in the top tenth.
                EngineHost.Click(Find(finished.transform, "Receive"));
                Assert.Equal(70, StartTests.Logic.Data.self.player.resources["real"]);
                Assert.Equal(1, StartTests.Logic.Data.self.tournament.league);
                Assert.Null(StartTests.Logic.Data.self.tournament.current);
                Assert.NotNull(StartTests.RunUntil(() => player.Commands.FirstOrDefault(c => (string)c["name"] == "receiveTournamentReward")));
                Assert.Equal(70, (int)player.Profile["resources"]["real"]);
            }
        }

        [Fact]
        public void ABattleOfAPlayerOfTheTournamentsLevelStartsTheWeeksSeasonOfItsLeague()
        {
            Player player;
            using (var server = Start(Level1, out player))
            {
                // Before a season the ratings show at the start: the tournament's two leagues, the
                // player's first marked; the player closes them.
                var dialog = StartTests.RunUntil(() => Object.FindObjectOfType<TopDialog>());
                EngineHost.Click(Find(dialog, "Tabs/Tournament"));
                Assert.Equal(new[] { true, false }, dialog.GetComponentsInChildren<TopDialogTournamentLeagueElement>().Select(league => Find(league, "Current").activeSelf));
                EngineHost.Click(Find(dialog, "Close"));
                Assert.NotNull(StartTests.RunUntil(() => Object.FindObjectOfType<TopDialog>() == null ? "closed" : null));

                // A battle on the global map, as the battle job plays it.
                GlobalMapJobTests.TapBackToTheGlobalMap();
                Assert.NotNull(BattleClientTests.AttackTheEnemyFromTheMap());
                Time.timeScale = 1;

                // The server answers the battle's request: the season of league 0 ending with the week.
                var season = StartTests.RunUntil(() => StartTests.Logic.Data.self.tournament.current);
                Assert.NotNull(season);
                Assert.Equal(evtedor.modules.TournamentModule.getWeekStart(StartTests.Logic.TimeProvider.GetTime()) + 604800000, season.endTime);
                Assert.Equal("league0_" + season.endTime, season.id);
                // The server keeps it: the player is in the tournament's top.
                Assert.NotNull(StartTests.RunUntil(() => (string)player.Self["tournament"]["current"]?["id"] == season.id ? player : null));
            }
        }

        [Fact]
        public void TheTournamentTabDuringASeasonReachedBackFromAClansInfoShowsTheStandingsThePromotionAndEachRewardPlace()
        {
            TopDialog dialog;
            using (StartAtTheSeasonsTournamentTab(out dialog))
            {
                // The two players of the season, and the first place's promotion.
                var rating = Find(dialog, "Tournament/Rating").transform;
                Assert.NotNull(StartTests.RunUntil(() => Rows(dialog).Length == 2 ? dialog : null));
                Assert.Equal("Places 1 go up to the next league.", Find(rating, "_promoteHintText").GetComponent<Text>().text);
                // Each place with its reward: the first the real and the next league, the second the chest.
                var places = rating.GetComponentsInChildren<TopDialogTournamentRatingRewardElement>();
                Assert.Equal(new[] { "Place 1", "Place 2" }, places.Select(place => Find(place, "_positionText").GetComponent<Text>().text));
                Assert.Equal(new[] { "True True False", "False False True" }, places.Select(place => string.Join(" ", new[] { "Real", "Promote", "Chest" }.Select(block => Find(place, block).activeSelf))));
            }
        }

        [Fact]
        public void ANameTypedWithSignsIsCleanedShownAndTheServersAndOnlySpacesIsRefused()
        {
            EngineHost.Reset();
            using (var server = GameServer.Start())
            {
                StartTests.BootToMainScreen();
                var player = server.World.FindPlayer(StartTests.Logic.Data.self.userId);
                // The tutorial asks the new player's name.
                var dialog = StartTests.RunUntil(() => Object.FindObjectOfType<NameDialog>());
                var field = Find(dialog, "Name").GetComponent<InputField>();
                var done = Find(dialog, "Done");

                // Only spaces: refused, the dialog stays.
                field.text = "   ";
                EngineHost.Click(done);
                Assert.NotNull(Object.FindObjectOfType<NameDialog>());
                Assert.Equal("", StartTests.Logic.Data.self.player.name);

                field.text = " Rex-99! ";
                Assert.Equal(" Rex99 ", field.text);
                EngineHost.Click(done);
                Assert.Equal("Rex99", StartTests.Logic.Data.self.player.name);
                Assert.Equal("Rex99", Find(Object.FindObjectOfType<ScreenMain>(), "_nameText").GetComponent<Text>().text);
                // Other players see it in the player info.
                Assert.NotNull(StartTests.RunUntil(() => server.World.Handle("/player/info", new Dictionary<string, string> { ["users"] = "[\"" + player.UserId + "\"]" })
                    [player.UserId]["name"].ToString() == "Rex99" ? player : null));
            }
        }

        [Fact]
        public void ASeasonEndedBehindTheTopTenthShowsItsPlaceAndPaysTheLastTiersChestAndItsWinnerComingAfterIsStillFirstOfTwo()
        {
            Player player;
            Player other = null;
            var season = Season(1);
            // Another player of the same season has the better rating: the player is second of two.
            using (Start(season, out player, world => other = Join(world, season.Replace("\"rating\":50", "\"rating\":90"))))
            {
                var dialog = StartTests.RunUntil(() => Object.FindObjectOfType<TopDialog>());
                Assert.NotNull(dialog);
                Assert.Equal(1, StartTests.Logic.Data.self.tournament.current.result.position);
                Assert.Equal(2, StartTests.Logic.Data.self.tournament.current.result.total);

                // Behind the tenth: the place in its text, no real (the first tier's), the chest of the last tier, no promotion.
                var finished = Find(dialog, "Tournament/Finished").transform;
                Assert.Equal("You finished the season in place 2.", Find(finished, "_positionHintText").GetComponent<Text>().text);
                Assert.Equal(new[] { false, true, false }, new[] { "Real", "Chest", "Promote" }.Select(block => Find(finished, block).activeSelf));
                EngineHost.Click(Find(dialog, "Tournament/Finished/Receive"));
                Assert.Equal(20, StartTests.Logic.Data.self.player.resources["real"]);
                Assert.Equal(0, StartTests.Logic.Data.self.tournament.league);
                Assert.Null(StartTests.Logic.Data.self.tournament.current);
                Assert.NotNull(StartTests.RunUntil(() => player.Commands.FirstOrDefault(c => (string)c["name"] == "receiveTournamentReward")));

                // The other player's game, after the player has taken its reward: first of the two,
                // the winner's real and the next league.
                EngineHost.Reset();
                PlayerPrefs.SetString("userId", other.UserId);
                StartTests.BootToMainScreen();
                dialog = StartTests.RunUntil(() => Object.FindObjectOfType<TopDialog>());
                Assert.Equal(0, StartTests.Logic.Data.self.tournament.current.result.position);
                Assert.Equal(2, StartTests.Logic.Data.self.tournament.current.result.total);
                EngineHost.Click(Find(dialog, "Tournament/Finished/Receive"));
                Assert.Equal(70, StartTests.Logic.Data.self.player.resources["real"]);
                Assert.Equal(1, StartTests.Logic.Data.self.tournament.league);
            }
        }

        [Fact]
        public void TheLevelButtonShowsTheExperienceGainedInsideTheLevelAndTheRatingItsTooltip()
        {
            EngineHost.Reset();
            using (GameServer.Start())
            {
                var screen = StartTests.BootToMainScreen();
                // The gold mine upgraded and sped up gives the new player the upgrade's experience.
                BuildingJobTests.TapUpgrade(GameObject.Find("goldGenerator_2"));
                BuildingJobTests.TapMenuButton("SpeedUp");

                // The level's tooltip: the shown level, the experience inside it of the next level's.
                EngineHost.Click(Find(screen, "_levelButton"));
                var tooltip = Find(screen, "_levelTooltip").transform;
                Assert.True(tooltip.gameObject.activeSelf);
                Assert.Equal("2", Find(screen, "_levelButton/_levelLabel").GetComponent<Text>().text);
                Assert.Equal(new[] { "Level 2", "20", "/ 1 000 000" }, new[] { "_title", "_currentExp", "_nextLevelExp" }.Select(text => Find(tooltip, text).GetComponent<Text>().text));

                // The rating's tooltip takes its place.
                EngineHost.Click(Find(screen, "_ratingObject"));
                Assert.False(tooltip.gameObject.activeSelf);
                Assert.True(Find(screen, "_ratingTooltip").activeSelf);
            }
        }

        [Fact]
        public void TheSeasonsRatingInfoOpensTheLeaguesWithThePlayersMarkedAndBackReturnsToTheRatings()
        {
            TopDialog dialog;
            using (StartAtTheSeasonsTournamentTab(out dialog))
            {
                EngineHost.Click(Find(dialog, "Tournament/Rating/Info"));
                var leagues = StartTests.RunUntil(() => Object.FindObjectOfType<TournamentLeaguesDialog>());
                Assert.NotNull(leagues);
                // The player's league, the first, is marked.
                Assert.Equal(new[] { true, false }, leagues.GetComponentsInChildren<TopDialogTournamentLeagueElement>().Select(league => Find(league, "Current").activeSelf));

                EngineHost.Click(Find(leagues, "Back"));
                Assert.NotNull(StartTests.RunUntil(() => Object.FindObjectOfType<TournamentLeaguesDialog>() == null ? Object.FindObjectOfType<TopDialog>() : null));
                // The leagues took the top dialog's place: Back leaves one top dialog.
                EngineHost.Step();
                Assert.Single(Object.FindObjectOfType<Gui.GuiManager>().GetComponentsInChildren<TopDialog>());
            }
        }

        [Fact]
        public void ADailyQuestSeenInTheTaskListIsReplacedFromItsTooltipOnceUntilTheNextUpdate()
        {
            EngineHost.Reset();
            using (var server = GameServer.Start())
            {
                var screen = StartTests.BootToMainScreen();
                var player = server.World.FindPlayer(StartTests.Logic.Data.self.userId);
                var quests = screen.TaskList.GetComponentInChildren<DailyQuestsMediator>();
                // The task list opened, once the screen has had its first frame: its three quests are seen.
                EngineHost.Step();
                EngineHost.Click(Find(screen, "_taskList/_openButton"));
                Assert.Equal(0, quests.GetCount());

                // A tap on the first quest, the build quest, shows its tooltip; the new player has replaced none, so it may.
                EngineHost.Click(quests.GetComponentInChildren<DailyQuestElement>().gameObject);
                var tooltip = Find(quests, "_tooltip").transform;
                Assert.Equal("Build a training ground: buy one in the market.", Find(tooltip, "_text").GetComponent<Text>().text);
                Assert.True(Find(tooltip, "_replaceButton").activeSelf);
                EngineHost.Click(Find(tooltip, "_replaceButton"));

                // A new quest, not yet seen, stands in its place; the next replace waits for the daily update.
                Assert.Equal(1, quests.GetCount());
                var next = StartTests.Logic.Data.self.nextDailyQuestReplaceTime;
                Assert.True(next > StartTests.Logic.TimeProvider.GetTime());
                var shown = quests.GetComponentInChildren<DailyQuestElement>();
                EngineHost.Click(shown.gameObject);
                Assert.True(tooltip.gameObject.activeSelf);
                Assert.False(Find(tooltip, "_replaceButton").activeSelf);

                // The server replaced it as well, by a quest the player had not, here another one.
                var drawn = StartTests.Logic.Data.self.dailyQuests.Keys.Single(id => id != "captureQuest" && id != "collectQuest");
                Assert.NotEqual("buildQuest", drawn);
                Assert.True(StartTests.RunUntilTheServerHolds(() => (double?)player.Self["nextDailyQuestReplaceTime"] == next));
                Assert.False((bool)player.Self["dailyQuests"][drawn]["seen"]);

                // The quest shown, the capture quest, tells what to do; its Go to opens the global map at a zone no player holds.
                Assert.Equal("captureQuest", shown.QuestId);
                Assert.Equal("Capture a zone of the global map that no player holds.", Find(tooltip, "_text").GetComponent<Text>().text);
                EngineHost.Click(Find(tooltip, "_gotoButton"));
                Assert.NotNull(StartTests.RunUntil(() => Object.FindObjectOfType<ScreenGlobal>()));
                Assert.True(GameStateManager.GameState.IsGlobalMap);
                Assert.NotNull(GlobalMapJobTests.Shown("AttackButton"));
                Assert.True(GameObject.Find("c4").GetComponent<GlobalMapItemView>().IsThisSelected);
            }
        }
    }
}

using System;
using System.Linq;
using Evtedor.Gui.Controllers;
using Evtedor.Gui.Controllers.Clans;
using Evtedor.Gui.Controllers.Elements;
using LocalServer;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

namespace Evtedor.Tests
{
    /// <summary>
    /// The social jobs from the started game: the daily quest of the task list, a message of the
    /// inbox (the clan jobs are in ClanJobTests).
    /// </summary>
    [Collection("Engine")]
    public class SocialJobTests
    {
        // A new player's game, played to a finished training ground (ArmyJobTests) where asked;
        // player is the server's.
        internal static GameServer Start(bool trainingGround, out Player player)
        {
            EngineHost.Reset();
            var server = GameServer.Start();
            if (trainingGround)
            {
                ArmyJobTests.BuildATrainingGround();
            }
            else
            {
                StartTests.BootToMainScreen();
            }
            player = server.World.FindPlayer(StartTests.Logic.Data.self.userId);
            return server;
        }

        [Fact]
        public void TheBuildQuestIsDoneWhenTheTrainingGroundIsBuiltAndItsRewardIsTakenFromTheTaskList()
        {
            Player player;
            using (Start(true, out player))
            {
                var screen = Object.FindObjectOfType<ScreenMain>();
                EngineHost.Step();
                EngineHost.Click(screen.transform.Find("_taskList/_openButton").gameObject);
                var quest = screen.TaskList.GetComponentInChildren<DailyQuestElement>();
                Assert.NotNull(StartTests.RunUntil(() => quest.State == DailyQuestElement.ElementState.HasReward ? quest : null));

                var take = quest.transform.Find("_takeRewardContainer/_takeReward").gameObject;
                EngineHost.Click(take);

                Assert.Equal(DailyQuestElement.ElementState.Finished, quest.State);
                Assert.Equal(1500, StartTests.Logic.Data.self.player.resources["gold"]);
                Assert.NotNull(StartTests.RunUntil(() => player.Commands.FirstOrDefault(c => (string)c["name"] == "collectDailyQuestReward")));
                // The reward flies up in gold's colours.
                Assert.Contains("\"+200\"", EngineHost.DescribeScreen());

                // Taken once, the take button hides; a tap on the finished quest then takes it off the list.
                Assert.False(take.activeInHierarchy);
                EngineHost.Click(quest.gameObject);
                Assert.False(StartTests.Logic.Data.self.dailyQuests.ContainsKey("buildQuest"));
                EngineHost.Step();
                Assert.DoesNotContain("\"Build something\"", EngineHost.DescribeScreen());
            }
        }

        [Fact]
        public void TheNewPlayersMessageOfTheInboxGivesItsRewardFromTheTaskList()
        {
            Player player;
            // The server sends a new player its welcome message, whose texts are on the CDN.
            using (Start(false, out player))
            {
                var taskList = Object.FindObjectOfType<ScreenMain>().TaskList;
                var inboxButton = taskList.transform.Find("_inboxButton").GetComponent<Button>();
                Assert.NotNull(StartTests.RunUntil(() => inboxButton.interactable ? inboxButton : null));
                // Past the tutorial, which hides every counter, the inbox's counter shows the new message.
                StartTests.EndTutorial();
                var inboxCounter = taskList.transform.Find("_inboxCounter");
                Assert.True(inboxCounter.gameObject.activeSelf);
                Assert.Equal("1", inboxCounter.Find("_text").GetComponent<Text>().text);

                // Started again past the tutorial, the task list's badge counts the message, still new,
                // with the three quests and the free chest.
                EngineHost.Reset();
                EngineHost.LoadScene("Start");
                taskList = StartTests.RunUntil(() => Object.FindObjectOfType<ScreenMain>()).TaskList;
                inboxButton = taskList.transform.Find("_inboxButton").GetComponent<Button>();
                var badge = taskList.transform.Find("_counter/_text").GetComponent<Text>();
                Assert.NotNull(StartTests.RunUntil(() => inboxButton.interactable ? inboxButton : null));
                Assert.Equal("5", badge.text);

                // The main screen's gift opens the inbox at its message too; its close button closes it.
                EngineHost.Click(Object.FindObjectOfType<ScreenMain>().transform.Find("_inboxGift").gameObject);
                EngineHost.Click(Object.FindObjectOfType<InboxWindow>().transform.Find("_closeButton").gameObject);
                EngineHost.Step();
                Assert.Null(Object.FindObjectOfType<InboxWindow>());

                EngineHost.Click(inboxButton.gameObject);
                var window = Object.FindObjectOfType<InboxWindow>();
                Assert.Contains("_bodyText \"Gold for the new base\"", EngineHost.DescribeScreen());
                var claim = window.GetComponentInChildren<InboxBodyMessage>().transform.Find("_claimButton").gameObject;
                EngineHost.Click(claim);

                Assert.Equal(1600, StartTests.Logic.Data.self.player.resources["gold"]);
                Assert.False(claim.activeSelf);
                Assert.NotNull(StartTests.RunUntil(() => player.Commands.FirstOrDefault(c => (string)c["name"] == "claimInboxMessageRewards")));
            }
        }

        [Fact]
        public void TheInboxShowsTheWelcomeMessageToAClientInsideItsVersionWindow()
        {
            Player player;
            // The welcome message is for clients 0.9 to 1.1; this client is 1.0.0.
            using (Start(false, out player))
            {
                var inboxButton = Object.FindObjectOfType<ScreenMain>().TaskList.transform.Find("_inboxButton").GetComponent<Button>();
                Assert.NotNull(StartTests.RunUntil(() => inboxButton.interactable ? inboxButton : null));
                EngineHost.Click(inboxButton.gameObject);
                Assert.Contains("_bodyText \"Gold for the new base\"", EngineHost.DescribeScreen());
            }
        }
    }
}

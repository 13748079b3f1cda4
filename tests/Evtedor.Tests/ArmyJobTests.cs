using System.Collections.Generic;
using System.Reflection;
using System.Text.Json.Nodes;
using Evtedor.Gui;
using Evtedor.Gui.Controllers;
using Evtedor.Gui.Controllers.Elements.Upgrade;
using LocalServer;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace Evtedor.Tests
{
    /// <summary>
    /// The army from the started game: a squad recruited on the training ground, a unit researched in
    /// the laboratory, an owned hero on the hero screen. The building each job needs stands in the
    /// state served to this player only, so the shipped state stays as other tests read it.
    /// </summary>
    [Collection("Engine")]
    public class ArmyJobTests
    {
        private static DataCenter DataCenter
        {
            get { return (DataCenter)typeof(GameStateManager).GetField("_dataCenter", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null); }
        }

        // Starts the game on the shipped state, with one more idle building (item 4) on the player's map if named.
        private static GameServer Start(string defId, string slotId = null)
        {
            EngineHost.Reset();
            var server = GameServer.Start();
            var userId = (string)server.World.Handle("/auth", new Dictionary<string, string>())["userId"];
            if (defId != null)
            {
                var map = server.World.FindPlayer(userId).State["map"];
                map["items"]["4"] = new JsonObject
                {
                    ["itemId"] = 4, ["defId"] = defId, ["level"] = 0, ["slotId"] = slotId,
                    ["coords"] = new JsonObject { ["x"] = 16, ["y"] = 16 },
                    ["state"] = new JsonObject { ["stateId"] = "idle", ["startTime"] = 0, ["endTime"] = 0 }
                };
                map["lastItemId"] = 4;
            }
            PlayerPrefs.SetString("userId", userId);
            new GameObject("Core").AddComponent<Boot>();
            Assert.NotNull(StartTests.RunUntil(() => Object.FindObjectOfType<ScreenMain>()));
            return server;
        }

        private static JsonObject SentCommand(GameServer server, string name)
        {
            var player = server.World.FindPlayer(DataCenter.Data.self.userId);
            // A second a frame: the queue's ping, pingTimeout (30 s) after the last send, takes the stored commands.
            return StartTests.RunUntil(() =>
            {
                EngineHost.Step(1f);
                return player.Commands.Find(command => (string)command["name"] == name);
            });
        }

        [Fact]
        public void TanksChosenInTheUnitSelectionTrainIntoTheGroundsSquad()
        {
            using (var server = Start("trainingGround", "slot1"))
            {
                var ground = DataCenter.MapModel.GetTrainingGrounds()[0];
                // As the training dialog's squad change opens it.
                var gui = Object.FindObjectOfType<GuiManager>();
                gui.Show<UnitSelectDialog>().InitRecruit(ground);
                Object.FindObjectOfType<UnitSelectItem>().Train();

                // The ground's capacity of tanks at 50 gold each.
                var squad = DataCenter.SquadsModel.GetSquadByTrainingGround(4);
                Assert.Equal("tank", squad.defId);
                Assert.Equal(10, squad.trainingCount);
                Assert.Equal(1000, DataCenter.PlayerModel.Resources.GetResource("gold"));
                // The selection went back to the training dialog.
                Assert.Null(gui.TryGet<UnitSelectDialog>());
                Assert.NotNull(gui.TryGet<TrainingDialog>());
                Assert.Equal("[4,\"tank\",false,false]", SentCommand(server, "recruitUnits")["params"].ToJsonString());
            }
        }

        [Fact]
        public void ATankUpgradeChosenInTheResearchDialogRunsInTheLaboratory()
        {
            using (var server = Start("academy"))
            {
                var gui = Object.FindObjectOfType<GuiManager>();
                var research = gui.Show<ResearchDialog>();
                research.Init();
                research.OnUnitsSelected();
                research.GetComponentInChildren<ResearchElement>().OnUpgradeClicked();
                gui.TryGet<ResearchItemUpgradeDialog>().OnUpgradeClicked(false);

                Assert.Equal("tank", DataCenter.ResearchModel.GetUpgradingUnit());
                Assert.Equal("researching", DataCenter.MapModel.AcademyModel.State.stateId);
                Assert.Equal(1000, DataCenter.PlayerModel.Resources.GetResource("gold"));
                // Back to the research dialog.
                Assert.Null(gui.TryGet<ResearchItemUpgradeDialog>());
                Assert.NotNull(gui.TryGet<ResearchDialog>());
                Assert.NotNull(SentCommand(server, "startUnitUpgrade"));
            }
        }

        [Fact]
        public void TheHeroInfoShowsTheOwnedHerosLevelAndStats()
        {
            using (Start(null))
            {
                // As the training dialog's hero card opens it.
                Object.FindObjectOfType<GuiManager>().Show<InfoHeroDialog>().Init("hero1", DataCenter.Data.self.heroes.Values);

                var screen = EngineHost.DescribeScreen();
                Assert.Contains("_title \"HERO\"", screen);
                Assert.Contains("_value \"1/3\"", screen);
                Assert.Contains("_value \"500\"", screen);
            }
        }
    }
}

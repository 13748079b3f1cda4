using System.Collections.Generic;
using System.Reflection;
using System.Text.Json.Nodes;
using Evtedor.Gui;
using Evtedor.Gui.Controllers;
using Evtedor.Gui.Controllers.Elements.Upgrade;
using LocalServer;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

namespace Evtedor.Tests
{
    /// <summary>
    /// The army from the started game: the training ground's unit selection, a unit researched in
    /// the laboratory, an owned hero's info. The building each job needs stands in the
    /// state served to this player only, so the shipped state stays as other tests read it.
    /// </summary>
    [Collection("Engine")]
    public class ArmyJobTests : System.IDisposable
    {
        // The started game is cleared after each test, so its queue doesn't go on sending in the
        // frames later tests step.
        public void Dispose()
        {
            EngineHost.Reset();
        }

        private static DataCenter DataCenter
        {
            get { return StartTests.DataCenter; }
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
            StartTests.BootToMainScreen();
            return server;
        }

        [Fact]
        public void TheUnitSelectionOffersTheTanksThatFillTheGroundsSquad()
        {
            using (Start("trainingGround", "slot1"))
            {
                var ground = DataCenter.MapModel.GetTrainingGrounds()[0];
                // As the training dialog's squad change opens it.
                Object.FindObjectOfType<GuiManager>().Show<UnitSelectDialog>().InitRecruit(ground);

                // Ten tanks fit the empty ground, at 50 gold and 10 s each. (Training them stops in the
                // ground's view: the blank unit placement prefab has no placement maps.)
                var screen = EngineHost.DescribeScreen();
                Assert.Contains("_unitSpace \"10\"", screen);
                Assert.Contains("_price \"500\"", screen);
                Assert.Contains("_trainTime \"01:40\"", screen);
            }
        }

        // From the boot: the laboratory bought in the Support market and accepted where its tool
        // stands, its minute of building sped up for free, and its menu's Research tapped.
        private static ResearchDialog OpenResearchInANewLaboratory()
        {
            StartTests.BootToMainScreen();
            StartTests.EndTutorial();
            BuildingJobTests.TapMarketCard("SupportMarketButton", "academy");
            BuildingJobTests.TapMenuButton("Accept");
            BuildingJobTests.TapMenuButton("SpeedUp");
            BuildingJobTests.TapMenuButton("Research");
            return StartTests.RunUntil(() => Object.FindObjectOfType<ResearchDialog>());
        }

        // Taps the research card's upgrade, then the upgrade dialog's button.
        private static void TapResearchUpgrade(ResearchElement card)
        {
            EngineHost.Click(card.transform.Find("UpgradeButton").gameObject);
            var upgrade = StartTests.RunUntil(() => Object.FindObjectOfType<ResearchItemUpgradeDialog>());
            EngineHost.Click(upgrade.transform.Find("_upgradeButton").gameObject);
            EngineHost.Step();
        }

        [Fact]
        public void ATankUpgradeChosenInTheResearchDialogRunsInTheLaboratory()
        {
            EngineHost.Reset();
            using (var server = GameServer.Start())
            {
                var research = OpenResearchInANewLaboratory();
                TapResearchUpgrade(research.GetComponentInChildren<ResearchElement>());

                Assert.Equal("tank", DataCenter.ResearchModel.GetUpgradingUnit());
                Assert.Equal("researching", DataCenter.MapModel.AcademyModel.State.stateId);
                // 600 gold for the laboratory, 500 for the research.
                Assert.Equal(400, DataCenter.PlayerModel.Resources.GetResource("gold"));
                // Back to the research dialog.
                Assert.Null(Object.FindObjectOfType<ResearchItemUpgradeDialog>());
                Assert.NotNull(Object.FindObjectOfType<ResearchDialog>());
                // A second a frame: the queue's ping, 30 s after the last send, takes the stored commands.
                var player = server.World.FindPlayer(DataCenter.Data.self.userId);
                Assert.NotNull(StartTests.RunUntil(() =>
                {
                    EngineHost.Step(1f);
                    return player.Commands.Find(command => (string)command["name"] == "startUnitUpgrade");
                }));
            }
        }

        [Fact]
        public void TheDeployActionsSecondLevelIsResearchedFromTheActionsTab()
        {
            EngineHost.Reset();
            using (GameServer.Start())
            {
                var research = OpenResearchInANewLaboratory();
                EngineHost.Click(research.transform.Find("Tabs/Actions").gameObject);
                EngineHost.Step();

                // Only the deploy has a next level, priced 300 gold.
                var cards = research.GetComponentsInChildren<ResearchElement>();
                Assert.Equal(3, cards.Length);
                TapResearchUpgrade(System.Array.Find(cards, card => card.transform.Find("_price").GetComponent<Text>().text == "300"));

                Assert.Equal("researching", DataCenter.MapModel.AcademyModel.State.stateId);
                Assert.Equal(600, DataCenter.PlayerModel.Resources.GetResource("gold"));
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

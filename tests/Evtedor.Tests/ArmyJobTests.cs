using System.Collections.Generic;
using System.Reflection;
using Evtedor.Battle.Visualization;
using Evtedor.Common;
using Evtedor.Gui;
using Evtedor.Gui.Controllers;
using Evtedor.Gui.Controllers.Elements.Upgrade;
using Evtedor.Views.Behaviours;
using LocalServer;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

namespace Evtedor.Tests
{
    /// <summary>
    /// The army from the started game: tanks trained on a training ground and the squad
    /// strengthened (or hired at once for gems), a unit and an action researched in the laboratory,
    /// each building bought in the market first; a unit's info from its cards; an owned hero's info.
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

        // From the boot, past the tutorial: the training ground bought in the Support market (it
        // goes in its slot as item 5) and its ten seconds of building sped up for free.
        internal static void BuildATrainingGround()
        {
            StartTests.BootToMainScreen();
            StartTests.EndTutorial();
            BuildingJobTests.TapMarketCard("SupportMarketButton", "trainingGround");
            BuildingJobTests.TapMenuButton("SpeedUp");
        }

        // The selected ground's squad has room: the units menu's strengthen button, and the
        // dialog's hire of its ten tanks.
        internal static void HireTheGroundsSquad()
        {
            var strengthen = GameObject.Find("ScreenLocal").transform.Find("UnitsMenu/StrengthenSquadsButton").gameObject;
            Assert.True(strengthen.activeInHierarchy);
            EngineHost.Click(strengthen);
            var dialog = StartTests.RunUntil(() => Object.FindObjectOfType<StrengthenSquadsDialog>());
            EngineHost.Click(dialog.transform.Find("HireButton").gameObject);
            EngineHost.Step();
        }

        // A new training ground, and its menu's BuyUnits tapped.
        private static TrainingDialog OpenTrainingOnANewGround()
        {
            BuildATrainingGround();
            BuildingJobTests.TapMenuButton("BuyUnits");
            return StartTests.RunUntil(() => Object.FindObjectOfType<TrainingDialog>());
        }

        [Fact]
        public void TanksRecruitedOnANewTrainingGroundTrainToTheEndOfTheSpedUpTraining()
        {
            EngineHost.Reset();
            using (GameServer.Start())
            {
                var training = OpenTrainingOnANewGround();
                EngineHost.Click(training.transform.Find("SquadChangeButton").gameObject);
                var select = StartTests.RunUntil(() => Object.FindObjectOfType<UnitSelectDialog>());

                // Ten tanks fit the empty ground, at 50 gold and 10 s each.
                var screen = EngineHost.DescribeScreen();
                Assert.Contains("_unitSpace \"10\"", screen);
                Assert.Contains("_price \"500\"", screen);
                Assert.Contains("_trainTime \"01:40\"", screen);

                // Its back button reopens the training dialog and leaves no unit choice open.
                EngineHost.Click(select.transform.Find("_backButton").gameObject);
                EngineHost.Step();
                training = StartTests.RunUntil(() => Object.FindObjectOfType<TrainingDialog>());
                Assert.Null(Object.FindObjectOfType<UnitSelectDialog>());
                EngineHost.Click(training.transform.Find("SquadChangeButton").gameObject);
                select = StartTests.RunUntil(() => Object.FindObjectOfType<UnitSelectDialog>());
                EngineHost.Click(select.GetComponentInChildren<UnitSelectItem>().gameObject);
                EngineHost.Step();

                var ground = DataCenter.MapModel.GetTrainingGrounds()[0];
                Assert.Equal("training", ground.State.stateId);
                Assert.Equal(800, DataCenter.PlayerModel.Resources.GetResource("gold"));

                // Back in the training dialog: its timer drawn, not the price; its speed-up ends the
                // training for a gem.
                training = StartTests.RunUntil(() => Object.FindObjectOfType<TrainingDialog>());
                var timer = training.transform.Find("_squadBottomTrainingBlock/_trainingTimer/_valueLabel").GetComponent<Text>();
                Assert.Equal("0d 00:01:40", timer.text);
                Assert.Equal(1f, timer.color.a);
                Assert.False(training.transform.Find("_squadBottomBlock/_priceField").gameObject.activeInHierarchy);
                var speedUp = training.transform.Find("_squadBottomTrainingBlock/SpeedUpTrainingButton").gameObject;
                EngineHost.Click(speedUp);
                var confirm = StartTests.RunUntil(() => Object.FindObjectOfType<SimpleDialog>());
                EngineHost.Click(confirm.transform.Find("_okButton").gameObject);
                EngineHost.Step();

                Assert.Equal("idle", ground.State.stateId);
                Assert.Equal(10, ground.CalculateUnitCount());
                Assert.Equal(19, DataCenter.PlayerModel.Resources.GetResource("real"));

                // The dialog, still open on the full, idle squad, draws neither the timer nor the speed-up.
                Assert.Same(training, Object.FindObjectOfType<TrainingDialog>());
                Assert.False(timer.gameObject.activeInHierarchy);
                Assert.False(speedUp.activeInHierarchy);
            }
        }

        [Fact]
        public void TheEmptySquadOfANewGroundIsStrengthenedFromTheBasesUnitsMenu()
        {
            EngineHost.Reset();
            using (GameServer.Start())
            {
                BuildATrainingGround();
                HireTheGroundsSquad();

                var ground = DataCenter.MapModel.GetTrainingGrounds()[0];
                Assert.Equal("training", ground.State.stateId);
                Assert.Equal(10, DataCenter.Data.self.squads[ground.ItemId].units.trainingCount);
                Assert.Equal(800, DataCenter.PlayerModel.Resources.GetResource("gold"));
            }
        }

        [Fact]
        public void TheTanksInfoClosesAndTheNewGroundsSquadIsHiredAtOnceForItsGems()
        {
            EngineHost.Reset();
            using (var server = GameServer.Start())
            {
                // The training's unit card shows the tank's info, which its close button closes.
                var training = OpenTrainingOnANewGround();
                EngineHost.Click(training.transform.Find("SquadChangeButton").gameObject);
                var select = StartTests.RunUntil(() => Object.FindObjectOfType<UnitSelectDialog>());
                EngineHost.Click(select.GetComponentInChildren<UnitSelectItem>().transform.Find("InfoButton").gameObject);
                var info = StartTests.RunUntil(() => Object.FindObjectOfType<ResearchItemInfoDialog>());
                EngineHost.Click(info.transform.Find("_closeButton").gameObject);
                EngineHost.Step();
                Assert.Null(Object.FindObjectOfType<ResearchItemInfoDialog>());
                Assert.Null(Object.FindObjectOfType<UnitSelectDialog>());

                // The laboratory and the mercenary center leave 200 gold, short of the squad's 500;
                // the ground tapped again.
                BuildingJobTests.BuildFromTheSupportMarket("academy");
                BuildingJobTests.BuildFromTheSupportMarket("mercenaryCenter");
                Assert.Equal(200, DataCenter.PlayerModel.Resources.GetResource("gold"));
                EngineHost.Click(GameObject.Find("trainingGround_5"));

                // The strengthen dialog's instant hire for 4 gems (3 for the 500 gold, 1 for the
                // training), its question answered: ten tanks at once, for the gems alone.
                EngineHost.Click(GameObject.Find("ScreenLocal").transform.Find("UnitsMenu/StrengthenSquadsButton").gameObject);
                var dialog = StartTests.RunUntil(() => Object.FindObjectOfType<StrengthenSquadsDialog>());
                Assert.Equal("500", dialog.transform.Find("HireButton/_textPrice").GetComponent<Text>().text);
                Assert.Equal("4", dialog.transform.Find("InstantHireButton/_textInstantPrice").GetComponent<Text>().text);
                EngineHost.Click(dialog.transform.Find("InstantHireButton").gameObject);
                var confirm = StartTests.RunUntil(() => Object.FindObjectOfType<SimpleDialog>());
                EngineHost.Click(confirm.transform.Find("_okButton").gameObject);
                EngineHost.Step();

                Assert.Null(Object.FindObjectOfType<SimpleDialog>());
                var ground = DataCenter.MapModel.GetTrainingGrounds()[0];
                Assert.Equal("idle", ground.State.stateId);
                Assert.Equal(10, ground.CalculateUnitCount());
                Assert.Equal(16, DataCenter.PlayerModel.Resources.GetResource("real"));
                Assert.Equal(200, DataCenter.PlayerModel.Resources.GetResource("gold"));
                var player = server.World.FindPlayer(DataCenter.Data.self.userId);
                Assert.True(StartTests.RunUntilTheServerHolds(() => (int?)player.State["self"]["squads"][ground.ItemId.ToString()]?["units"]["count"] == 10));
                Assert.Equal(16, (int)player.State["self"]["player"]["resources"]["real"]);
                Assert.Equal(200, (int)player.State["self"]["player"]["resources"]["gold"]);
            }
        }

        // The tank's placement showing two figures, then one: the figure it removes is destroyed
        // and its animator no longer follows the island camera's level of detail.
        [Fact]
        public void AFigureTheGroundsPlacementNoLongerShowsStopsFollowingTheCamerasLevelOfDetail()
        {
            EngineHost.Reset();
            var unit = new GameObject("Tank");
            unit.AddComponent<AnimatorBase>();
            var placement = ((GameObject)Object.Instantiate(Resources.Load("TankPlacement"))).GetComponent<UnitPlacement>();
            placement.Init(unit, 2, 10);
            placement.SetUnitCount(1, 10);
            EngineHost.Step();

            var camera = CameraManager.Instance.GetCamera(CameraType.LocalIsland);
            var handlers = (System.Action<bool>)typeof(GameCamera).GetField("SwithToLow", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(camera);
            var shown = placement.GetComponentsInChildren<AnimatorBase>();
            Assert.Single(shown);
            Assert.Equal(new object[] {shown[0]}, System.Array.ConvertAll(handlers.GetInvocationList(), handler => handler.Target));
        }

        // From the boot: the laboratory bought in the Support market and accepted where its tool
        // stands, its minute of building sped up for free, and its menu's Research tapped.
        private static ResearchDialog OpenResearchInANewLaboratory()
        {
            StartTests.BootToMainScreen();
            StartTests.EndTutorial();
            BuildingJobTests.BuildFromTheSupportMarket("academy");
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
                Assert.True(StartTests.RunUntilTheServerHolds(() => player.Commands.Exists(command => (string)command["name"] == "startUnitUpgrade")));
            }
        }

        [Fact]
        public void TheTankCardInTheResearchDialogShowsTheLevelItsInfoShows()
        {
            EngineHost.Reset();
            using (GameServer.Start())
            {
                var research = OpenResearchInANewLaboratory();
                // The tank's first level, as its info dialog's "LEVEL 1".
                Assert.Equal("1", research.GetComponentInChildren<ResearchElement>().transform.Find("_level").GetComponent<Text>().text);
            }
        }

        [Fact]
        public void TheTankCardsInfoInTheResearchDialogShowsItsLevelAndItsBackReopensTheDialog()
        {
            EngineHost.Reset();
            using (GameServer.Start())
            {
                var research = OpenResearchInANewLaboratory();
                EngineHost.Click(research.GetComponentInChildren<ResearchElement>().transform.Find("InfoButton").gameObject);
                var info = StartTests.RunUntil(() => Object.FindObjectOfType<ResearchItemInfoDialog>());
                EngineHost.Step();
                Assert.Null(Object.FindObjectOfType<ResearchDialog>());
                Assert.Equal("LEVEL 1", info.transform.Find("_levelLabel").GetComponent<Text>().text);

                EngineHost.Click(info.transform.Find("_backButton").gameObject);
                EngineHost.Step();
                Assert.Null(Object.FindObjectOfType<ResearchItemInfoDialog>());
                Assert.NotNull(StartTests.RunUntil(() => Object.FindObjectOfType<ResearchDialog>()));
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
    }
}

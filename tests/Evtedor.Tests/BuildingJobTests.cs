using System.Threading;
using Evtedor.Common;
using Evtedor.Gui;
using Evtedor.Gui.Controllers;
using Evtedor.Gui.Controllers.Clans;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Models;
using Evtedor.Views.Common;
using LocalServer;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

namespace Evtedor.Tests
{
    /// <summary>Base building from the started game, as the player does it on the base.</summary>
    [Collection("Engine")]
    public class BuildingJobTests
    {
        // Taps the menu button of that type over the selected item; the question a speed-up that
        // costs gems asks is answered OK.
        internal static void TapMenuButton(string type)
        {
            EngineHost.Click(StartTests.RunUntil(() => GameObject.Find(type)).transform.Find("_button").gameObject);
            EngineHost.Step();
            var question = type == "SpeedUp" ? Object.FindObjectOfType<SimpleDialog>() : null;
            if (question != null)
            {
                EngineHost.Click(question.transform.Find("_okButton").gameObject);
                EngineHost.Step();
            }
        }

        // The gold mine tapped once its mark shows it full: its gold is collected.
        internal static void CollectTheFullGoldMine()
        {
            var mine = GameObject.Find("goldGenerator_2");
            StartTests.RunUntil(() => mine.transform.Find("Resource(Clone)"));
            EngineHost.Click(mine);
        }

        // Taps the selected item's menu's upgrade: the upgrade dialog it opens (the clan's on the carrier).
        internal static Component OpenUpgrade()
        {
            TapMenuButton("Upgrade");
            return StartTests.RunUntil(() => (Component)Object.FindObjectOfType<UpgradeDialog>() ?? Object.FindObjectOfType<ClanUpgradeDialog>());
        }

        // Taps the dialog's upgrade button.
        internal static void Upgrade(Component dialog)
        {
            EngineHost.Click(dialog.transform.Find("_upgradeButton").gameObject);
            EngineHost.Step();
        }

        // Selects the item, taps its menu's upgrade and the dialog's upgrade button.
        internal static void TapUpgrade(GameObject item)
        {
            EngineHost.Click(item);
            Upgrade(OpenUpgrade());
        }

        // Taps the selected item's upgrade dialog's gems button and the question's OK.
        internal static void UpgradeAtOnce()
        {
            EngineHost.Click(OpenUpgrade().transform.Find("_instantUpgradeButton").gameObject);
            EngineHost.Click(StartTests.RunUntil(() => Object.FindObjectOfType<SimpleDialog>()).transform.Find("_okButton").gameObject);
            EngineHost.Step();
        }

        [Fact]
        public void TheGoldMineTappedOnTheBaseIsUpgradedFromItsMenuAndTheUpgradeDialogAndSpedUpWithGems()
        {
            EngineHost.Reset();
            using (GameServer.Start())
            {
                var screen = StartTests.BootToMainScreen();
                Assert.Equal(500L, StartTests.ShownValue(screen, "_oil"));

                // A tap selects the mine; its menu offers the upgrade, which opens the dialog.
                var mine = GameObject.Find("goldGenerator_2");
                TapUpgrade(mine);

                // The mine upgrades (its menu now offers the speed-up) and its 200 oil are spent.
                var model = ((IMapItemView)mine.GetComponent<MapItemBase>()).Model;
                Assert.Equal("upgrade", model.State.stateId);
                Assert.Equal(300L, StartTests.ShownValue(screen, "_oil"));

                // Five minutes left, past the free minute: the speed-up's question's OK ends it at
                // once for 2 gems.
                TapMenuButton("SpeedUp");
                Assert.Equal("idle", model.State.stateId);
                Assert.Equal(1, model.Level);
                Assert.Equal(18, StartTests.DataCenter.PlayerModel.Resources.GetResource("real"));

                // The storage and the headquarters upgraded at once for 5 and 12 gems leave 1, short
                // of the 2 a new academy's upgrade costs to speed up: the question's OK closes it,
                // opens the premium market and spends nothing.
                EngineHost.Click(GameObject.Find("goldStorage_3"));
                UpgradeAtOnce();
                EngineHost.Click(GameObject.Find("headquarters_1"));
                UpgradeAtOnce();
                StartTests.EndTutorial();
                BuildFromTheSupportMarket("academy");
                Upgrade(OpenUpgrade());
                TapMenuButton("SpeedUp");
                Assert.Equal(MarketType.Premium, StartTests.RunUntil(() => Object.FindObjectOfType<ScreenMarket>()).Type);
                Assert.Null(Object.FindObjectOfType<SimpleDialog>());
                Assert.Equal("upgrade", MapModel.GetMapItem(5).State.stateId);
                Assert.Equal(1, StartTests.DataCenter.PlayerModel.Resources.GetResource("real"));

                // The market closed and the menu with it, time passes: 81 s into its five minutes
                // the academy's speed-up costs the gem left. Its menu opened again draws 1, and the
                // question's OK speeds it up.
                EngineHost.Click(Object.FindObjectOfType<ScreenMarket>().transform.Find("_closeButton").gameObject);
                var academy = GameObject.Find("academy_5");
                EngineHost.Click(academy);
                while (MapModel.GetMapItem(5).TickingStateInfo.GetSpeedUpCost().GetResource("real") > 1)
                {
                    EngineHost.Step();
                    Thread.Sleep(30);
                }
                EngineHost.Click(academy);
                Assert.Equal("1", StartTests.RunUntil(() => GameObject.Find("SpeedUp")).transform.Find("_extraText").GetComponent<Text>().text);
                TapMenuButton("SpeedUp");
                Assert.Equal("idle", MapModel.GetMapItem(5).State.stateId);
                Assert.Equal(0, StartTests.DataCenter.PlayerModel.Resources.GetResource("real"));
            }
        }

        [Fact]
        public void TheGoldStoragesUpgradeDialogClosesByItsButtonAndItsGemsButtonUpgradesAtOnce()
        {
            EngineHost.Reset();
            using (GameServer.Start())
            {
                StartTests.BootToMainScreen();
                var storage = GameObject.Find("goldStorage_3");
                var model = ((IMapItemView)storage.GetComponent<MapItemBase>()).Model;
                EngineHost.Click(storage);
                TapMenuButton("Upgrade");
                var dialog = StartTests.RunUntil(() => Object.FindObjectOfType<UpgradeDialog>());
                EngineHost.Click(dialog.transform.Find("_closeButton").gameObject);
                EngineHost.Step();
                Assert.Null(Object.FindObjectOfType<UpgradeDialog>());
                Assert.Equal(0, model.Level);

                // Opened again, its gems button upgrades the storage at once for its price.
                UpgradeAtOnce();

                Assert.Equal("idle", model.State.stateId);
                Assert.Equal(1, model.Level);
                Assert.Equal(15, StartTests.DataCenter.PlayerModel.Resources.GetResource("real"));
            }
        }

        [Fact]
        public void TheGoldMinesInfoFromItsMenuShowsItsLevelAndClosesByItsButton()
        {
            EngineHost.Reset();
            using (GameServer.Start())
            {
                StartTests.BootToMainScreen();
                EngineHost.Click(GameObject.Find("goldGenerator_2"));
                TapMenuButton("Info");
                var info = StartTests.RunUntil(() => Object.FindObjectOfType<InfoDialog>());
                Assert.Equal("LEVEL 1", info.transform.Find("_levelLabel").GetComponent<Text>().text);

                EngineHost.Click(info.transform.Find("_closeButton").gameObject);
                EngineHost.Step();
                Assert.Null(Object.FindObjectOfType<InfoDialog>());
            }
        }

        // A drag of the selected item from the screen's centre by that many cells right and up, as
        // the input module sends it.
        internal static void Drag(GameObject item, Vector2 cells)
        {
            var from = new Vector2(Screen.width / 2f, Screen.height / 2f);
            var ground = CameraManager.Instance.GetGroundCollision(from).Value;
            float cell = 100f / (CameraManager.Instance.GetGroundCollision(from + new Vector2(100f, 0f)).Value.x - ground.x);
            var pointer = new PointerEventData(EventSystem.current) { position = from };
            ExecuteEvents.Execute(item, pointer, ExecuteEvents.pointerDownHandler);
            ExecuteEvents.Execute(item, pointer, ExecuteEvents.dragHandler);
            pointer.position = from + cells * cell;
            ExecuteEvents.Execute(item, pointer, ExecuteEvents.dragHandler);
            ExecuteEvents.Execute(item, pointer, ExecuteEvents.pointerUpHandler);
        }

        [Fact]
        public void TheGoldMineDraggedOnTheBaseMovesToTheFreePlaceWhereItIsLetGo()
        {
            EngineHost.Reset();
            using (GameServer.Start())
            {
                StartTests.BootToMainScreen();
                var mine = GameObject.Find("goldGenerator_2");
                EngineHost.Click(mine);
                Drag(mine, new Vector2(10f, 10f));

                Assert.Equal(new Vector2(14f, 14f), StartTests.DataCenter.MapModel.GetMapItem(2).Coords);
                Assert.Equal(14, StartTests.DataCenter.Data.map.items[2].coords.x);
            }
        }

        [Fact]
        public void TheStoneOnTheBaseIsClearedFromItsMenuForItsGoldAndGivesItsOil()
        {
            EngineHost.Reset();
            using (GameServer.Start())
            {
                var screen = StartTests.BootToMainScreen();
                EngineHost.Click(GameObject.Find("stone_4"));
                TapMenuButton("Clear");
                var confirm = StartTests.RunUntil(() => Object.FindObjectOfType<SimpleDialog>());
                EngineHost.Click(confirm.transform.Find("_okButton").gameObject);
                EngineHost.Step();

                Assert.False(StartTests.DataCenter.Data.map.items.ContainsKey(4));
                Assert.Null(GameObject.Find("stone_4"));
                Assert.Equal(1400L, StartTests.ShownValue(screen, "_gold"));
                Assert.Equal(550L, StartTests.ShownValue(screen, "_oil"));
            }
        }

        // The card of that building in the market the screen's button opens, tapped.
        internal static void TapMarketCard(string button, string defId)
        {
            EngineHost.Click(GameObject.Find("ScreenLocal").transform.Find(button).gameObject);
            var market = StartTests.RunUntil(() => Object.FindObjectOfType<ScreenMarket>());
            var card = System.Array.Find(market.GetComponentsInChildren<MarketElement>(), c => c.DefId == defId);
            EngineHost.Click(card.gameObject);
            EngineHost.Step();
        }

        // A building of the Support market bought, accepted where its tool stands and its building
        // sped up.
        internal static void BuildFromTheSupportMarket(string defId)
        {
            TapMarketCard("SupportMarketButton", defId);
            TapMenuButton("Accept");
            TapMenuButton("SpeedUp");
        }

        private static MapModel MapModel
        {
            get { return StartTests.DataCenter.MapModel; }
        }

        [Fact]
        public void AMineBoughtInTheMarketIsPlacedWhereAcceptedAndATrainingGroundGoesInItsSlot()
        {
            EngineHost.Reset();
            using (GameServer.Start())
            {
                var screen = StartTests.BootToMainScreen();
                StartTests.EndTutorial();

                // The mine stands as a tool at a free place until the player accepts it there.
                TapMarketCard("EconomyMarketButton", "goldGenerator");
                Assert.Null(Object.FindObjectOfType<ScreenMarket>());
                var tool = StartTests.RunUntil(() => GameObject.Find("goldGenerator_tool"));
                var place = tool.transform.position;
                EngineHost.Click(StartTests.RunUntil(() => GameObject.Find("Accept")).transform.Find("_button").gameObject);
                EngineHost.Step();

                var mine = MapModel.GetMapItem(5);
                Assert.Equal("goldGenerator", mine.DefId);
                Assert.Equal(new Vector2(place.x, place.z), mine.Coords);
                Assert.Equal("building", mine.State.stateId);
                Assert.Equal(400L, StartTests.ShownValue(screen, "_oil"));

                // The training ground goes into the island's free slot for it.
                TapMarketCard("SupportMarketButton", "trainingGround");
                var ground = MapModel.GetMapItem(6);
                Assert.Equal("slot1", ground.SlotId);
                Assert.Equal("building", ground.State.stateId);
                Assert.Equal(1300L, StartTests.ShownValue(screen, "_gold"));
            }
        }

        [Fact]
        public void TheMarketsToolOnTheHeadquartersPlaceGivesNoAcceptAndBackOnAFreePlaceIsBought()
        {
            EngineHost.Reset();
            using (GameServer.Start())
            {
                StartTests.BootToMainScreen();
                StartTests.EndTutorial();
                TapMarketCard("EconomyMarketButton", "goldGenerator");
                var tool = StartTests.RunUntil(() => GameObject.Find("goldGenerator_tool"));
                var free = tool.transform.position;

                // Over the headquarters at (10, 10) its Accept is off: a tap buys nothing.
                Drag(tool, new Vector2(10f - free.x, 10f - free.z));
                Assert.False(GameObject.Find("Accept").GetComponentInChildren<Button>().interactable);
                TapMenuButton("Accept");
                Assert.NotNull(GameObject.Find("goldGenerator_tool"));
                Assert.Equal(4, StartTests.DataCenter.Data.map.items.Count);

                Drag(tool, new Vector2(free.x - 10f, free.z - 10f));
                TapMenuButton("Accept");
                Assert.Equal(new Vector2(free.x, free.z), MapModel.GetMapItem(5).Coords);
            }
        }

        [Fact]
        public void TheHeadquartersIsUpgradedWithTheMinesGoldAndItsLevelStartsTheDefendersStage()
        {
            EngineHost.Reset();
            using (var server = GameServer.Start())
            {
                var screen = StartTests.BootToMainScreen();
                StartTests.EndTutorial();

                // With 1500 gold of the 2000 the price shows in the locked colour.
                var headquarters = GameObject.Find("headquarters_1");
                EngineHost.Click(headquarters);
                var dialog = OpenUpgrade();
                Assert.Equal(Color.red, dialog.GetComponentInChildren<PriceElement>().GetComponentInChildren<Text>().color);
                EngineHost.Click(dialog.transform.Find("_closeButton").gameObject);
                EngineHost.Step();

                // The full mine's 500 gold make the upgrade's 2000: from the headquarters' menu, still
                // shown, the price shows in the normal colour.
                CollectTheFullGoldMine();
                EngineHost.Step();
                Assert.Equal(2000L, StartTests.ShownValue(screen, "_gold"));
                dialog = OpenUpgrade();
                Assert.Equal(Color.white, dialog.GetComponentInChildren<PriceElement>().GetComponentInChildren<Text>().color);
                Upgrade(dialog);
                TapMenuButton("SpeedUp");
                Assert.Equal(1, ((IMapItemView)headquarters.GetComponent<MapItemBase>()).Model.Level);
                Assert.Equal(0L, StartTests.ShownValue(screen, "_gold"));

                // On the server too, where the defenders stage its level-up started is done (the
                // client's stage skipped it).
                var player = server.World.FindPlayer(StartTests.DataCenter.Data.self.userId);
                Assert.True(StartTests.RunUntilTheServerHolds(() => (int)player.State["map"]["items"]["1"]["level"] == 1));
                Assert.Contains("defenders0", player.State["self"]["tutorialStagesDone"].ToString());
            }
        }

        [Fact]
        public void WithBothBuildersBusyACardsTapAsksForTheSpeedUpAndBuildsNothingWhenClosed()
        {
            EngineHost.Reset();
            using (GameServer.Start())
            {
                StartTests.BootToMainScreen();
                StartTests.EndTutorial();
                TapUpgrade(GameObject.Find("goldGenerator_2"));
                TapUpgrade(GameObject.Find("goldStorage_3"));
                // Selecting the storage closed the mine's menu: one menu (its speed-up) shows.
                Assert.Single(EngineHost.DescribeScreen().Split('\n'), line => line.Contains("\"canvas_button_speedup\""));
                Assert.False(StartTests.DataCenter.MapModel.HasFreeBuilders);
                Assert.Null(Object.FindObjectOfType<SimpleDialog>());

                TapMarketCard("EconomyMarketButton", "goldGenerator");
                var dialog = StartTests.RunUntil(() => Object.FindObjectOfType<SimpleDialog>());
                EngineHost.Click(dialog.transform.Find("_closeButton").gameObject);
                EngineHost.Step();

                Assert.Null(GameObject.Find("goldGenerator_tool"));
                Assert.Equal(4, StartTests.DataCenter.Data.map.items.Count);
                Assert.Equal(20, StartTests.DataCenter.PlayerModel.Resources.GetResource("real"));
            }
        }

        [Fact]
        public void TheEconomyMarketListsTheBuildingsForSaleAndLocksTheOneAtItsLimit()
        {
            EngineHost.Reset();
            using (GameServer.Start())
            {
                StartTests.BootToMainScreen();
                StartTests.EndTutorial();
                EngineHost.Click(GameObject.Find("ScreenLocal").transform.Find("EconomyMarketButton").gameObject);
                var cards = StartTests.RunUntil(() => Object.FindObjectOfType<ScreenMarket>()).GetComponentsInChildren<MarketElement>();

                var mine = System.Array.Find(cards, card => card.DefId == "goldGenerator");
                Assert.False(mine.Locked);
                Assert.Equal(100, mine.Cost.GetResource("oil"));
                // The one storage the headquarters allows stands already; the headquarters isn't for sale.
                var storage = System.Array.Find(cards, card => card.DefId == "goldStorage");
                Assert.True(storage.Locked);
                Assert.DoesNotContain(cards, card => card.DefId == "headquarters");

                // A tap on the locked card buys nothing and leaves the market open.
                EngineHost.Click(storage.gameObject);
                EngineHost.Step();
                Assert.NotNull(Object.FindObjectOfType<ScreenMarket>());
                Assert.Null(GameObject.Find("goldStorage_tool"));
            }
        }
    }
}

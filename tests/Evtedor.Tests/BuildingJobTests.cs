using Evtedor.Gui;
using Evtedor.Gui.Controllers;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Models;
using Evtedor.Views.Common;
using LocalServer;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace Evtedor.Tests
{
    /// <summary>Base building from the started game, as the player does it on the base.</summary>
    [Collection("Engine")]
    public class BuildingJobTests
    {
        [Fact]
        public void TheGoldMineTappedOnTheBaseIsUpgradedFromItsMenuAndTheUpgradeDialog()
        {
            EngineHost.Reset();
            using (GameServer.Start())
            {
                var screen = StartTests.BootToMainScreen();
                Assert.Equal(500L, StartTests.ShownValue(screen, "_oil"));

                // A tap selects the mine; its menu offers the upgrade, which opens the dialog.
                var mine = GameObject.Find("goldGenerator_2");
                EngineHost.Click(mine);
                var upgrade = StartTests.RunUntil(() => GameObject.Find("Upgrade"));
                EngineHost.Click(upgrade.transform.Find("_button").gameObject);
                var dialog = StartTests.RunUntil(() => Object.FindObjectOfType<UpgradeDialog>());
                dialog.OnUpgradeClicked();
                EngineHost.Step();

                // The mine upgrades (its menu now offers the speed-up) and its 200 oil are spent.
                var model = ((IMapItemView)mine.GetComponent<MapItemBase>()).Model;
                Assert.Equal("upgrade", model.State.stateId);
                Assert.NotNull(GameObject.Find("SpeedUp"));
                Assert.Equal(300L, StartTests.ShownValue(screen, "_oil"));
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
        public void TheMarketOpenedAtTheGoldMineListsTheBuildingsForSaleWithTheMineFirst()
        {
            EngineHost.Reset();
            using (GameServer.Start())
            {
                StartTests.BootToMainScreen();
                var mineDef = ((IMapItemView)GameObject.Find("goldGenerator_2").GetComponent<MapItemBase>()).Model.MapItemDef;

                // As the advice's goto opens it: the market of the def's type, at that item.
                var market = Object.FindObjectOfType<GuiManager>().TryGetOrCreate<ScreenMarket>(Elravan.Gui.DisplayMode.Hide);
                market.Init(mineDef.marketType);
                market.ShowItem("goldGenerator", false, true);

                var cards = market.GetComponentsInChildren<MarketElement>();
                Assert.Equal("goldGenerator", cards[0].DefId);
                Assert.False(cards[0].Locked);
                Assert.Equal(100, cards[0].Cost.GetResource("oil"));
                // The headquarters isn't for sale.
                Assert.DoesNotContain(cards, card => card.DefId == "headquarters");
            }
        }
    }
}

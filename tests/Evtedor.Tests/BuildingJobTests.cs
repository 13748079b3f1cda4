using Evtedor.Gui;
using Evtedor.Gui.Controllers;
using Evtedor.Gui.Controllers.Elements;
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

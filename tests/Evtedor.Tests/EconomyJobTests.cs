using System.Linq;
using System.Reflection;
using Evtedor.Gui.Controllers;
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
    /// The premium market, the store and the special offer from the started game: the served player
    /// has 20 real; the store sells a gem pack ($0.99) and the starter offer's pack ($4.99) and
    /// answers every purchase unpaid; a shield costs 10 real.
    /// </summary>
    [Collection("Engine")]
    public class EconomyJobTests
    {
        private static ISharedLogic Logic
        {
            get { return (ISharedLogic)typeof(GameStateManager).GetField("_sharedLogic", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null); }
        }

        // Past the new player's tutorial, the main screen's "+" by the real opens the premium market.
        private static ScreenMarket OpenPremiumMarket()
        {
            var screen = StartTests.BootToMainScreen();
            StartTests.EndTutorial();
            EngineHost.Click(screen.transform.Find("_addRealsButton").gameObject);
            return Object.FindObjectOfType<ScreenMarket>();
        }

        private static GameObject Tile(ScreenMarket market, string name)
        {
            return market.GetComponentsInChildren<PremiumElement>().First(tile => tile.name == name).gameObject;
        }

        private static string Alert()
        {
            var message = Object.FindObjectOfType<ScreenMessage>();
            return message == null ? null : message.transform.Find("_alertText").GetComponent<Text>().text;
        }

        [Fact]
        public void A_gem_pack_of_the_premium_market_shows_the_stores_price_and_unpaid_grants_nothing()
        {
            EngineHost.Reset();
            using (var server = GameServer.Start())
            {
                var market = OpenPremiumMarket();
                var tile = Tile(market, "real_1");
                Assert.Contains("\"$0.99\"", EngineHost.DescribeScreen());

                EngineHost.Click(tile);
                EngineHost.Step();

                Assert.Equal("payment_not_paid", Alert());
                Assert.Equal(20, Logic.Data.self.player.resources["real"]);
                Assert.Null(Logic.Data.self.maxIapPurchased);
            }
        }

        [Fact]
        public void A_shield_bought_with_gems_in_the_premium_market_is_active_and_paid()
        {
            EngineHost.Reset();
            using (GameServer.Start())
            {
                var market = OpenPremiumMarket();
                EngineHost.Click(Tile(market, "shield_1"));
                var confirm = StartTests.RunUntil(() => Object.FindObjectOfType<SimpleDialog>());
                EngineHost.Click(confirm.transform.Find("_okButton").gameObject);

                Assert.True(Logic.Queries.IsBuffOfTypeActive("shield", Logic.TimeProvider.GetTime()));
                Assert.Equal(10, Logic.Data.self.player.resources["real"]);
            }
        }

        [Fact]
        public void The_global_offer_shows_its_packs_rewards_and_price_and_unpaid_grants_nothing()
        {
            EngineHost.Reset();
            using (GameServer.Start())
            {
                var screen = StartTests.BootToMainScreen();
                EngineHost.Click(screen.transform.Find("_globalOffer").gameObject);
                var dialog = Object.FindObjectOfType<OfferDialog>();
                var shown = EngineHost.DescribeScreen();
                Assert.Contains("\"Gold chest\"", shown);
                Assert.Contains("\"$4.99\"", shown);

                EngineHost.Click(dialog.transform.Find("_buyButton").gameObject);
                EngineHost.Step();

                Assert.Equal("payment_not_paid", Alert());
                Assert.Equal(20, Logic.Data.self.player.resources["real"]);
                Assert.False(Logic.Data.self.chests.ContainsKey("goldChest"));
            }
        }
    }
}

using System.Linq;
using System.Text.Json.Nodes;
using Evtedor.Gui.Controllers;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Models.Carrier;
using Evtedor.Views.Common;
using LocalServer;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

namespace Evtedor.Tests
{
    /// <summary>
    /// The clan's items on its carrier, by taps: bought from a clan market with the clan's bank
    /// paying, upgraded and sped up by a member, and the factory's output collected into the bank.
    /// </summary>
    [Collection("Engine")]
    public class CarrierItemJobTests
    {
        // The player's clan, whose two other members give the bank the carrier's gold and oil up
        // to the carrier's headquarters' capacity (1000); the player buys the carrier from the
        // restore dialog and is taken to it.
        private static void CarrierWithTheBanksOilFull(GameServer server, string gold)
        {
            StartTests.EndTutorial();
            ClanJobTests.MakeOpenClan("Wolves");
            JsonNode first, second;
            ClanJobTests.JoinOther(server, out first);
            ClanJobTests.Run(server, first, "donateResources", "[{\"gold\":" + gold + ",\"oil\":500},false,false]");
            ClanJobTests.JoinOther(server, out second);
            ClanJobTests.Run(server, second, "donateResources", "[{\"oil\":500},false,false]");
            ClanJobTests.TapGoToCarrier();
            EngineHost.Click(StartTests.RunUntil(() => GameObject.Find("_purchaseButton")));
            Assert.NotNull(StartTests.RunUntil(() => Object.FindObjectOfType<ScreenCarrierMain>()));
        }

        // The member gives the bank that much of a resource (0 gold, 1 oil: the bank's resources)
        // from the bank's window, opened from the carrier's bank button if it isn't open.
        internal static void Donate(int resource, string count)
        {
            var tab = Object.FindObjectOfType<ClanDonateWindowDonateTab>();
            if (tab == null)
            {
                ClanJobTests.Tap(Object.FindObjectOfType<ScreenCarrierMain>(), "_addToBankButton");
                tab = StartTests.RunUntil(() => Object.FindObjectOfType<ClanDonateWindowDonateTab>());
            }
            tab.GetComponentsInChildren<ResourceDonateElement>()[resource].transform.Find("_inputValue").GetComponent<InputField>().text = count;
            ClanJobTests.Tap(tab, "_donateButton");
            EngineHost.Step();
        }

        // Oil the full bank can't take: the donation's dialog sends the member to the clan's
        // economy market, whose card of the item is tapped.
        private static void TapTheEconomyMarketsCard(string defId)
        {
            Donate(1, "100");
            ClanJobTests.Tap(StartTests.RunUntil(() => Object.FindObjectOfType<SimpleDialog>()), "_okButton");
            EngineHost.Step();
            var market = StartTests.RunUntil(() => Object.FindObjectOfType<ScreenMarket>());
            Assert.Equal(MarketType.ClanEconomy, market.Type);
            EngineHost.Click(market.GetComponentsInChildren<MarketElement>().First(c => c.DefId == defId).gameObject);
            EngineHost.Step();
        }

        // The factory bought from the economy market with the bank's 300 gold, placed where its
        // tool stands.
        private static void BuyTheFactory()
        {
            TapTheEconomyMarketsCard("clanFactory");
            BuildingJobTests.TapMenuButton("Accept");
            Assert.NotNull(StartTests.RunUntil(() => StartTests.DataCenter.MapModel.GetMapItems<ClanFactoryModel>().FirstOrDefault()));
        }

        private static JsonObject ServerClan(GameServer server)
        {
            return server.World.Clans.Get(StartTests.Logic.Clan.id);
        }

        [Fact]
        public void AFactoryFromTheClansEconomyMarketIsBoughtWithTheBanksGoldOnceTheBankHoldsItsCost()
        {
            EngineHost.Reset();
            using (var server = GameServer.Start())
            {
                StartTests.BootToMainScreen();
                CarrierWithTheBanksOilFull(server, "500");

                // The bank's gold went to the carrier: the factory's 300 are short, and nothing is
                // bought.
                TapTheEconomyMarketsCard("clanFactory");
                var refusal = StartTests.RunUntil(() => Object.FindObjectOfType<SimpleDialog>());
                Assert.Equal("clan_resources_not_enough", refusal.transform.Find("_text").GetComponent<Text>().text);
                Assert.Null(GameObject.Find("clanFactory_tool"));
                Assert.Equal(2, ((JsonObject)ServerClan(server)["map"]["items"]).Count);

                // The dialog leads to the bank, which the member gives 300 gold (confirmed); then
                // the factory is bought.
                ClanJobTests.Tap(refusal, "_okButton");
                Donate(0, "300");
                ClanJobTests.Tap(StartTests.RunUntil(() => Object.FindObjectOfType<SimpleDialog>()), "_yesButton");
                StartTests.RunUntil(() => StartTests.Logic.Clan.resources.ContainsKey("gold") && StartTests.Logic.Clan.resources["gold"] == 300 ? StartTests.Logic.Clan : null);
                BuyTheFactory();

                var item = ((JsonObject)ServerClan(server)["map"]["items"]).Select(i => i.Value).Single(i => (string)i["defId"] == "clanFactory");
                Assert.Equal("idle", (string)item["state"]["stateId"]);
                Assert.Equal(0, (int)ServerClan(server)["resources"]["gold"]);
                Assert.Equal(0, StartTests.Logic.Clan.resources["gold"]);
                Assert.Equal("clanFactory", StartTests.Logic.Clan.map.items[(int)item["itemId"]].defId);
            }
        }

        [Fact]
        public void TheClanHeadquartersIsUpgradedWithTheBanksGoldAndSpedUpWithTheMembersGems()
        {
            EngineHost.Reset();
            using (var server = GameServer.Start())
            {
                StartTests.BootToMainScreen();
                CarrierWithTheBanksOilFull(server, "1500");
                var headquarters = StartTests.RunUntil(() => GameObject.Find("clanHeadquarters_1"));
                var model = ((IMapItemView)headquarters.GetComponent<MapItemBase>()).Model;

                // The upgrade's 1000 gold come from the bank.
                BuildingJobTests.TapUpgrade(headquarters);
                Assert.NotNull(StartTests.RunUntil(() => model.State.stateId == "upgrade" ? model : null));
                Assert.Equal(0, (int)ServerClan(server)["resources"]["gold"]);
                Assert.Equal(0, StartTests.Logic.Clan.resources["gold"]);

                // The member's gems (4 of its 20) end the upgrade's 10 minutes from the still
                // selected item's menu; the clan's log holds its speed-up.
                BuildingJobTests.TapMenuButton("SpeedUp");
                Assert.NotNull(StartTests.RunUntil(() => model.Level == 1 && model.State.stateId == "idle" ? model : null));
                Assert.Equal(1, (int)ServerClan(server)["map"]["items"]["1"]["level"]);
                // The bank holds the new level's capacity.
                Assert.Equal(4000, StartTests.Logic.Clan.resourceLimits["gold"]);
                var log = StartTests.Logic.Clan.speedupLogs.Single();
                Assert.Equal(new[] { StartTests.Logic.Data.self.userId, "MapItemUpgrade", "clanHeadquarters" }, new[] { log.userId, log.type, log.target });
                Assert.Equal(16, StartTests.Logic.Data.self.player.resources["real"]);
            }
        }

        [Fact]
        public void TheCarriersFactoryGivesTheBankItsIsotopesAtItsTickAndItsSpeedUpWithTheGemsShortOpensThePremiumMarket()
        {
            EngineHost.Reset();
            using (var server = GameServer.Start())
            {
                // At home the mine's speed-up (2 gems), the storage and the headquarters upgraded at
                // once (5 and 12) leave the player 1 gem.
                StartTests.BootToMainScreen();
                BuildingJobTests.TapUpgrade(GameObject.Find("goldGenerator_2"));
                BuildingJobTests.TapMenuButton("SpeedUp");
                EngineHost.Click(GameObject.Find("goldStorage_3"));
                BuildingJobTests.UpgradeAtOnce();
                EngineHost.Click(GameObject.Find("headquarters_1"));
                BuildingJobTests.UpgradeAtOnce();
                CarrierWithTheBanksOilFull(server, "1300");
                BuyTheFactory();
                var bank = StartTests.Logic.Clan.resources;
                Assert.False(bank.ContainsKey("iso"));

                // A tick (factoryTickTimeout, 5 s) after it stands, the factory's rate of 10
                // isotopes goes to the bank.
                Assert.NotNull(StartTests.RunUntil(() => bank.ContainsKey("iso") ? bank : null));
                Assert.Equal(10, bank["iso"]);
                Assert.Equal(10, (int)ServerClan(server)["resources"]["iso"]);

                // The still selected factory upgraded with the bank's other 500 gold: its speed-up
                // asks 2 gems, and the question's OK opens the premium market with the tiles it has
                // at home, spends nothing and logs no exception.
                BuildingJobTests.Upgrade(BuildingJobTests.OpenUpgrade());
                BuildingJobTests.TapMenuButton("SpeedUp");
                var market = StartTests.RunUntil(() => Object.FindObjectOfType<ScreenMarket>());
                Assert.Equal(MarketType.Premium, market.Type);
                Assert.Equal(new[] { "goldChest", "free_chest", "shield_1", "real_1" }, market.GetComponentsInChildren<PremiumElement>().Select(tile => tile.name));
                Assert.Equal(1, StartTests.DataCenter.PlayerModel.Resources.GetResource("real"));
                Assert.DoesNotMatch("Exception: ", ClanWarJobTests.GameLog());
            }
        }
    }
}

using System.Linq;
using System.Text.Json.Nodes;
using Evtedor.Gui.Controllers;
using Evtedor.Gui.Controllers.Clans;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Models;
using Evtedor.Views.Carrier;
using Evtedor.Views.Common;
using LocalServer;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace Evtedor.Tests
{
    /// <summary>
    /// The clan's carrier as a base, from the started game, by taps: its decks opened by the
    /// cleaner, its items moved, a hero on it taken off.
    /// </summary>
    [Collection("Engine")]
    public class CarrierJobTests
    {
        // The player's open clan, whose carrier another member, made its officer, pays, giving
        // the bank that much gold over the carrier's 500.
        private static JsonNode PayTheCarrier(GameServer server, int bankGold)
        {
            StartTests.EndTutorial();
            ClanJobTests.MakeOpenClan("Wolves");
            JsonNode member;
            var memberId = ClanJobTests.JoinOther(server, out member);
            ClanJobTests.ChooseRole(ClanJobTests.MemberRow(memberId), "officer");
            Assert.NotNull(StartTests.RunUntil(() => StartTests.Logic.Clan.members[memberId].role == "officer" ? StartTests.Logic.Clan : null));
            ClanJobTests.Run(server, member, "donateResources", "[{\"gold\":" + (500 + bankGold) + "},false,false]");
            ClanJobTests.Run(server, member, "createCarrier", "[]");
            return member;
        }

        // The player on the clan's carrier, from the carrier's cell of the global map.
        private static void GoToTheCarrier()
        {
            ClanJobTests.SaveClanSettings();
            Assert.NotNull(StartTests.RunUntil(() => StartTests.Logic.Clan.map));
            ClanJobTests.TapGoToCarrier();
            Assert.NotNull(StartTests.RunUntil(() => Object.FindObjectOfType<ScreenCarrierMain>()));
        }

        private static ClanCarrierDeck Deck(int number)
        {
            return StartTests.DataCenter.LocationView.CarrierData.transform.Find("Decks/" + number).GetComponent<ClanCarrierDeck>();
        }

        // An opened deck hides its cover.
        private static bool Opened(int number)
        {
            return !Deck(number).transform.Find("_mesh").gameObject.activeSelf;
        }

        private static IMapItemModel Model(GameObject item)
        {
            return ((IMapItemView)item.GetComponent<MapItemBase>()).Model;
        }

        [Fact]
        public void TheNextDecksMarketBuysTheCleanersLevelWithTheBanksGoldWhichOpensTheDeck()
        {
            EngineHost.Reset();
            using (var server = GameServer.Start())
            {
                StartTests.BootToMainScreen();
                var member = PayTheCarrier(server, 100);
                GoToTheCarrier();

                // The cleaner's first level has cleared the first deck; the second is the next.
                Assert.NotNull(StartTests.RunUntil(() => Opened(1) ? Deck(1) : null));
                Assert.False(Opened(2));
                Assert.False(Opened(3));

                // The locked deck says so; the next deck opens the clan's support market.
                EngineHost.Click(Deck(3).gameObject);
                Assert.Contains("_alertText \"carrier_locked_deck_warring\"", EngineHost.DescribeScreen());
                EngineHost.Click(Deck(2).gameObject);
                var market = StartTests.RunUntil(() => Object.FindObjectOfType<ScreenMarket>());
                Assert.Equal(MarketType.ClanSupport, market.Type);

                // Its cleaner card buys the cleaner's next level, paid by the bank's 100 gold,
                // which clears the second deck.
                var card = market.GetComponentsInChildren<MarketElement>().Single(e => e.DefId == "carrierCleaner");
                EngineHost.Click(card.gameObject);
                var cleaner = GameObject.Find("carrierCleaner_2");
                Assert.NotNull(StartTests.RunUntil(() => Opened(2) ? cleaner : null));
                Assert.Equal(1, Model(cleaner).Level);
                Assert.Equal(0, (int)server.World.Clans.Get(StartTests.Logic.Clan.id)["resources"]["gold"]);
                Assert.False(Opened(3));

                // The cleaner's last level needs the headquarters' next: once the member's 1200
                // gold have paid its upgrade (ended with the player's gems), the third deck's card
                // buys it with the bank's 200 gold, which clears the third deck. Its upgrade opens
                // the clan's dialog, whose price is the bank's, not the player's short gold.
                ClanJobTests.Run(server, member, "donateResources", "[{\"gold\":1200},true,false]");
                Assert.NotNull(StartTests.RunUntil(() => StartTests.Logic.Clan.resources["gold"] == 1200 ? StartTests.Logic.Clan : null));
                var headquarters = GameObject.Find("clanHeadquarters_1");
                EngineHost.Click(headquarters);
                var dialog = Assert.IsType<ClanUpgradeDialog>(BuildingJobTests.OpenUpgrade());
                Assert.True(StartTests.DataCenter.PlayerModel.Resources.GetResource("gold") < 1000);
                Assert.Equal(Color.white, dialog.GetComponentInChildren<PriceElement>().GetComponentInChildren<UnityEngine.UI.Text>().color);
                BuildingJobTests.Upgrade(dialog);
                BuildingJobTests.TapMenuButton("SpeedUp");
                Assert.NotNull(StartTests.RunUntil(() => Model(headquarters).Level == 1 && Model(headquarters).State.stateId == "idle" ? headquarters : null));
                EngineHost.Click(Deck(3).gameObject);
                market = StartTests.RunUntil(() => Object.FindObjectOfType<ScreenMarket>());
                EngineHost.Click(market.GetComponentsInChildren<MarketElement>().Single(e => e.DefId == "carrierCleaner").gameObject);
                Assert.NotNull(StartTests.RunUntil(() => Opened(3) ? cleaner : null));
                Assert.Equal(2, Model(cleaner).Level);
                Assert.Equal(0, (int)server.World.Clans.Get(StartTests.Logic.Clan.id)["resources"]["gold"]);
            }
        }

        [Fact]
        public void TheClanHeadquartersDraggedOnTheCarrierMovesThereOnTheClansMapAndTheBackButtonLeadsToTheGlobalMapAndFromThereHome()
        {
            EngineHost.Reset();
            using (var server = GameServer.Start())
            {
                StartTests.BootToMainScreen();
                PayTheCarrier(server, 0);
                GoToTheCarrier();

                var headquarters = GameObject.Find("clanHeadquarters_1");
                EngineHost.Click(headquarters);
                BuildingJobTests.Drag(headquarters, new Vector2(6f, 6f));

                Assert.NotNull(StartTests.RunUntil(() => Model(headquarters).Coords == new Vector2(16f, 16f) ? headquarters : null));
                Assert.Equal(16, StartTests.Logic.Clan.map.items[1].coords.x);
                Assert.Equal(16, (int)server.World.Clans.Get(StartTests.Logic.Clan.id)["map"]["items"]["1"]["coords"]["x"]);

                // The carrier's screen: its locked deck shows an alert, its clans button opens the
                // clan's info, its back button leads to the global map.
                EngineHost.Click(Deck(3).gameObject);
                var screen = Object.FindObjectOfType<ScreenCarrier>();
                EngineHost.Click(screen.transform.Find("ClansButton").gameObject);
                Assert.NotNull(StartTests.RunUntil(() => Object.FindObjectOfType<ClanInfoDialog>()));
                EngineHost.Click(screen.transform.Find("BackButton").gameObject);
                Assert.NotNull(StartTests.RunUntil(() => Object.FindObjectOfType<ScreenCarrier>() == null ? Object.FindObjectOfType<ScreenGlobal>() : null));

                // There the home cell's go-home button shows the base again, the carrier left.
                Assert.NotNull(GlobalMapJobTests.GoHome());
                Assert.NotNull(GameObject.Find("headquarters_1"));
                Assert.Null(GameObject.Find("clanHeadquarters_1"));

                // Back on the carrier, the locked deck's alert is drawn over it and takes taps.
                ClanJobTests.TapGoToCarrier();
                Assert.NotNull(StartTests.RunUntil(() => Object.FindObjectOfType<ScreenCarrierMain>()));
                EngineHost.Click(Deck(3).gameObject);
                Assert.Contains("_alertText \"carrier_locked_deck_warring\"", EngineHost.DescribeScreen());
                var group = Object.FindObjectOfType<ScreenMessage>().GetComponent<CanvasGroup>();
                Assert.True(group == null || group.alpha == 1f && group.blocksRaycasts);
            }
        }

        [Fact]
        public void AMembersHeroPlacedOnTheCarrierIsTakenOffByTheLeaderFromItsMenu()
        {
            EngineHost.Reset();
            using (var server = GameServer.Start())
            {
                StartTests.BootToMainScreen();
                var member = PayTheCarrier(server, 0);
                GoToTheCarrier();
                ClanJobTests.Run(server, member, "placeCarrierHero", "[\"hero1\",0,0]");

                // The member's hero, placed while the player looks on, stands on the carrier; the
                // clan's next change, the member's oil in the bank, comes too.
                var place = StartTests.RunUntil(() => GameObject.Find("heroPlace_3"));
                Assert.Equal("hero1", StartTests.Logic.Clan.heroes[(string)member["userId"]].heroId);
                ClanJobTests.Run(server, member, "donateResources", "[{\"oil\":10},false,false]");
                Assert.NotNull(StartTests.RunUntil(() => StartTests.Logic.Clan.resources.ContainsKey("oil") && StartTests.Logic.Clan.resources["oil"] == 10 ? StartTests.Logic.Clan : null));

                // Its menu, up as the new place comes, has the leader's remove, which takes it off
                // the carrier.
                BuildingJobTests.TapMenuButton("Cancel");
                Assert.NotNull(StartTests.RunUntil(() => StartTests.Logic.Clan.heroes.ContainsKey((string)member["userId"]) ? null : place));
                Assert.Null(GameObject.Find("heroPlace_3"));
                Assert.Null(server.World.Clans.Get(StartTests.Logic.Clan.id)["heroes"][(string)member["userId"]]);
            }
        }
    }
}

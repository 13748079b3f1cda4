using Evtedor.Gui.Controllers;
using Evtedor.Gui.Controllers.PreviewScreens;
using LocalServer;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

namespace Evtedor.Tests
{
    /// <summary>
    /// The clan war's screens from the started game, by taps: the ships' popups of the war's map,
    /// the previews they open, the enemy carrier attacked, the way home from the war's map, the
    /// carrier screen's matchmaking stopped.
    /// </summary>
    [Collection("Engine")]
    public class ClanWarScreenJobTests
    {
        // A tap on a ship of the war's map (under its fleet, Good or Evil): its popup.
        private static GameObject ShipPopup(GameObject map, string ship, string popup)
        {
            EngineHost.Click(map.transform.Find("ClanBattleLevel(Clone)/" + ship).gameObject);
            return StartTests.RunUntil(() => GameObject.Find(popup));
        }

        [Fact]
        public void TheEnemyCarrierIsAttackedFromItsPopupAndPreviewAndTheBattleIsCountedInTheWar()
        {
            EngineHost.Reset();
            using (var server = GameServer.Start())
            {
                StartTests.BootToMainScreen();
                var map = ClanJobTests.WarMap(ClanJobTests.ClansAtWar(server));
                var userId = StartTests.Logic.Data.self.userId;
                // The scout stage has no attacks: the first period's come with the defs' time.
                Assert.NotNull(StartTests.RunUntil(() => StartTests.Logic.Clan.war.stage == "firstPeriod" ? StartTests.Logic.Clan : null));
                var health = StartTests.Logic.Clan.war.enemyCarrierHealth;

                // The enemy carrier's popup leads to its preview, whose attack button starts the battle.
                var popup = ShipPopup(map, "Evil/HeavyShip(Clone)", "HeavyShipGlobalItemPopup");
                EngineHost.Click(popup.transform.Find("_buttonsBlock/_visitButton").gameObject);
                var preview = StartTests.RunUntil(() => Object.FindObjectOfType<ScreenClanPreview>());
                Assert.True(GameStateManager.GameState.IsClan);
                EngineHost.Click(preview.transform.Find("AttackButton").gameObject);
                EngineHost.Click(StartTests.RunUntil(() => GameObject.Find("Squad1")));
                BattleClientTests.TapGround(new Vector2(2, 12));
                Time.timeScale = 100;
                var dialog = StartTests.RunUntil(() => Object.FindObjectOfType<BattleEndDialog>());
                Assert.NotNull(dialog);

                // The carrier's health taken and the member's points, on the server and the client,
                // whose end dialog shows the points the battle earned.
                var clan = server.World.Clans.Get(StartTests.Logic.Clan.id);
                Assert.True(StartTests.RunUntilTheServerHolds(() => (int)clan["war"]["enemyCarrierHealth"] < health));
                Assert.NotNull(StartTests.RunUntil(() => StartTests.Logic.Clan.war.enemyCarrierHealth < health ? StartTests.Logic.Clan : null));
                var war = StartTests.Logic.Clan.war;
                var served = clan["war"];
                Assert.Equal((int)served["enemyCarrierHealth"], war.enemyCarrierHealth);
                Assert.True(war.members[userId].points > 0);
                Assert.Equal((int)served["members"][userId]["points"], war.members[userId].points);
                Assert.Equal(0, war.members[userId].attacksLeft["firstPeriod"]);
                Assert.Equal(war.members[userId].points.ToString(), dialog.transform.Find("_clanWarPointsEarned").GetComponent<Text>().text);
            }
        }

        [Fact]
        public void TheOwnShipsPopupOnTheWarMapTakesThePlayerHome()
        {
            EngineHost.Reset();
            using (var server = GameServer.Start())
            {
                StartTests.BootToMainScreen();
                var map = ClanJobTests.WarMap(ClanJobTests.ClansAtWar(server));

                // The player's ship leads its fleet; its popup's button is the way home.
                var popup = ShipPopup(map, "Good/1/LightShip(Clone)", "LightShipGlobalItemPopup");
                Assert.Equal("Rex", popup.transform.Find("_title").GetComponent<Text>().text);
                var button = popup.transform.Find("_buttonsContainer/_visitButton");
                Assert.Equal("Go home", button.Find("_buttonText").GetComponent<Text>().text);
                EngineHost.Click(button.gameObject);

                Assert.NotNull(StartTests.RunUntil(() => Object.FindObjectOfType<ScreenLocal>()));
                Assert.False(GameStateManager.GameState.IsClanGlobalMap);
                Assert.Null(GameObject.Find("ClanGlobalMap"));
            }
        }

        [Fact]
        public void TheCarriersMatchmakingPanelStopsLookingForAnEnemy()
        {
            EngineHost.Reset();
            using (var server = GameServer.Start())
            {
                StartTests.BootToMainScreen();
                StartTests.EndTutorial();
                ClanJobTests.MakeOpenClan("Wolves");
                ClanJobTests.ContributeTheCarriersGold();
                EngineHost.Click(StartTests.RunUntil(() => GameObject.Find("_purchaseButton")));
                var carrier = StartTests.RunUntil(() => Object.FindObjectOfType<ScreenCarrierMain>());
                var clan = StartTests.Logic.Clan;
                var served = server.World.Clans.Get(clan.id);

                // No other clan looks for an enemy: the clan looks until it stops.
                ClanJobTests.Tap(carrier, "_matchmakingPanel/_startButton");
                Assert.NotNull(StartTests.RunUntil(() => clan.findingEnemy != null ? clan : null));
                ClanJobTests.Tap(carrier, "_matchmakingPanel/_stopButton");
                Assert.True(StartTests.RunUntilTheServerHolds(() => served["findingEnemy"] == null));
                Assert.NotNull(StartTests.RunUntil(() => clan.findingEnemy == null ? clan : null));
                Assert.Null(clan.war);
            }
        }
    }
}

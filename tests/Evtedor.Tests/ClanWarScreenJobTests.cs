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
    /// the previews they open, the way home from the war's map, the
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

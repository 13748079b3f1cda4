using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Evtedor.GlobalMap;
using Evtedor.Gui.Controllers;
using Evtedor.Gui.Controllers.BattleReports;
using Evtedor.Gui.Controllers.Elements;
using LocalServer;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace Evtedor.Tests
{
    /// <summary>
    /// The global map from the started game: opened by the base screen's back button, its cells
    /// (the placement grid of the start scene's GlobalMap) and the items on the open ones.
    /// </summary>
    [Collection("Engine")]
    public class GlobalMapJobTests : System.IDisposable
    {
        // The started game is cleared after each test, so its queue doesn't go on sending in the
        // frames later tests step.
        public void Dispose()
        {
            EngineHost.Reset();
        }

        // Starts the game on the shipped state as a new player of the server.
        private static GameServer Start()
        {
            EngineHost.Reset();
            return GameServer.Start();
        }

        // From the global map, the NPC's zone c4 (or another cell its NPC holds) attacked (with
        // another squad besides the first, if named) and won, and the end dialog closed: the zone
        // is the player's.
        private static GlobalMapItem WinTheNpcZone(string cellId = "c4", string otherSquad = null)
        {
            BattleClientTests.AttackTheEnemyFromTheMap(cellId, "npc_" + cellId, otherSquad: otherSquad);
            Assert.True(evtedor.battle.State.instance.result.victory);
            EngineHost.Click(GameObject.Find("CloseButton"));
            StartTests.RunUntil(() => Object.FindObjectOfType<ScreenGlobal>());
            var zone = StartTests.DataCenter.GlobalMapModel.GetOpenCell(cellId);
            Assert.True(zone.IsOwn);
            return zone;
        }

        // From the boot, the key c5 opened and won from its occupiers (by the first squad and ten
        // tanks hired on a new training ground, their training sped up for a gem): it is ruined.
        private static KeyMapItem WinTheKey()
        {
            ArmyJobTests.BuildATrainingGround();
            ArmyJobTests.HireTheGroundsSquad();
            BuildingJobTests.TapMenuButton("SpeedUp");
            TapBackToTheGlobalMap();
            TapCell(0, 1);
            EngineHost.Click(Shown("OpenButton"));
            StartTests.RunUntil(() => GameObject.Find("c5")?.GetComponent<KeyView>());
            return (KeyMapItem)WinTheNpcZone("c5", "Squad5");
        }

        // From the boot, past the new player's tutorial, the base screen's back button: the global
        // map's screen.
        internal static ScreenGlobal OpenGlobalMap()
        {
            StartTests.BootToMainScreen();
            StartTests.EndTutorial();
            return TapBackToTheGlobalMap();
        }

        internal static ScreenGlobal TapBackToTheGlobalMap()
        {
            var local = StartTests.RunUntil(() => Object.FindObjectOfType<ScreenLocal>());
            EngineHost.Click(local.transform.Find("BackButton").gameObject);
            return StartTests.RunUntil(() => Object.FindObjectOfType<ScreenGlobal>());
        }

        // From the global map, the home cell's go-home button: the base's screen.
        internal static ScreenLocal GoHome()
        {
            EngineHost.Click(Shown("c1"));
            EngineHost.Click(Shown("GoHomeButton"));
            return StartTests.RunUntil(() => Object.FindObjectOfType<ScreenLocal>());
        }

        // A tap on the map's ground at the grid cell of placement index (x, y).
        internal static void TapCell(int x, int y)
        {
            EngineHost.Click(GameObject.Find(x + "_" + y));
            EngineHost.Step();
        }

        internal static GameObject Shown(string name)
        {
            return StartTests.RunUntil(() => GameObject.Find(name));
        }

        [Fact]
        public void TheBaseScreensBackButtonOpensTheGlobalMapAndTheHomeCellLeadsBack()
        {
            using (Start())
            {
                Assert.NotNull(OpenGlobalMap());

                Assert.True(GameStateManager.GameState.IsGlobalMap);
                // The open cells' items stand on the map: the home, the enemy player's zone, the NPC's zone.
                Assert.NotNull(GameObject.Find("c1"));
                Assert.NotNull(GameObject.Find("c2"));
                Assert.NotNull(GameObject.Find("c4"));

                EngineHost.Click(GameObject.Find("c1"));
                EngineHost.Click(Shown("GoHomeButton"));

                Assert.NotNull(StartTests.RunUntil(() => Object.FindObjectOfType<ScreenLocal>()));
                Assert.True(GameStateManager.GameState.IsLocation);
            }
        }

        [Fact]
        public void ATappedCellNextToAnOpenOneOpensFromItsPopupAndAnOpenCellShowsNone()
        {
            using (var server = Start())
            {
                OpenGlobalMap();

                // c2, next to the home, is open: a tap shows no popup.
                TapCell(2, 1);
                Assert.Null(Object.FindObjectOfType<CellPopup>());

                // c3 (the mine above the home) opens from its popup, for its cost.
                var gold = StartTests.DataCenter.Data.self.player.resources["gold"];
                TapCell(1, 2);
                EngineHost.Click(Shown("OpenButton"));

                Assert.NotNull(StartTests.RunUntil(() => StartTests.DataCenter.GlobalMapModel.GetOpenCell("c3")));
                Assert.Equal(gold - 200, StartTests.DataCenter.Data.self.player.resources["gold"]);
                var player = server.World.FindPlayer(StartTests.DataCenter.PlayerModel.PlayerId);
                Assert.NotNull(StartTests.RunUntil(() => player.Commands.FirstOrDefault(c => (string)c["name"] == "openGlobalMapCell")));
                Assert.Equal(gold - 200, (int)player.State["self"]["player"]["resources"]["gold"]);
            }
        }

        // The fog's colour on the cell, as its texture holds it.
        private static Color FogOf(string cellId)
        {
            var fog = Object.FindObjectOfType<FogOfWar>();
            var texture = (Texture2D)typeof(FogOfWar).GetField("_fogTexture", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(fog);
            var coords = StartTests.DataCenter.Defs.globalMap.cells[cellId].coords;
            return texture.GetPixel(coords.x + texture.width / 2, coords.y + texture.height / 2);
        }

        [Fact]
        public void ACellSelectedAndLeftForAnOpenOneLosesItsSelectedFog()
        {
            using (Start())
            {
                OpenGlobalMap();
                var fog = FogOf("c3");

                // c3 tapped: its popup, and its fog turns to the selected colour.
                TapCell(1, 2);
                Assert.NotNull(Shown("OpenButton"));
                Assert.NotNull(StartTests.RunUntil(() => FogOf("c3") == Color.magenta ? "" : null));

                // The open c2 tapped: the selection goes, and c3's fog is back as it was.
                TapCell(2, 1);
                Assert.NotNull(StartTests.RunUntil(() => FogOf("c3") == fog ? "" : null));
            }
        }

        [Fact]
        public void AnNpcIsSpawnedOnThePlayersZoneOnceTheSpawnTimeHasCome()
        {
            using (var server = Start())
            {
                OpenGlobalMap();
                WinTheNpcZone();

                // The player comes back when the last spawn check is long ago.
                var userId = StartTests.DataCenter.PlayerModel.PlayerId;
                EngineHost.Reset();
                server.World.FindPlayer(userId).State["self"]["globalMap"]["lastSpawnTime"] = 1;
                StartTests.BootToMainScreen();
                TapBackToTheGlobalMap();

                var cell = StartTests.RunUntil(() => StartTests.DataCenter.GlobalMapModel.GetOpenCells().FirstOrDefault(c => c.CellId == "c4" && c.PlayerId == null));
                Assert.Equal("npc_c4", cell.NpcMapId);
                // The zone, the player's own before, shows the NPC's base.
                Assert.NotNull(StartTests.RunUntil(() => GameObject.Find("c4")?.GetComponent<NpcView>()));
            }
        }

        [Fact]
        public void AnExploredKeyCellIsHeldByItsOccupiers()
        {
            using (Start())
            {
                OpenGlobalMap();

                // c5, left of the home.
                TapCell(0, 1);
                EngineHost.Click(Shown("OpenButton"));

                var key = StartTests.RunUntil(() => StartTests.DataCenter.GlobalMapModel.GetOpenCell("c5") as KeyMapItem);
                Assert.Equal(KeyMapItem.OccupiedStateId, key.State.id);
                Assert.Equal("npc_c5", key.NpcMapId);
                Assert.NotNull(StartTests.RunUntil(() => GameObject.Find("c5")?.GetComponent<KeyView>()));

                // Its popup offers to preview and attack the occupiers' base.
                EngineHost.Click(GameObject.Find("c5"));
                Assert.NotNull(Shown("PreviewButton"));
                Assert.NotNull(Shown("AttackButton"));
            }
        }

        [Fact]
        public void AKeyWonIsRuinedAndRepairedFromItsPopup()
        {
            using (var server = Start())
            {
                var key = WinTheKey();

                // The key won is ruined: its popup offers no attack but the repair, for its 100 gold.
                Assert.Equal(KeyMapItem.RuinedStateId, key.State.id);
                var gold = StartTests.DataCenter.Data.self.player.resources["gold"];
                EngineHost.Click(Shown("c5"));
                Assert.Null(GameObject.Find("AttackButton"));
                EngineHost.Click(Shown("RepairButton"));
                Assert.Equal(KeyMapItem.RepairingStateId, key.State.id);
                Assert.Equal(gold - 100, StartTests.DataCenter.Data.self.player.resources["gold"]);

                // Its minute of repair is sped up for free from the popup: the key is the player's, at work.
                EngineHost.Click(Shown("c5"));
                EngineHost.Click(Shown("SpeedUpButton"));
                Assert.Equal(KeyMapItem.IdleStateId, key.State.id);
                // So it is on the server, once the queue's ping (a second a frame) sends the commands.
                var player = server.World.FindPlayer(key.PlayerId);
                Assert.True(StartTests.RunUntilTheServerHolds(() => (string)player.State["self"]["globalMap"]["openCells"]["c5"]["state"]["id"] == "idle"));
            }
        }

        [Fact]
        public void AKeysRepairEndsInAReportWhoseCardNamesTheKey()
        {
            using (var server = Start())
            {
                var key = WinTheKey();
                EngineHost.Click(Shown("c5"));
                EngineHost.Click(Shown("RepairButton"));
                EngineHost.Click(Shown("c5"));
                EngineHost.Click(Shown("SpeedUpButton"));
                Assert.Equal(KeyMapItem.IdleStateId, key.State.id);
                // The repair's end writes its report, on the server too.
                var player = server.World.FindPlayer(key.PlayerId);
                Assert.True(StartTests.RunUntilTheServerHolds(() => player.State["self"]["battleReports"].AsObject().Any(r => (string)r.Value["type"] == "repair" && (string)r.Value["targetCellId"] == "c5")));

                // At home, the reports list holds the repair's report; its card names the key.
                GoHome();
                EngineHost.Click(StartTests.RunUntil(() => GameObject.Find("BattleReportsButton")));
                var cell = StartTests.RunUntil(() => Object.FindObjectOfType<BattleReportCell>());
                Assert.Equal("repair", cell.Data.type);
                EngineHost.Click(cell.gameObject);
                var card = StartTests.RunUntil(() => Object.FindObjectOfType<BattleReportInfoRepair>());
                // One arrow shows, the other stays hidden as the card's code expects.
                Assert.True(card.transform.Find("ArrowLeft").gameObject.activeSelf);
                Assert.False(card.transform.Find("ArrowDown").gameObject.activeSelf);
                Assert.Contains("_title \"" + Elravan.Locale.Locale.TryGet("repair_finished_key_c5") + "\"", EngineHost.DescribeScreen());
            }
        }

        [Fact]
        public void TheEnemyOfAnOpenCellIsChangedFromItsPopupForAnotherPlayerOfTheServer()
        {
            using (var server = Start())
            {
                OpenGlobalMap();
                // Another player the server holds, besides the game's own and the cell's enemy.
                var other = server.World.FindPlayer((string)server.World.Handle("/auth", new Dictionary<string, string>())["userId"]);

                EngineHost.Click(GameObject.Find("c2"));
                EngineHost.Click(Shown("ChangeEnemyButton"));

                var cell = StartTests.RunUntil(() => StartTests.DataCenter.GlobalMapModel.GetOpenCells().FirstOrDefault(c => c.CellId == "c2" && c.PlayerId == other.UserId));
                Assert.NotNull(cell);
                Assert.Equal(other.MapId, cell.PlayerMapId);
                Assert.NotNull(StartTests.RunUntil(() => GameObject.Find("c2")?.GetComponent<EnemyPlayerView>()));

                // The next change waits for the period from this one: the cell's popup doesn't offer it.
                EngineHost.Click(GameObject.Find("c2"));
                Assert.NotNull(Shown("AttackButton"));
                Assert.Null(GameObject.Find("ChangeEnemyButton"));
            }
        }

        [Fact]
        public void AMineWonInBattleIsThePlayersFromTheBattlesEndAndTheGameGoesToIt()
        {
            using (var server = Start())
            {
                OpenGlobalMap();
                TapCell(1, 2);
                EngineHost.Click(Shown("OpenButton"));
                // The server's matchmaking gives the opened mine its map, nobody's yet.
                var mapId = StartTests.RunUntil(() => StartTests.DataCenter.GlobalMapModel.GetOpenCell("c3")?.PlayerMapId);

                BattleClientTests.AttackTheEnemyFromTheMap("c3", mapId);
                Assert.True(evtedor.battle.State.instance.result.victory);
                EngineHost.Click(GameObject.Find("CloseButton"));

                Assert.NotNull(StartTests.RunUntil(() => Object.FindObjectOfType<ScreenMine>()));
                Assert.True(GameStateManager.GameState.IsOurMine);
                var mine = StartTests.DataCenter.GlobalMapModel.GetOpenCell("c3");
                Assert.Equal(StartTests.DataCenter.PlayerModel.PlayerId, mine.PlayerId);
                // The server holds it from the battle's end, and the client has that time.
                var held = server.World.FindPlayer(mine.PlayerId).State["self"]["globalMap"]["openCells"]["c3"];
                Assert.Equal((long)held["takeoverTime"], StartTests.RunUntil(() => mine.LastTributeTime != 0 ? (object)mine.LastTributeTime : null));

                // Back on the map, the mine's popup offers to go to it, as the player's own.
                EngineHost.Click(Object.FindObjectOfType<ScreenMine>().transform.Find("BackButton").gameObject);
                Assert.NotNull(StartTests.RunUntil(() => Object.FindObjectOfType<ScreenGlobal>()));
                EngineHost.Click(Shown("c3"));
                Assert.NotNull(Shown("GoHomeButton"));
                Assert.Null(GameObject.Find("AttackButton"));
            }
        }

        [Fact]
        public void AZoneWonIsThePlayersAndTheGoldBarsTooltipCountsItsTribute()
        {
            using (var server = Start())
            {
                OpenGlobalMap();
                var zone = WinTheNpcZone();

                Assert.Equal(1, zone.TakeCount);
                var held = server.World.FindPlayer(zone.PlayerId).State["self"]["globalMap"]["openCells"]["c4"];
                Assert.Equal(zone.PlayerId, (string)held["playerId"]);
                Assert.NotNull(held["takeoverTime"]);

                GoHome();
                EngineHost.Click(StartTests.RunUntil(() => GameObject.Find("_gold")));

                // One zone of the player's own: the first row of the gold tributes table.
                Assert.Contains("_rateOtherSubfield \"100\"", EngineHost.DescribeScreen());
            }
        }

        [Fact]
        public void BackHomeFromABattleTheGoldMinesMenuCollectsItsGold()
        {
            using (var server = Start())
            {
                OpenGlobalMap();
                WinTheNpcZone();
                GoHome();

                // The base loaded on the way home: a tap selects the mine, its menu's button collects,
                // on the client and, once the queue sends it, on the server.
                var player = server.World.FindPlayer(StartTests.DataCenter.PlayerModel.PlayerId);
                var gold = StartTests.DataCenter.Data.self.player.resources["gold"];
                var held = (int)player.State["self"]["player"]["resources"]["gold"];
                EngineHost.Click(GameObject.Find("goldGenerator_2"));
                BuildingJobTests.TapMenuButton("CollectGold");
                Assert.True(StartTests.DataCenter.Data.self.player.resources["gold"] > gold);
                Assert.True(StartTests.RunUntilTheServerHolds(() => (int)player.State["self"]["player"]["resources"]["gold"] > held));
            }
        }
    }
}

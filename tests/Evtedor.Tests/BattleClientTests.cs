using System;
using System.Collections.Generic;
using System.Linq;
using evtedor.battle;
using Evtedor.Battle;
using Evtedor.Battle.Fx;
using Evtedor.Battle.Initialization;
using Evtedor.Gui.Controllers;
using Evtedor.Gui.Controllers.BattleReports;
using Evtedor.Gui.Controllers.PreviewScreens;
using haxe.ds;
using LocalServer;
using Evtedor.Views.Behaviours;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;
using Object = UnityEngine.Object;

namespace Evtedor.Tests
{
    /// <summary>
    /// The client's side of a battle: from the started game, a cell battle loads over the served
    /// states, the battle tool does the player's taps in it, and a replay reads the battle back.
    /// The rules tests use a rifle squad against an HQ and a turret, on blank placeholder prefabs.
    /// </summary>
    [Collection("Engine")]
    public class BattleClientTests
    {
        private class DataProvider : IBattleDataProvider
        {
            public Defs Defs { get; set; }
            public InitState InitState { get; set; }
        }

        private static DataProvider MakeBattle(int energy)
        {
            var defs = new Defs();
            var zone = new ContourDef();
            zone.verts = new haxe.root.Array(new object[] { new Vec2(0, 0), new Vec2(10, 0), new Vec2(10, 40), new Vec2(0, 40) });
            var map = new MapDef { prefab = "Locations/island", deploy = new[] { zone }, selfdeployed = new haxe.root.Array() };
            defs.maps = new StringMap();
            defs.maps.set("island", map);
            defs.actions = new StringMap();
            defs.actions.set("deploy", new ActionDef { cost = 100, delay = 500 });
            var rifle = new UnitDef { prefab = "rifle", type = "Infantry", cellSize = 8, speed = 32, rangeMin = 24, period = 1000, targetUpdatePeriod = 500 };
            rifle.levels = new IntMap();
            rifle.levels.set(0, new UnitLevelDef { health = 100, damage = 20 });
            defs.units = new StringMap();
            defs.units.set("rifle", rifle);
            defs.heroes = new StringMap();
            defs.skills = new StringMap();
            defs.objects = new StringMap();
            foreach (var type in new[] { "HQ", "Turret" })
            {
                var def = new MapObjectDef { type = type, size = 2, rangeMax = type == "HQ" ? 0 : 64, period = 1000 };
                def.levels = new IntMap();
                def.levels.set(0, new MapObjectLevelDef { prefab = type, health = 300, damage = type == "HQ" ? 0 : 50 });
                defs.objects.set(type, def);
            }

            var init = new InitState { mapId = "island", energy = energy, actions = new StringMap(), heroes = new haxe.root.Array() };
            init.objects = new haxe.root.Array(new object[]
            {
                new ObjectState { id = 1, def = "HQ", x = 20, y = 10, state = "idle" },
                new ObjectState { id = 2, def = "Turret", x = 20, y = 14, state = "idle" }
            });
            init.squads = new haxe.root.Array(new object[] { new SquadState { id = 7, def = "rifle", count = 12 } });
            return new DataProvider { Defs = defs, InitState = init };
        }

        // A tap on the battle's ground at a point (in cells), as the location's click handler takes it.
        internal static void TapGround(Vector2 at)
        {
            var data = new PointerEventData(EventSystem.current);
            data.pointerPressRaycast = new RaycastResult { worldPosition = new Vector3(at.x, 0, at.y) };
            ExecuteEvents.Execute(Object.FindObjectOfType<LevelEventHandler>().gameObject, data, ExecuteEvents.pointerClickHandler);
        }

        // From the boot, the new player previews the base of the enemy of its open cell c2 (the
        // server's player "enemy", its map "enemyMap") from the cell's popup and attacks it from the
        // preview: squad 1's button and the ground in the location's deploy zone are tapped, and the
        // battle runs to its end dialog.
        private static BattleEndDialog AttackTheEnemy()
        {
            GlobalMapJobTests.OpenGlobalMap();
            return AttackTheEnemyFromTheMap();
        }

        internal static BattleEndDialog AttackTheEnemyFromTheMap(string cellId = "c2", string mapId = "enemyMap", bool retreat = false, string squad = "Squad1", string otherSquad = null)
        {
            EngineHost.Click(GameObject.Find(cellId));
            EngineHost.Click(StartTests.RunUntil(() => GameObject.Find("PreviewButton")));
            var preview = StartTests.RunUntil(() => Object.FindObjectOfType<ScreenCellPreview>());
            Assert.Equal(mapId, StartTests.RunUntil(() => StartTests.DataCenter.Data.map?.id));
            return AttackFromThePreview(preview, retreat, squad, otherSquad);
        }

        private static BattleEndDialog AttackFromThePreview(Component preview, bool retreat = false, string squad = "Squad1", string otherSquad = null)
        {
            BattleVisualizer battle = null;
            GameStateManager.SwitchComplete += visualizer => battle = visualizer;
            Attack(preview);
            Assert.NotNull(StartTests.RunUntil(() => battle));

            BattleActionClickResult tap = BattleActionClickResult.Unknown;
            battle.BattleTool.ActionExecuted += (action, result, arg) => tap = result;
            foreach (var name in new[] { squad, otherSquad }.Where(name => name != null))
            {
                EngineHost.Click(GameObject.Find(name));
                TapGround(new Vector2(2, 12));
                Assert.Equal(BattleActionClickResult.Success, tap);
            }
            if (retreat)
            {
                EngineHost.Click(GameObject.Find("RetreatButton"));
            }

            // The battle's clock follows real time at the game's time scale.
            Time.timeScale = 100;
            return StartTests.RunUntil(() => Object.FindObjectOfType<BattleEndDialog>());
        }

        // The preview screen's attack button starts the battle.
        private static void Attack(Component preview)
        {
            EngineHost.Click(StartTests.RunUntil(() => preview.transform.Find("AttackButton")).gameObject);
        }

        [Fact]
        public void ABattleStartedOnTheGlobalMapIsPlayedFromTheDeployToItsEndAndBack()
        {
            EngineHost.Reset();
            using (var server = GameServer.Start())
            {
                var dialog = AttackTheEnemy();

                Assert.NotNull(dialog);
                Assert.True(State.instance.result.victory);
                // The tanks lost in it are gone from the squad, on the server too.
                var lost = ((SquadResult)State.instance.result.squads.get(1)).losses.units;
                Assert.True(lost > 0);
                Assert.Equal(10 - lost, StartTests.DataCenter.SquadsModel.Squads[1].count);
                var self = server.World.FindPlayer(StartTests.DataCenter.PlayerModel.PlayerId).State["self"];
                Assert.Equal(10 - lost, (int)self["squads"]["1"]["units"]["count"]);
                // The battle's end reached the server, which freed the enemy's map and told the enemy.
                var enemy = server.World.FindPlayer("enemy");
                Assert.Null(enemy.LockedBy);
                Assert.Contains(enemy.PendingServices, service => (string)service["type"] == "battleResult");

                // Closing the dialog goes back to the global map, where the zone won is the
                // player's: the enemy's item is gone from it.
                EngineHost.Click(GameObject.Find("CloseButton"));
                Assert.NotNull(StartTests.RunUntil(() => Object.FindObjectOfType<ScreenGlobal>()));
                Assert.True(StartTests.DataCenter.GlobalMapModel.GetOpenCell("c2").IsOwn);
                Assert.Null(GameObject.Find("c2"));
            }
        }

        // A player plays on its device past the tutorial; another player attacks it from its cell
        // c2, whose enemy it changes to that player; the attacked player starts the game again:
        // the attacker's id.
        private static string AttackedPlayerStartsAgain(GameServer server)
        {
            PlayerPrefs.DeleteKey("userId");
            StartTests.BootToMainScreen();
            StartTests.EndTutorial();
            var defender = server.World.FindPlayer(StartTests.DataCenter.Data.self.userId);
            StartTests.RunUntil(() => defender.Commands.Find(c => (string)c["name"] == "setPlayerName"));

            EngineHost.Reset();
            PlayerPrefs.DeleteKey("userId");
            GlobalMapJobTests.OpenGlobalMap();
            EngineHost.Click(GameObject.Find("c2"));
            EngineHost.Click(StartTests.RunUntil(() => GameObject.Find("ChangeEnemyButton")));
            StartTests.RunUntil(() => StartTests.DataCenter.GlobalMapModel.GetOpenCell("c2")?.PlayerId == defender.UserId ? defender : null);
            AttackTheEnemyFromTheMap("c2", defender.MapId);
            EngineHost.Click(GameObject.Find("CloseButton"));
            var attackerId = StartTests.DataCenter.Data.self.userId;

            EngineHost.Reset();
            PlayerPrefs.SetString("userId", defender.UserId);
            StartTests.BootToMainScreen();
            return attackerId;
        }

        // The reports list, opened from the base's main screen, and its card of the attack.
        private static void OpenTheReport()
        {
            EngineHost.Click(StartTests.RunUntil(() => GameStateManager.GameState.IsLocation ? GameObject.Find("BattleReportsButton") : null));
            EngineHost.Click(StartTests.RunUntil(() => Object.FindObjectOfType<BattleReportCell>()).gameObject);
        }

        [Fact]
        public void TheAttackedPlayerFindsTheReportOfTheAttackAndItsReplay()
        {
            EngineHost.Reset();
            using (var server = GameServer.Start())
            {
                // The attacked player does nothing: the answer to the game's ping brings the
                // battle's result, and the gold the attacker took goes.
                var attackerId = AttackedPlayerStartsAgain(server);
                var self = StartTests.DataCenter.Data.self;
                var gold = self.player.resources["gold"];
                Time.timeScale = 100;
                var reports = self.battleReports;
                Assert.NotNull(StartTests.RunUntil(() => reports.Count > 0 ? reports : null));
                var report = Assert.Single(reports.Values);
                Assert.Equal("player", report.type);
                Assert.Equal(attackerId, report.aggressorId);
                Assert.True(report.success);
                Assert.True(report.canRevenge);
                Assert.True(report.lostResources["gold"] > 0);
                Assert.Equal(gold - report.lostResources["gold"], self.player.resources["gold"]);

                // The reports list shows the attack; its card's replay button loads the replay the
                // server kept and plays the battle again.
                OpenTheReport();
                // The list's cell names the attacked base in its title.
                var title = Object.FindObjectOfType<BattleReportCell>().transform.Find("_text").GetComponent<UnityEngine.UI.Text>();
                Assert.Equal("Player base: attack succeeded", title.text);
                // The won attack's card shows one arrow and no share offer.
                var card = StartTests.RunUntil(() => Object.FindObjectOfType<BattleReportInfo>());
                Assert.True(card.transform.Find("ArrowLeft").gameObject.activeSelf);
                Assert.False(card.transform.Find("ArrowDown").gameObject.activeSelf);
                Assert.False(card.transform.Find("ShareButton").gameObject.activeSelf);
                EngineHost.Click(StartTests.RunUntil(() => GameObject.Find("ReplayButton")));
                Assert.NotNull(StartTests.RunUntil(() => Object.FindObjectOfType<ScreenReplay>()));
                Assert.True(StartTests.RunUntil(() => State.instance.result).victory);
            }
        }

        [Fact]
        public void ARevengeWonFromTheReportShowsTheRevengedCardAndOffersNoOther()
        {
            EngineHost.Reset();
            using (var server = GameServer.Start())
            {
                AttackedPlayerStartsAgain(server);
                var reports = StartTests.DataCenter.Data.self.battleReports;
                Time.timeScale = 100;
                var report = StartTests.RunUntil(() => reports.Values.FirstOrDefault());

                // The report's revenge button previews the attacker's base, and the preview's
                // attack takes revenge and wins it.
                OpenTheReport();
                EngineHost.Click(StartTests.RunUntil(() => GameObject.Find("RevengeButton")));
                var preview = StartTests.RunUntil(() => Object.FindObjectOfType<ScreenRevengePreview>());
                Assert.Equal(report.aggressorMapId, StartTests.RunUntil(() => StartTests.DataCenter.Data.map?.id));
                AttackFromThePreview(preview);
                Assert.True(State.instance.result.victory);
                EngineHost.Click(GameObject.Find("CloseButton"));

                // The report shows the revenged card now, and no revenge.
                OpenTheReport();
                Assert.NotNull(StartTests.RunUntil(() => Object.FindObjectOfType<BattleReportInfoRevenged>()));
                Assert.Null(GameObject.Find("RevengeButton"));
                Assert.False(report.canRevenge);
                var defender = server.World.FindPlayer(StartTests.DataCenter.Data.self.userId);
                Assert.True((bool)StartTests.RunUntil(() => defender.State["self"]["battleReports"][report.id.ToString()]["successfullRevenge"]));
            }
        }

        // From the global map, the NPC's base on c4 attacked from the cell's popup: the battle.
        private static BattleVisualizer AttackTheNpcFromItsPopup()
        {
            BattleVisualizer battle = null;
            GameStateManager.SwitchComplete += visualizer => battle = visualizer;
            EngineHost.Click(GameObject.Find("c4"));
            EngineHost.Click(StartTests.RunUntil(() => GameObject.Find("AttackButton")));
            return StartTests.RunUntil(() => battle);
        }

        [Fact]
        public void AnAttackTakesTheFeeOfThePlayersLevel()
        {
            EngineHost.Reset();
            using (var server = GameServer.Start())
            {
                GlobalMapJobTests.OpenGlobalMap();
                var gold = StartTests.DataCenter.Data.self.player.resources["gold"];
                Assert.NotNull(AttackTheNpcFromItsPopup());

                // 10 gold at the first level, on the server too.
                Assert.Equal(gold - 10, StartTests.DataCenter.Data.self.player.resources["gold"]);
                var player = server.World.FindPlayer(StartTests.DataCenter.Data.self.userId);
                Assert.NotNull(StartTests.RunUntil(() => (int)player.State["self"]["player"]["resources"]["gold"] == gold - 10 ? player : null));
            }
        }

        [Fact]
        public void ABattlesRewardPastTheNpcMapsStorageIsTheSameOnTheServer()
        {
            EngineHost.Reset();
            using (var server = GameServer.Start())
            {
                // The full mine's 500 gold make 2000, the storage of the NPC's level-0 headquarters;
                // the reward of the won battle on c4 takes the gold past it (the player's own 5000).
                StartTests.BootToMainScreen();
                StartTests.EndTutorial();
                BuildingJobTests.CollectTheFullGoldMine();
                GlobalMapJobTests.TapBackToTheGlobalMap();
                AttackTheEnemyFromTheMap("c4", "npc_c4");
                Assert.True(State.instance.result.victory);
                var gold = StartTests.DataCenter.Data.self.player.resources["gold"];
                Assert.True(gold > 2000);

                var player = server.World.FindPlayer(StartTests.DataCenter.Data.self.userId);
                Assert.True(StartTests.RunUntilTheServerHolds(() => player.Commands.Exists(command => (string)command["name"] == "battleEnd")));
                Assert.Equal(gold, (int)player.State["self"]["player"]["resources"]["gold"]);
            }
        }

        [Fact]
        public void AnNpcBaseAttackedAndLeftByTheRetreatButtonIsLost()
        {
            EngineHost.Reset();
            using (GameServer.Start())
            {
                GlobalMapJobTests.OpenGlobalMap();
                Assert.NotNull(AttackTheNpcFromItsPopup());

                EngineHost.Click(GameObject.Find("Squad1"));
                TapGround(new Vector2(2, 12));
                EngineHost.Click(GameObject.Find("RetreatButton"));

                var dialog = StartTests.RunUntil(() => Object.FindObjectOfType<BattleEndDialog>());
                Assert.NotNull(dialog);
                Assert.False(State.instance.result.victory);
                EngineHost.Click(GameObject.Find("CloseButton"));
                Assert.NotNull(StartTests.RunUntil(() => Object.FindObjectOfType<ScreenGlobal>()));
            }
        }

        [Fact]
        public void BattleToolSaysWhyATapDidNothing()
        {
            var battle = MakeBattle(50);
            new State(battle.Defs, battle.InitState, null);
            var storage = new ActionEntryStorage();
            var tool = new BattleTool(storage);
            string last = null;
            tool.ActionExecuted += (action, result, arg) => last = action.Name + " " + result;

            // Nothing selected, or taps locked: nothing happens.
            tool.OnClick(new Vector2(8, 15));
            tool.Select("deploy", 7);
            tool.LockBattleActions = true;
            tool.OnClick(new Vector2(8, 15));
            Assert.Null(last);

            tool.LockBattleActions = false;
            tool.OnClick(new Vector2(8, 15));
            Assert.Equal("deploy NotEnoughEnergy", last);

            State.instance.energy = 1000;
            tool.OnClick(new Vector2(30, 30));
            Assert.Equal("deploy InvalidDeploy", last);
            Assert.Empty(storage.GetActions());

            tool.Release();
            tool.OnClick(new Vector2(8, 15));
            Assert.Equal("deploy InvalidDeploy", last);
        }

        [Fact]
        public void AStoppedSmokeStaysShownWhileItsCloudShrinksAndIsGoneWhenItIsDone()
        {
            EngineHost.Reset();
            var battle = MakeBattle(1000);
            var smokeDef = new ActionDef { cost = 100, delay = 500, range = 250, levels = new IntMap() };
            smokeDef.levels.set(0, new ActionLevelDef { duration = 3000 });
            battle.Defs.actions.set("smoke", smokeDef);
            var state = new State(battle.Defs, battle.InitState, null);
            var effects = new GameObject("BattleEffects").AddComponent<BattleEffectManager>();
            var smoke = effects.CreateBattleEffect(BattleEffectType.Smoke, Vector3.zero, state, null, null, null);
            smoke.Id = 3;
            smoke.StartEffect();
            for (var frame = 0; frame < 30; frame++)
            {
                EngineHost.Step();
            }

            // StopFX's stop: the cloud shrinks away (a second) before the smoke is hidden and done.
            effects.StopEffect(3);
            EngineHost.Step();
            Assert.True(smoke.gameObject.activeSelf);
            Assert.False(smoke.IsComplete);
            for (var frame = 0; frame < 31; frame++)
            {
                EngineHost.Step();
            }
            Assert.False(smoke.gameObject.activeSelf);
            Assert.True(smoke.IsComplete);
        }

        [Fact]
        public void ReplayReadsTheBattleBackAndRefusesOtherVersions()
        {
            var battle = MakeBattle(1000);
            var state = new State(battle.Defs, battle.InitState, null);
            var storage = new ActionEntryStorage();
            var tool = new BattleTool(storage);
            tool.Select("deploy", 7);
            tool.OnClick(new Vector2(8, 15));
            state.update(State.DURATION);

            var recorded = MakeBattle(1000);
            var replay = new haxe.lang.DynamicObject();
            haxe.root.Reflect.setField(replay, "defs", recorded.Defs);
            haxe.root.Reflect.setField(replay, "state", recorded.InitState);
            haxe.root.Reflect.setField(replay, "batch", new haxe.root.Array(storage.GetActions()));
            string Write(int version)
            {
                var serializer = new haxe.Serializer();
                serializer.serialize(version);
                serializer.serialize(replay);
                return serializer.toString();
            }

            IReplayDataProvider data;
            Assert.Equal(HaxeSerializedLocalReplay.DeserializeResult.OldReplay, HaxeSerializedLocalReplay.Deserialize(Write(State.VERSION - 1), out data));
            Assert.Equal(HaxeSerializedLocalReplay.DeserializeResult.NewReplay, HaxeSerializedLocalReplay.Deserialize(Write(State.VERSION + 1), out data));
            Assert.Null(data);
            Assert.Equal(HaxeSerializedLocalReplay.DeserializeResult.Ok, HaxeSerializedLocalReplay.Deserialize(Write(State.VERSION), out data));

            // The recorded action, done again on the replay's own data, gives the same battle.
            ActionEntry deploy = Assert.Single(data.ReplayActions);
            var again = new State(data.Defs, data.InitState, null);
            Assert.True(again.doAction(deploy.name, deploy.posX, deploy.posY, deploy.arg));
            again.update(State.DURATION);
            Assert.Equal(state.getResult().victory, again.getResult().victory);
            Assert.Equal(state.time, again.time);
        }
    }
}

using Elravan.Audio;
using Elravan.Common;
using Elravan.Evtedor.Resources;
using Elravan.Resources;
using evtedor.battle;
using Evtedor.Battle;
using Evtedor.Battle.Initialization;
using Evtedor.Initialization;
using Evtedor.Initialization.Tasks;
using haxe.ds;
using UnityEngine;
using Xunit;

namespace Evtedor.Tests
{
    /// <summary>
    /// The client's side of a battle: the loading tasks BattleManager queues start the simulation
    /// over the battle's views, the battle tool does the player's taps in it, and a replay reads
    /// the battle back. A rifle squad against an HQ and a turret, on blank placeholder prefabs.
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

        [Fact]
        public void BattleStartedThroughItsLoadingTasksIsPlayedToItsResult()
        {
            ResourceStorage.Init(ResourceLoaderType.Local, "no-bundles", null, null, null);
            new GameObject("Audio").AddComponent<AudioSystem>();
            var battle = MakeBattle(1000);

            // The queue as BattleManager.StartQueue builds it.
            var queue = new LoadingQueue(1, false, TaskQueueMode.OnlyMain);
            var extract = new ExtractPreloadDataTask(battle);
            var units = new LoadUnitPrefabsTask(battle, extract);
            var mapItems = new LoadMapItemPrefabsTask(battle);
            var effects = new InitBattleEffectManagerTask(extract, units, mapItems);
            var location = new LoadLocationTask(battle);
            var initBattle = new InitBattleTask(battle, mapItems, effects);
            foreach (ILoadingTask task in new ILoadingTask[] { extract, units, mapItems, effects, location, initBattle, new LoadAudioTask(EvtedorAudioBundleLoader.Bundle.AudioBattle) })
                queue.Add(task);
            bool loaded = false;
            queue.Complete += _ => loaded = true;
            queue.Start();
            for (int i = 0; i < 100 && !loaded; i++)
                EngineHost.Step();

            Assert.True(loaded);
            Assert.Same(initBattle.BattleVisualizer, State.instance.eventHandler);
            Assert.NotNull(location.Location);

            BattleActionClickResult result = BattleActionClickResult.Unknown;
            initBattle.BattleTool.ActionExecuted += (action, clickResult, arg) => result = clickResult;
            initBattle.BattleTool.Select("deploy", 7);
            initBattle.BattleTool.OnClick(new Vector2(8, 15));
            Assert.Equal(BattleActionClickResult.Success, result);

            for (int time = 1000; State.instance.result == null && time <= State.DURATION; time += 1000)
            {
                EngineHost.Step();
                State.instance.update(time);
            }

            Assert.True(State.instance.getResult().victory);
            Assert.Equal(1, initBattle.BattleTool.GetActionUseCount("deploy"));
            Assert.Single(initBattle.ActionStorage.GetActions());
            initBattle.BattleVisualizer.Uninit();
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

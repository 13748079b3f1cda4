/*
 * Runs the game's shared logic in-process, without an engine. Defs and a new player's state are
 * read from JSON files found by climbing up from the test binary and parsed with haxe.Json.
 * Commands go through an evtedor.Context, whose result carries a "changes" list that Dispatch
 * replays onto the client's GameData, so tests can check both views of the state. The static
 * _commandId and the ChildClassFactory tables are shared by every test; NewContext resets the
 * counter so each test numbers its commands from 1.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Elravan.Server;
using Elravan.SharedLogic;
using Evtedor.SharedLogic;
using lanvetor.evtedor.gameData;
using UnityEngine;
using Xunit;

namespace Evtedor.Tests
{
    public class SharedLogicTests
    {
        // The defs and new player's state the game server stand-in serves.
        internal static string ReadData(string name)
        {
            var dir = new DirectoryInfo(AppContext.BaseDirectory);
            // Climbs one parent folder at a time until one holds stubs/GameServer/data/name; past
            // the root, dir becomes null and dir.FullName throws.
            while (!File.Exists(Path.Combine(dir.FullName, "stubs", "GameServer", "data", name)))
            {
                dir = dir.Parent;
            }
            return File.ReadAllText(Path.Combine(dir.FullName, "stubs", "GameServer", "data", name));
        }

        private static object LoadData(string name)
        {
            return haxe.Json.parse(ReadData(name));
        }

        // What NativeSharedLogicBase.DispatchChanges does with a command's Set and Delete changes.
        private static void Dispatch(GameData data, haxe.root.Array changes)
        {
            for (var i = 0; i < changes.length; i++)
            {
                var change = (elravan.core.Change)changes[i];
                // Only Set and Delete changes reach GameData; any other tag is skipped.
                if (change.getTag() != "Set" && change.getTag() != "Delete")
                {
                    continue;
                }
                var path = (haxe.root.Array)change.@params[0];
                var stack = new Stack<string>(path.length);
                // The path is pushed from its last element down, so the root key pops first:
                // ["self","player","resources","gold"] pops "self", then "player", and so on.
                for (var l = path.length; l-- > 0;)
                {
                    stack.Push((string)path[l]);
                }
                // A Delete is dispatched with a null value at its path.
                data.Dispatch(stack, change.getTag() == "Set" ? change.@params[1] : null);
            }
        }

        [Fact]
        public void ShippedDefsAndStateLoadIntoTheClientsDefsAndState()
        {
            var defData = LoadData("defs.json");
            // As NativeSharedLogic.InitDefs joins them: the factory's tables, then the client's defs.
            lanvetor.ChildClassFactory.defIdToData = haxe.root.Reflect.field(defData, "_defIdToData");
            lanvetor.ChildClassFactory.typeToDef = haxe.root.Reflect.field(defData, "_typeToDef");
            var defs = new lanvetor.evtedor.defData.DefData(defData);
            var data = new GameData(LoadData("state.json"));

            Assert.Equal(400, defs.mapItems["trainingGround"].levels[0].upgrade.cost["gold"]);
            Assert.Equal(1500, data.self.player.resources["gold"]);
            Assert.Equal(new[] { "headquarters", "goldGenerator", "goldStorage", "stone" }, new List<MapItem>(data.map.items.Values).ConvertAll(i => i.defId));
            Assert.IsType<Headquarters>(data.map.items[1]);
        }

        /// <summary>
        /// Holds the id of the last command sent to context.execute. NewContext sets it to 0, so
        /// the first command gets id 1.
        /// </summary>
        private static int _commandId;

        private static evtedor.Context NewContext(out GameData data)
        {
            var defs = LoadData("defs.json");
            var state = LoadData("state.json");
            var context = new evtedor.Context(s => { });
            // No patch names are given. The patched defs then go to setDefs, to init and to the
            // factory's defIdToData table, in that order.
            var patched = context.getPatchedDefs(defs, new string[0]);
            context.setDefs(patched);
            context.init(state, patched, new haxe.root.Array());
            lanvetor.ChildClassFactory.defIdToData = haxe.root.Reflect.field(patched, "_defIdToData");
            // The client's GameData is built from the parsed state and kept in step only by
            // Execute's dispatch of each command's changes.
            data = new GameData(state);
            _commandId = 0;
            return context;
        }

        private static void Execute(evtedor.Context context, GameData data, double time, string name, params object[] args)
        {
            // The pre-increment gives each command the next id. A refused command throws a
            // HaxeException from execute before Dispatch runs, so GameData keeps its state, as the
            // refusal test checks.
            var result = context.execute(++_commandId, time, name, new haxe.root.Array(args));
            Dispatch(data, (haxe.root.Array)haxe.root.Reflect.field(result, "changes"));
        }

        [Fact]
        public void CommandsRunThroughTheClientsSharedLogicChangeItsStateAndJoinTheBatch()
        {
            // As InitSharedLogicTask builds it: over the session's queue, the defs, then the state.
            PlayerPrefs.DeleteKey("batch");
            var logic = new NativeSharedLogic(new ProcessingQueue("session"));
            logic.SetDefs(ReadData("defs.json"), new string[0]);
            logic.Init(ReadData("state.json"), "[]");

            // Each command also joins the batch kept under the "batch" pref. That pref was deleted
            // above, so Consume returns only these two commands.
            logic.Commands.BuyMapItemInSlot("trainingGround", "slot1", false);
            logic.Commands.StartMapItemUpgrade(3, false, false);

            Assert.Equal("building", logic.Data.map.items[5].state.stateId);
            Assert.Equal("upgrade", logic.Data.map.items[3].state.stateId);
            // The starting 1500 gold less the training ground's 400 leaves 1100, so the upgrade of
            // item 3 accounts for the other 300.
            Assert.Equal(800, logic.Data.self.player.resources["gold"]);
            // Two commands ran, with ids 1 and 2.
            Assert.Equal(2, logic.Data.self.options.lastCommandId);
            var batch = new BatchStorage();
            Assert.Equal(new[] { "buyMapItemInSlot", "startMapItemUpgrade" }, batch.Consume().ConvertAll(i => i.CommandName));
            batch.ClearConsumed();
        }

        [Fact]
        public void AnUpgradeBeyondTheResourcesIsRefusedAndChangesNothing()
        {
            GameData data;
            var context = NewContext(out data);
            // Two shields spend the 20 real that would buy the 500 gold the headquarters' upgrade lacks.
            Execute(context, data, 1000, "activateBuff", "shield_1", false);
            Execute(context, data, 1000, "activateBuff", "shield_1", false);

            var error = Assert.Throws<haxe.lang.HaxeException>(() => Execute(context, data, 1000, "startMapItemUpgrade", 1, false, false));
            Assert.Equal("Недостаточно реала для докупки ресурсов", error.obj);
            // The refused upgrade does not advance the last command id, so only the two shields
            // count.
            Assert.Equal(2, context.getLastCommandId());
            // Gold is read straight from the context's storage by its path and is still the
            // starting 1500.
            Assert.Equal(1500, haxe.lang.Runtime.toInt(context.storage._get(new haxe.root.Array(new object[] { "self", "player", "resources", "gold" }))));
            Assert.Equal("idle", data.map.items[1].state.stateId);
        }

        [Fact]
        public void AQueryPricesAMapItemsUpgradeCostFromTheDefs()
        {
            GameData data;
            var context = NewContext(out data);
            var queries = new lanvetor.QueryAPI(new evtedor.Queries(context));

            // With these defs, 400 gold converts to 3 real.
            Assert.Equal(3, queries.GetResourcesCost(new Dictionary<string, int> { { "gold", 400 } })["real"]);
        }

        [Fact]
        public void AHeroSetForAClanWarSquadReachesTheClientsClanWarSquads()
        {
            GameData data;
            var context = NewContext(out data);

            // The attack and the squad don't exist yet: they come as empty objects first.
            Execute(context, data, 1000, "setClanWarHero", 0, 1, "hero1");
            // clanWarSquads is indexed first by the attack (0), then by the squad slot (1).
            Assert.Equal("hero1", data.self.clanWarSquads[0][1].heroId);
            Assert.Null(data.self.clanWarSquads[0][1].deployed);
        }

        [Fact]
        public void DamagePerSecondCountsABurstOverItsReloadAndTheSkillBonusesAsPercents()
        {
            // 50 damage every 500 ms makes 100 per second.
            Assert.Equal(100f, DefTools.CalculateDPS(50, 500));
            // A skill bonus of damage 50 counts as +50 percent: 100 × 1.5 = 150.
            Assert.Equal(150f, DefTools.CalculateDPS(50, 500, new evtedor.battle.MapObjectStats { damage = 50 }));
            // 3 rockets of 100, then 2000 ms to reload; attackTime only spaces the rockets.
            Assert.Equal(150, DefTools.CalculateDPS(100, 3, 300, 2000));
        }
    }
}

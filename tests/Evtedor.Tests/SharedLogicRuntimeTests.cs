/*
 * Checks the generated defs and game-data classes directly, without a command context. One test
 * parses the shipped defs JSON, sets the factory's type table, wraps the defs in DefData and reads
 * typed defs back. The other feeds change paths to a hero's Dispatch and checks the field, the
 * event and the failure cases.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace Evtedor.Tests
{
    public class SharedLogicRuntimeTests
    {
        [Fact]
        public void DefsParsedFromJsonGiveDefDataWhoseDefsReadBack()
        {
            // Walks up parent folders from the test binary's folder until the data file appears,
            // so the test works at any build output depth.
            var dir = new DirectoryInfo(AppContext.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, "stubs", "GameServer", "data", "defs.json")))
            {
                dir = dir.Parent;
            }
            object defs = haxe.Json.parse(File.ReadAllText(Path.Combine(dir.FullName, "stubs", "GameServer", "data", "defs.json")));
            // As NativeSharedLogic.InitDefs does before wrapping the defs.
            lanvetor.ChildClassFactory.typeToDef = haxe.root.Reflect.field(defs, "_typeToDef");

            var data = new lanvetor.evtedor.defData.DefData(defs);

            // IsType demands the exact HeadquartersDef class, while IsAssignableFrom on the level
            // also accepts a subclass.
            var hq = Assert.IsType<lanvetor.evtedor.defData.HeadquartersDef>(data.mapItems["headquarters"]);
            var level = Assert.IsAssignableFrom<lanvetor.evtedor.defData.HeadquartersLevelDef>(hq.levels[0]);
            Assert.Equal(1000, level.health);
            Assert.Equal(2000, level.capacity["gold"]);
            Assert.Equal("Tank", data.units["tank"].name);
        }

        [Fact]
        public void HeroDispatchOfAChangePathUpdatesTheFieldAndRaisesItsEvent()
        {
            var hero = new lanvetor.evtedor.gameData.Hero(haxe.Json.parse("{\"heroId\":\"h1\",\"exp\":10,\"level\":2}"));
            var raised = new List<int>();
            hero.levelChanged += raised.Add;

            // The top of the stack is the next path segment, so a one-segment path names the field
            // itself; the double 3.0 ends up as the int 3 that the event reports.
            Assert.True(hero.Dispatch(new Stack<string>(new[] { "level" }), 3.0));
            Assert.Equal(3, hero.level);
            Assert.Equal(new[] { 3 }, raised);

            var unknown = new Stack<string>(new[] { "nope" });
            // An unknown name returns false and leaves the stack unpopped, as the Peek below
            // shows.
            Assert.False(hero.Dispatch(unknown, 1));
            Assert.Equal("nope", unknown.Peek());
            // A stack built from an array has its last element on top, so "exp", a plain field, is
            // popped while "x" remains beneath it, and Dispatch throws instead of returning false.
            Assert.Throws<Exception>(() => hero.Dispatch(new Stack<string>(new[] { "x", "exp" }), 1));
        }
    }
}

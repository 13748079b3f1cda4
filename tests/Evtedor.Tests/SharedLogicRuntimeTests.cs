using System;
using System.Collections.Generic;
using System.IO;
using haxe.lang;
using Xunit;

namespace Evtedor.Tests
{
    public class SharedLogicRuntimeTests
    {
        private const string TowerJson =
            "{\"type\":\"tower\",\"name\":\"Tower\",\"size\":2,\"battleType\":\"tower\",\"buildCost\":{\"gold\":100,\"oil\":20}," +
            "\"buildExp\":5,\"canBuy\":true,\"canMove\":false,\"desc\":\"d\",\"icon\":\"i\",\"marketType\":\"m\",\"shortDesc\":\"s\"," +
            "\"attackTime\":1.5,\"damageRange\":0,\"maxRange\":7,\"minRange\":0,\"projectileSpeed\":10,\"shotDelay\":0.25," +
            "\"levels\":[{\"health\":500,\"restoreDuration\":60,\"damage\":40,\"states\":{\"normal\":{\"prefabId\":\"tower_1\"}}}]}";

        [Fact]
        public void DefsParsedFromJsonGiveDefDataWhoseDefsReadBack()
        {
            var dir = new DirectoryInfo(AppContext.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, "stubs", "GameServer", "data", "defs.json")))
            {
                dir = dir.Parent;
            }
            object defs = haxe.Json.parse(File.ReadAllText(Path.Combine(dir.FullName, "stubs", "GameServer", "data", "defs.json")));
            // As NativeSharedLogic.InitDefs does before wrapping the defs.
            lanvetor.ChildClassFactory.typeToDef = haxe.root.Reflect.field(defs, "_typeToDef");

            var data = new lanvetor.evtedor.defData.DefData(defs);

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

            Assert.True(hero.Dispatch(new Stack<string>(new[] { "level" }), 3.0));
            Assert.Equal(3, hero.level);
            Assert.Equal(new[] { 3 }, raised);

            var unknown = new Stack<string>(new[] { "nope" });
            Assert.False(hero.Dispatch(unknown, 1));
            Assert.Equal("nope", unknown.Peek());
            Assert.Throws<Exception>(() => hero.Dispatch(new Stack<string>(new[] { "x", "exp" }), 1));
        }

        [Fact]
        public void ParsedJsonFieldsAreFoundByTheGeneratedHashesAndKeepTheirOrder()
        {
            object tower = haxe.Json.parse(TowerJson);

            Assert.Equal("Tower", Runtime.getField(tower, "name", 1224700491, true));
            Assert.Equal(500.0, Runtime.getField_f(((haxe.root.Array)Runtime.getField(tower, "levels", 609205871, true)).__get(0), "health", 2097555612, true));
            Assert.Equal(new object[] { "gold", "oil" }, haxe.root.Reflect.fields(Runtime.getField(tower, "buildCost", 1644229787, true)).__a[..2]);
            Assert.Null(Runtime.getField(tower, "upgrade", 1664201884, true));
            Assert.False(haxe.root.Reflect.hasField(tower, "upgrade"));
        }

        [Fact]
        public void PlainObjectsAreReadByNameThroughReflection()
        {
            var hero = new lanvetor.evtedor.gameData.Hero(haxe.Json.parse("{\"heroId\":\"h1\",\"exp\":10,\"level\":2}"));

            Assert.Equal("h1", Runtime.getField(hero, "heroId", 0, true));
            Assert.Equal(10.0, Runtime.getField_f(hero, "exp", 0, true));
        }

        [Fact]
        public void JsonNumbersKeepTheirKindAndConvertAsHaxeDoes()
        {
            var numbers = (haxe.root.Array)haxe.Json.parse("[5, 5.75, -3.5, 1e3, 3000000000]");

            Assert.IsType<int>(numbers.__get(0));
            Assert.IsType<double>(numbers.__get(1));
            Assert.Equal(new[] { 5, 5, -3, 1000 }, new[] { Runtime.toInt(numbers[0]), Runtime.toInt(numbers[1]), Runtime.toInt(numbers[2]), Runtime.toInt(numbers[3]) });
            Assert.Equal(new[] { "5", "5.75", "-3.5", "1000", "3000000000" },
                new[] { Runtime.toString(numbers[0]), Runtime.toString(numbers[1]), Runtime.toString(numbers[2]), Runtime.toString(numbers[3]), Runtime.toString(numbers[4]) });
            Assert.Equal(0, Runtime.toInt(null));
            Assert.Null(Runtime.toString(null));
            Assert.Equal("[5,5.75,-3.5,1000,3000000000]", haxe.Json.stringify(numbers, null, null));
        }
    }
}

/*
 * Drives the battle State through whole fights and single actions, built from hand-made defs.
 * MakeDefs and MakeInit give a rifle squad (id 7) on the map "island", facing an HQ at (20,10) and
 * a turret at (20,14). Play deploys the squad at (8,15), inside the 10 by 40 deploy zone. It then
 * calls update once per simulated second until the state holds a result or the time passes
 * State.DURATION plus ten seconds. Each test builds fresh defs and init, so nothing is shared
 * between tests. Only the turret damage, the squad size and the damage perk vary.
 */
using evtedor.battle;
using evtedor.battle.entities;
using evtedor.battle.skills;
using haxe.ds;
using Xunit;

namespace Evtedor.Tests
{
    /// <summary>
    /// The battle simulation (evtedor.battle.State) from defs and an init state built with the
    /// battle's own def classes: a rifle squad against a base of an HQ and a turret.
    /// </summary>
    public class BattleTests
    {
        /// <summary>
        /// The turret's damage is the one def that changes per test. With 0, neither building can
        /// hurt a unit, and the shot and retreat tests rely on that.
        /// </summary>
        private static Defs MakeDefs(int turretDamage)
        {
            var defs = new Defs();
            var map = new MapDef();
            map.selfdeployed = new haxe.root.Array();
            var zone = new ContourDef();
            // The deploy zone is the rectangle from (0,0) to (10,40). So x 8 lies inside it, and
            // the x 30 tried in DeployNeedsEnergyAndADeployZone lies outside.
            zone.verts = new haxe.root.Array(new object[] { new Vec2(0, 0), new Vec2(10, 0), new Vec2(10, 40), new Vec2(0, 40) });
            map.deploy = new[] { zone };
            defs.maps = new StringMap();
            defs.maps.set("island", map);

            defs.actions = new StringMap();
            defs.actions.set("deploy", new ActionDef { cost = 100, delay = 500 });
            defs.actions.set("retreat", new ActionDef());
            var paratroops = new ActionDef { cost = 200, unit = "rifle", spread = 24, period = 1000, delay = 500 };
            paratroops.levels = new IntMap();
            paratroops.levels.set(0, new ActionLevelDef { count = 4, duration = 1000 });
            defs.actions.set("paratroops", paratroops);

            var rifle = new UnitDef { type = "Infantry", cellSize = 8, speed = 32, rangeMin = 24, period = 1000, targetUpdatePeriod = 500 };
            rifle.levels = new IntMap();
            rifle.levels.set(0, new UnitLevelDef { health = 100, damage = 20 });
            defs.units = new StringMap();
            defs.units.set("rifle", rifle);
            defs.heroes = new StringMap();

            defs.objects = new StringMap();
            defs.objects.set("hq", Building("HQ", 300, 0, 0));
            defs.objects.set("turret", Building("Turret", 200, turretDamage, 64));
            defs.skills = new StringMap();
            // This is the skill that the attacker perk key UnitDamage_rifle in MakeInit names.
            defs.skills.set("UnitDamage_rifle", new UnitBoostDamage { unitId = "rifle", @global = true });
            return defs;
        }

        private static MapObjectDef Building(string type, int health, int damage, int range)
        {
            // Both buildings share size, period and a single level 0. Only health, damage and
            // range differ: the HQ's range is 0, the turret's 64.
            var def = new MapObjectDef { type = type, size = 2, rangeMax = range, period = 1000 };
            def.levels = new IntMap();
            def.levels.set(0, new MapObjectLevelDef { health = health, damage = damage });
            return def;
        }

        private static InitState MakeInit(int units, int damagePerk)
        {
            var init = new InitState { mapId = "island", energy = 1000 };
            init.actions = new StringMap();
            init.actions.set("paratroops", 0);
            init.objects = new haxe.root.Array(new object[] { Object(1, "hq", 20, 10), Object(2, "turret", 20, 14) });
            init.squads = new haxe.root.Array(new object[] { new SquadState { id = 7, def = "rifle", count = units } });
            init.heroes = new haxe.root.Array();
            init.attackerPerks = new StringMap();
            // For 0 the perk is left out entirely, so a test without a perk has an empty
            // attackerPerks map, not a zero entry.
            if (damagePerk != 0)
            {
                init.attackerPerks.set("UnitDamage_rifle", damagePerk);
            }
            return init;
        }

        private static ObjectState Object(int id, string def, int x, int y)
        {
            return new ObjectState { id = id, def = def, x = x, y = y };
        }

        private static ProcessResult Play(State state, int squadExtId, System.Action<State> at3s = null)
        {
            Assert.True(state.doAction("deploy", 8, 15, squadExtId));
            // Time advances 1000 ms per update. The cap of DURATION plus 10000 ms stops a battle
            // that never ends from looping forever, and then the returned result is null.
            for (int time = 0; state.result == null && time <= State.DURATION + 10000; time += 1000)
            {
                state.update(time);
                // The callback runs right after the update at 3000 ms, so any action it takes
                // enters at that time.
                if (time == 3000 && at3s != null)
                {
                    at3s(state);
                }
            }
            return state.result;
        }

        [Fact]
        public void BattleRunsToItsEndWithTheResultAndLossesTheRulesGive()
        {
            // Twelve rifles take the base, losing some to the turret: the HQ falls, and with it
            // every other building.
            var state = new State(MakeDefs(50), MakeInit(12, 0), null);
            ProcessResult won = Play(state, 7);
            Assert.True(won.victory);
            Assert.Equal(0, state.hq.health);
            Assert.All(state.objects, o => Assert.Equal(0, ((Building)o).health));
            // Losses must equal the number of attackers whose health is exactly 0, counted over
            // the first attackersCount slots.
            var losses = ((SquadResult)won.squads.get(7)).losses;
            int dead = 0;
            for (int i = 0; i < state.attackersCount; i++)
            {
                dead += state.attackers[i].health == 0 ? 1 : 0;
            }
            Assert.True(dead > 0);
            Assert.Equal(dead, losses.units);
            var squad = (Squad)state.squads.__get(0);
            // The result's deployed flag is expected true only when the squad put all of its units
            // on the field.
            Assert.Equal(squad.deployedDone == squad.totalCount, ((SquadResult)won.squads.get(7)).deployed);
            Assert.Equal(9, state.getEnergy());

            // Two rifles fall to a turret that kills one with a shot: the battle is lost with
            // both of them.
            state = new State(MakeDefs(100), MakeInit(2, 0), null);
            ProcessResult lost = Play(state, 7);
            Assert.False(lost.victory);
            // Turret damage 100 equals a rifle's 100 health, so every hit kills. Both rifles are
            // lost while the HQ keeps some health.
            Assert.Equal(2, ((SquadResult)lost.squads.get(7)).losses.units);
            Assert.True(state.hq.health > 0);
        }

        [Fact]
        public void SameInitStateAndActionsGiveTheSameResult()
        {
            // Paratroops land at random points: the state's seed makes them the same points.
            System.Action<State> drop = s => Assert.True(s.doAction("paratroops", 14, 12, 0));
            var one = new State(MakeDefs(50), MakeInit(6, 0), null);
            string first = Play(one, 7, drop).toString();
            var two = new State(MakeDefs(50), MakeInit(6, 0), null);
            string second = Play(two, 7, drop).toString();
            Assert.Equal(first, second);
            Assert.Equal(one.seed, two.seed);
            Assert.NotEqual(0, one.seed);
            // 6 deployed rifles plus the 4 paratroops of level 0 make 10 attackers.
            Assert.Equal(10, one.attackersCount);
            Assert.Equal(one.attackersCount, two.attackersCount);
            for (int i = 0; i < one.attackersCount; i++)
            {
                Assert.Equal(one.attackers[i].posX, two.attackers[i].posX);
                Assert.Equal(one.attackers[i].health, two.attackers[i].health);
            }
        }

        [Fact]
        public void UnitShotLowersBuildingHealthByItsStatsDamage()
        {
            // The damage perk of 50 percent makes a rifle's 20 damage 30.
            var state = new State(MakeDefs(0), MakeInit(1, 50), null);
            Assert.True(state.doAction("deploy", 8, 15, 7));
            Building target = null;
            int before = 0;
            // Stepping by State.STEP aims to see one shot at a time, since a single health drop is
            // compared with one damage value.
            for (int time = 0; time < 60000; time += State.STEP)
            {
                state.update(time);
                var unit = state.attackers[0];
                // The building's health is recorded when the rifle first targets it, before any
                // shot of it lands.
                if (unit != null && target == null && unit.target is Building)
                {
                    target = (Building)unit.target;
                    before = target.health;
                }
                // With turret damage 0 the rifle survives to fire, so the first drop comes from
                // one shot.
                if (target != null && target.health < before)
                {
                    Assert.Equal(30, unit.stats.damage);
                    Assert.Equal(before - unit.stats.damage, target.health);
                    return;
                }
            }
            // Reached only if no drop is seen within 60 simulated seconds.
            Assert.Fail("the rifle never hit a building");
        }

        [Fact]
        public void DeployNeedsEnergyAndADeployZone()
        {
            var init = MakeInit(1, 0);
            init.energy = 50;
            var state = new State(MakeDefs(0), init, null);
            // Energy 50 is below the deploy cost of 100.
            Assert.False(state.doAction("deploy", 8, 15, 7));
            state.energy = 1000;
            // With the energy restored, this fails only because x 30 is outside the deploy zone.
            Assert.False(state.doAction("deploy", 30, 15, 7));
            // The init state has no squad 99.
            Assert.False(state.doAction("deploy", 8, 15, 99));
            Assert.True(state.doAction("deploy", 8, 15, 7));
            // The same squad can't be deployed a second time.
            Assert.False(state.doAction("deploy", 8, 15, 7));
        }

        [Fact]
        public void RetreatEndsTheBattleLostWithoutLosses()
        {
            var state = new State(MakeDefs(0), MakeInit(3, 0), null);
            Assert.True(state.doAction("deploy", 8, 15, 7));
            state.update(3000);
            // Retreat takes no point and squad -1. Its result only shows after a later update.
            Assert.True(state.doAction("retreat", 0, 0, -1));
            state.update(10000);
            Assert.NotNull(state.result);
            Assert.False(state.result.victory);
            // No building deals damage with MakeDefs(0), so no rifle can have died.
            Assert.Equal(0, ((SquadResult)state.result.squads.get(7)).losses.units);
        }
    }
}

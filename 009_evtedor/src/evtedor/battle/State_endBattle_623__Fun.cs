/*
 * Closure that turns the finished battle state into a ProcessResult and then notifies the event
 * handler. It captures the victory flag, the damage total and the State. When invoked with no
 * arguments, it clears endTimeout, records the end time, and builds per-squad results,
 * per-building damage and sorted names of dead defender heroes. BattleEnd is called last, so the
 * handler sees a complete result.
 */
namespace evtedor.battle
{
    public class State_endBattle_623__Fun : haxe.lang.Function
    {
        public bool victory;
        public int damageDealt;
        public State _gthis;

        public State_endBattle_623__Fun(bool victory, int damageDealt, State _gthis) : base(0, 0)
        {
            this.victory = victory;
            this.damageDealt = damageDealt;
            this._gthis = _gthis;
        }

        public override object __hx_invoke0_o()
        {
            this._gthis.endTimeout = -1;
            this._gthis.result = new ProcessResult();
            this._gthis.result.end = this._gthis.time;
            this._gthis.result.victory = this.victory;
            this._gthis.result.damageDealt = this.damageDealt;
            this._gthis.result.squads = new haxe.ds.IntMap();
            {
                int _g = 0;
                haxe.root.Array _g1 = this._gthis.squads;
                while (_g < _g1.length)
                {
                    Squad squad = (Squad)_g1.__get(_g);
                    ++_g;
                    // Squads with a negative extId are left out of the result map.
                    if (squad.extId < 0)
                    {
                        continue;
                    }
                    SquadResult r = new SquadResult();
                    // A squad counts as deployed only when fully deployed. For example,
                    // deployedDone 4 of totalCount 5 gives false even though deployed is true.
                    r.deployed = squad.deployed && squad.deployedDone == squad.totalCount;
                    r.losses = new SquadLosses();
                    r.losses.hero = squad.heroDiedAt;
                    r.losses.units = squad.deadUnitsCount;
                    this._gthis.result.squads.set(squad.extId, r);
                }
            }
            this._gthis.result.damage = new haxe.ds.IntMap();
            {
                int _g = 0;
                evtedor.battle.entities.MapObject[] _g1 = this._gthis.objects;
                while (_g < _g1.Length)
                {
                    evtedor.battle.entities.MapObject o = _g1[_g];
                    ++_g;
                    evtedor.battle.entities.Building building = o as evtedor.battle.entities.Building;
                    // Only damaged buildings are reported. The value is the health fraction times
                    // 10000, rounded up: 250 of 1000 gives 2500, and 1 of 3 gives ceil(3333.33) =
                    // 3334.
                    if (building != null && building.health < building.stats.health)
                    {
                        this._gthis.result.damage.set(building.extId, (int)System.Math.Ceiling(10000d * ((double)building.health / building.stats.health)));
                    }
                }
            }
            this._gthis.result.defenderHeroLosses = new haxe.root.Array(new object[0]);
            // Walks the ids in deadDefenderHeroes and maps each to a name through defenderHeroIds.
            // Sorting the names afterwards keeps the list order independent of map iteration
            // order.
            object keys = new haxe.ds._IntMap.IntMapKeyIterator((haxe.ds.IntMap)(object)this._gthis.deadDefenderHeroes);
            while (haxe.lang.Runtime.toBool(haxe.lang.Runtime.callField(keys, "hasNext", 407283053, (haxe.root.Array)null)))
            {
                int deadHeroId = haxe.lang.Runtime.toInt(haxe.lang.Runtime.callField(keys, "next", 1224901875, (haxe.root.Array)null));
                string name = haxe.lang.Runtime.toString(((haxe.ds.IntMap)(object)this._gthis.defenderHeroIds).get(deadHeroId));
                this._gthis.result.defenderHeroLosses.push(name);
            }
            this._gthis.result.defenderHeroLosses.sort(new haxe.lang.Closure(typeof(haxe.root.Reflect), "compare", 57219237));
            // The handler is optional, and it is called only after result is fully built.
            if (this._gthis.eventHandler != null)
            {
                this._gthis.eventHandler.BattleEnd();
            }
            return null;
        }
    }
}

/*
 * Self-rescheduling closure that destroys buildings one at a time, 100 apart in state time.
 * destroyNext and destroyAt are one-element arrays shared with whoever created the closure, so the
 * time advanced here carries over between calls.
 */
namespace evtedor.battle
{
    public class State_winBattle_588__Fun : haxe.lang.Function
    {
        public haxe.lang.Function[] destroyNext;
        public int[] destroyAt;
        public haxe.root.Array buildings;
        public State _gthis;

        public State_winBattle_588__Fun(haxe.lang.Function[] destroyNext, int[] destroyAt, haxe.root.Array buildings, State _gthis) : base(0, 0)
        {
            this.destroyNext = destroyNext;
            this.destroyAt = destroyAt;
            this.buildings = buildings;
            this._gthis = _gthis;
        }

        public override object __hx_invoke0_o()
        {
            // Takes the last building in the list, so the list must be non-empty on every call.
            evtedor.battle.entities.Building building = (evtedor.battle.entities.Building)buildings.pop();
            building.changeHealth(-building.health, -100);
            // While buildings remain, the next call is queued 100 later. With destroyAt at 500 and
            // three buildings left, one is destroyed now and the next call is scheduled at 600.
            // The chain stops once the list is empty.
            if (buildings.length > 0)
            {
                destroyAt[0] += 100;
                State _g = this._gthis;
                _g.nextTimeoutId += 1;
                int id = _g.nextTimeoutId - 1;
                // Grows the timeout array when it is full, before appending the new event at
                // timeoutCount.
                if (_g.timeoutCount >= _g.timeout.Length)
                {
                    _g.timeout = State.doubleVector_evtedor_battle_TimeoutEvent(_g.timeout);
                }
                _g.timeout[_g.timeoutCount++] = new TimeoutEvent(destroyAt[0], destroyNext[0], id);
            }
            return null;
        }
    }
}

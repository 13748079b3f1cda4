/*
 * Comparator over two Buildings that orders them by squared distance from the state's hq, farther
 * first.
 */
namespace evtedor.battle
{
    public class State_winBattle_584__Fun : haxe.lang.Function
    {
        public State _gthis;

        public State_winBattle_584__Fun(State _gthis) : base(2, 1)
        {
            this._gthis = _gthis;
        }

        /// <summary>
        /// Returns the squared distance of b minus that of a. With hq at (0,0), a at (3,4) and b at
        /// (1,0), it gives 1 - 25 = -24, so a sorts before b. Squared distances avoid a square root
        /// and keep the arithmetic in ints.
        /// </summary>
        public override double __hx_invoke2_f(double __fn_float1, object __fn_dyn1, double __fn_float2, object __fn_dyn2)
        {
            evtedor.battle.entities.Building b = __fn_dyn2 == haxe.lang.Runtime.undefined ? (evtedor.battle.entities.Building)(object)__fn_float2 : (evtedor.battle.entities.Building)__fn_dyn2;
            evtedor.battle.entities.Building a = __fn_dyn1 == haxe.lang.Runtime.undefined ? (evtedor.battle.entities.Building)(object)__fn_float1 : (evtedor.battle.entities.Building)__fn_dyn1;
            int c = this._gthis.hq.posX - b.posX;
            int d = this._gthis.hq.posY - b.posY;
            int e = this._gthis.hq.posX - a.posX;
            int f = this._gthis.hq.posY - a.posY;
            return c * c + d * d - (e * e + f * f);
        }
    }
}

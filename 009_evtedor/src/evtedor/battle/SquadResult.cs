/*
 * Pairs a squad's SquadLosses with a flag saying whether the squad was deployed. The end-of-battle
 * closure sets the flag only when the squad was deployed and its deployedDone equals its
 * totalCount. The constructor leaves both fields at their defaults, and the other members provide
 * text output and by-name runtime access.
 */
namespace evtedor.battle
{
    public class SquadResult : haxe.lang.HxObject
    {
        public SquadResult(haxe.lang.EmptyObject empty)
        {
        }

        public SquadResult()
        {
        }

        /// <summary>
        /// Format is {losses: ..., deployed: ...}. Both values pass through Std.string, so a null
        /// losses still formats.
        /// </summary>
        public virtual string toString()
        {
            return haxe.lang.Runtime.concat(haxe.lang.Runtime.concat(haxe.lang.Runtime.concat(haxe.lang.Runtime.concat("{losses: ", haxe.root.Std.@string(this.losses)), ", deployed: "), haxe.root.Std.@string(this.deployed)), "}");
        }

        public SquadLosses losses;
        public bool deployed;

        /// <summary>
        /// This class has no numeric fast-path overrides because neither field is a number; such
        /// requests reach the base class.
        /// </summary>
        public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties)
        {
            switch (hash)
            {
                case 946786476:
                    return new haxe.lang.Closure(this, "toString", 946786476);
                case 10901062:
                    return this.deployed;
                case 1684046097:
                    return this.losses;
                default:
                    return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
            }
        }

        public override object __hx_invokeField(string field, int hash, haxe.root.Array dynargs)
        {
            switch (hash)
            {
                case 946786476:
                    return this.toString();
                default:
                    return base.__hx_invokeField(field, hash, dynargs);
            }
        }

        /// <summary>
        /// losses is cast to SquadLosses, so a value of another type throws InvalidCastException;
        /// deployed goes through Runtime.toBool.
        /// </summary>
        public override object __hx_setField(string field, int hash, object value, bool handleProperties)
        {
            switch (hash)
            {
                case 10901062:
                    this.deployed = haxe.lang.Runtime.toBool(value);
                    return value;
                case 1684046097:
                    this.losses = (SquadLosses)value;
                    return value;
                default:
                    return base.__hx_setField(field, hash, value, handleProperties);
            }
        }

        public override void __hx_getFields(haxe.root.Array baseArr)
        {
            baseArr.push("deployed");
            baseArr.push("losses");
            base.__hx_getFields(baseArr);
        }

        public override string ToString()
        {
            return this.toString();
        }
    }
}

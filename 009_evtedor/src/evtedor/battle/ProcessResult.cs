/*
 * Carries the outcome of a battle: end time, victory flag, per-squad results, building damage, a
 * damage total and the names of defender heroes lost. In this document State_endBattle_623__Fun
 * fills every field when the battle ends. toString renders most fields as text and ToString
 * forwards to it. The other members give the Haxe runtime by-name access to the fields and to
 * toString.
 */
namespace evtedor.battle
{
    public class ProcessResult : haxe.lang.HxObject
    {
        public ProcessResult(haxe.lang.EmptyObject empty)
        {
        }

        public ProcessResult()
        {
        }

        /// <summary>
        /// Builds a brace-wrapped list of end, victory, squads, damage and defenderHeroLosses;
        /// damageDealt is not included. squads and damage have toString called on them directly, so
        /// both must be non-null first. The other three go through runtime conversions instead.
        /// </summary>
        public virtual string toString()
        {
            return haxe.lang.Runtime.concat(haxe.lang.Runtime.concat(haxe.lang.Runtime.concat(haxe.lang.Runtime.concat(haxe.lang.Runtime.concat(haxe.lang.Runtime.concat(haxe.lang.Runtime.concat(haxe.lang.Runtime.concat(haxe.lang.Runtime.concat(haxe.lang.Runtime.concat("{end: ", haxe.lang.Runtime.toString(this.end)), ", victory: "), haxe.root.Std.@string(this.victory)), ", squads: "), this.squads.toString()), ", damage: "), this.damage.toString()), ", defenderHeroLosses: "), haxe.root.Std.@string(this.defenderHeroLosses)), "}");
        }

        /// <summary>
        /// Battle time at which the result was built, copied from the state's time.
        /// </summary>
        public int end;
        public bool victory;
        /// <summary>
        /// Keyed by a squad's extId and holding SquadResult values; squads with a negative extId
        /// get no entry.
        /// </summary>
        public haxe.ds.IntMap squads;
        /// <summary>
        /// Keyed by building extId. Each value is remaining health scaled so that full health would
        /// be 10000, and only buildings below full health appear.
        /// </summary>
        public haxe.ds.IntMap damage;
        public int damageDealt;
        /// <summary>
        /// Names of defender heroes that died, sorted with Reflect.compare when built.
        /// </summary>
        public haxe.root.Array defenderHeroLosses;

        /// <summary>
        /// Only end and damageDealt are numbers, so only they take this fast path; victory and the
        /// maps go through __hx_setField.
        /// </summary>
        public override double __hx_setField_f(string field, int hash, double value, bool handleProperties)
        {
            switch (hash)
            {
                case 930772313:
                    this.damageDealt = (int)value;
                    return value;
                case 5047259:
                    this.end = (int)value;
                    return value;
                default:
                    return base.__hx_setField_f(field, hash, value, handleProperties);
            }
        }

        public override object __hx_setField(string field, int hash, object value, bool handleProperties)
        {
            switch (hash)
            {
                case 509138862:
                    this.defenderHeroLosses = (haxe.root.Array)value;
                    return value;
                case 930772313:
                    this.damageDealt = haxe.lang.Runtime.toInt(value);
                    return value;
                case 501518447:
                    this.damage = (haxe.ds.IntMap)value;
                    return value;
                case 1492251769:
                    this.squads = (haxe.ds.IntMap)value;
                    return value;
                case 1946840018:
                    this.victory = haxe.lang.Runtime.toBool(value);
                    return value;
                case 5047259:
                    this.end = haxe.lang.Runtime.toInt(value);
                    return value;
                default:
                    return base.__hx_setField(field, hash, value, handleProperties);
            }
        }

        public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties)
        {
            switch (hash)
            {
                case 946786476:
                    return new haxe.lang.Closure(this, "toString", 946786476);
                case 509138862:
                    return this.defenderHeroLosses;
                case 930772313:
                    return this.damageDealt;
                case 501518447:
                    return this.damage;
                case 1492251769:
                    return this.squads;
                case 1946840018:
                    return this.victory;
                case 5047259:
                    return this.end;
                default:
                    return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
            }
        }

        public override double __hx_getField_f(string field, int hash, bool throwErrors, bool handleProperties)
        {
            switch (hash)
            {
                case 930772313:
                    return this.damageDealt;
                case 5047259:
                    return this.end;
                default:
                    return base.__hx_getField_f(field, hash, throwErrors, handleProperties);
            }
        }

        /// <summary>
        /// A reflective call of toString returns its string; other names go to the base class.
        /// </summary>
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

        public override void __hx_getFields(haxe.root.Array baseArr)
        {
            baseArr.push("defenderHeroLosses");
            baseArr.push("damageDealt");
            baseArr.push("damage");
            baseArr.push("squads");
            baseArr.push("victory");
            baseArr.push("end");
            base.__hx_getFields(baseArr);
        }

        /// <summary>
        /// Lets .NET string formatting and concatenation produce the same text as toString.
        /// </summary>
        public override string ToString()
        {
            return this.toString();
        }
    }
}

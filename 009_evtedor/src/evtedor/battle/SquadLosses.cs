/*
 * Records a squad's losses: a count of dead units and a Vec2 for the hero, which starts null. The
 * end-of-battle closure in this document fills units from the squad's deadUnitsCount and hero from
 * its heroDiedAt. toString and ToString render both as text, and the other overrides give the Haxe
 * runtime by-name access.
 */
namespace evtedor.battle
{
    public class SquadLosses : haxe.lang.HxObject
    {
        public SquadLosses(haxe.lang.EmptyObject empty)
        {
        }

        public SquadLosses()
        {
            this.hero = null;
            this.units = 0;
        }

        /// <summary>
        /// Produces text of the form {units: 3, hero: ...}. hero goes through Std.string rather
        /// than a direct toString call, so a null hero still formats.
        /// </summary>
        public virtual string toString()
        {
            return haxe.lang.Runtime.concat(haxe.lang.Runtime.concat(haxe.lang.Runtime.concat(haxe.lang.Runtime.concat("{units: ", haxe.lang.Runtime.toString(this.units)), ", hero: "), haxe.root.Std.@string(this.hero)), "}");
        }

        public int units;
        /// <summary>
        /// Left null by the constructor; the end-of-battle closure sets it from Squad.heroDiedAt.
        /// </summary>
        public Vec2 hero;

        /// <summary>
        /// units is the only numeric field, so it is the only case here; hero writes go through
        /// __hx_setField.
        /// </summary>
        public override double __hx_setField_f(string field, int hash, double value, bool handleProperties)
        {
            switch (hash)
            {
                case 652700015:
                    this.units = (int)value;
                    return value;
                default:
                    return base.__hx_setField_f(field, hash, value, handleProperties);
            }
        }

        /// <summary>
        /// hero is cast directly to Vec2, so a value of another type throws InvalidCastException.
        /// </summary>
        public override object __hx_setField(string field, int hash, object value, bool handleProperties)
        {
            switch (hash)
            {
                case 1158363130:
                    this.hero = (Vec2)value;
                    return value;
                case 652700015:
                    this.units = haxe.lang.Runtime.toInt(value);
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
                case 1158363130:
                    return this.hero;
                case 652700015:
                    return this.units;
                default:
                    return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
            }
        }

        public override double __hx_getField_f(string field, int hash, bool throwErrors, bool handleProperties)
        {
            switch (hash)
            {
                case 652700015:
                    return this.units;
                default:
                    return base.__hx_getField_f(field, hash, throwErrors, handleProperties);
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

        public override void __hx_getFields(haxe.root.Array baseArr)
        {
            baseArr.push("hero");
            baseArr.push("units");
            base.__hx_getFields(baseArr);
        }

        /// <summary>
        /// Forwards to toString so .NET formatting shows the same text.
        /// </summary>
        public override string ToString()
        {
            return this.toString();
        }
    }
}

/*
 * Describes one scheduled callback: the time at which to run, the function to run and an id. In
 * this document State_winBattle_588__Fun creates these, with ids taken from the state's
 * nextTimeoutId counter, and appends them to the state's timeout array. The remaining members give
 * the Haxe runtime by-name read and write access to the three fields.
 */
namespace evtedor.battle
{
    public class TimeoutEvent : haxe.lang.HxObject
    {
        public TimeoutEvent(haxe.lang.EmptyObject empty)
        {
        }

        /// <summary>
        /// Stores the arguments exactly as given; nothing is validated.
        /// </summary>
        public TimeoutEvent(int at, haxe.lang.Function fn, int id)
        {
            this.at = at;
            this.fn = fn;
            this.id = id;
        }

        public int at;
        public haxe.lang.Function fn;
        public int id;

        /// <summary>
        /// at and id are ints, so only they have numeric cases, and doubles are truncated toward
        /// zero on write.
        /// </summary>
        public override double __hx_setField_f(string field, int hash, double value, bool handleProperties)
        {
            switch (hash)
            {
                case 23515:
                    this.id = (int)value;
                    return value;
                case 21747:
                    this.at = (int)value;
                    return value;
                default:
                    return base.__hx_setField_f(field, hash, value, handleProperties);
            }
        }

        /// <summary>
        /// fn is cast to haxe.lang.Function, so a value of another type throws
        /// InvalidCastException.
        /// </summary>
        public override object __hx_setField(string field, int hash, object value, bool handleProperties)
        {
            switch (hash)
            {
                case 23515:
                    this.id = haxe.lang.Runtime.toInt(value);
                    return value;
                case 22856:
                    this.fn = (haxe.lang.Function)value;
                    return value;
                case 21747:
                    this.at = haxe.lang.Runtime.toInt(value);
                    return value;
                default:
                    return base.__hx_setField(field, hash, value, handleProperties);
            }
        }

        public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties)
        {
            switch (hash)
            {
                case 23515:
                    return this.id;
                case 22856:
                    return this.fn;
                case 21747:
                    return this.at;
                default:
                    return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
            }
        }

        public override double __hx_getField_f(string field, int hash, bool throwErrors, bool handleProperties)
        {
            switch (hash)
            {
                case 23515:
                    return this.id;
                case 21747:
                    return this.at;
                default:
                    return base.__hx_getField_f(field, hash, throwErrors, handleProperties);
            }
        }

        public override void __hx_getFields(haxe.root.Array baseArr)
        {
            baseArr.push("id");
            baseArr.push("fn");
            baseArr.push("at");
            base.__hx_getFields(baseArr);
        }
    }
}

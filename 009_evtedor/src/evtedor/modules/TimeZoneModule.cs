/*
 * Decides whether a new daily session has begun and, if so, records it in the shared storage.
 * updateDailySession reads the stored session start and the time-zone offset, then finds the next
 * local day boundary after that start, shifted by a configured global offset. Only a time at or
 * past that point writes the new start and increments the dailySession counter. The __hx_
 * overrides let the Haxe runtime read and set the context field and call the method by name.
 */
using haxe.lang;
using haxe.root;

namespace evtedor.modules
{
    public class TimeZoneModule : global::haxe.lang.HxObject
    {
        public TimeZoneModule(global::haxe.lang.EmptyObject empty)
        {
        }

        public TimeZoneModule(global::evtedor.Context context)
        {
            global::evtedor.modules.TimeZoneModule.__hx_ctor_evtedor_modules_TimeZoneModule(this, context);
        }

        public static void __hx_ctor_evtedor_modules_TimeZoneModule(global::evtedor.modules.TimeZoneModule __hx_this, global::evtedor.Context context)
        {
            __hx_this.context = context;
        }

        /// <summary>
        /// Shared context: storage is read and written under the "self" path, and defs supplies
        /// read-only configuration such as commonVariables.
        /// </summary>
        public global::evtedor.Context context;

        /// <summary>
        /// time is compared directly with stored values and with 86400000-ms days, so it must be on
        /// the same millisecond scale as sessionStartTime and tzOffset.
        /// </summary>
        public virtual void updateDailySession(double time)
        {
            object obj = this.context.storage._get(new global::haxe.root.Array<object>(new object[]{"self", "sessionStartTime"}));
            double time1 = default(double);
            if ((obj != null))
            {
                time1 = global::haxe.lang.Runtime.toDouble(obj);
            }
            else
            {
                // A missing session start is an error, not a default, so storage must hold
                // sessionStartTime before the first call.
                throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/TimeZoneModule.hx:40: characters 35-84)");
            }

            int offset = default(int);
            object obj1 = this.context.storage._get(new global::haxe.root.Array<object>(new object[]{"self", "tzOffset"}));
            if ((obj1 != null))
            {
                offset = global::haxe.lang.Runtime.toInt(obj1);
            }
            else
            {
                // With no stored offset, day boundaries fall on UTC midnight.
                offset = 0;
            }

            // Worked example: with start 100,000,000 and offset 3,600,000, the local time is
            // 103,600,000. Subtracting its remainder 17,200,000 gives local midnight 86,400,000,
            // and removing the offset gives 82,800,000. One day later is 169,200,000, plus
            // globalUpdateTimeOffset G. Any time below 169,200,000 + G returns without changes.
            if (((global::System.Math.Floor(((((time1 + offset) - ((time1 + offset) % 86400000)) - offset) + .5)) + 86400000) + global::haxe.lang.Runtime.toDouble(this.context.defs._get(new global::haxe.root.Array<object>(new object[]{"commonVariables", "globalUpdateTimeOffset"})))) > time)
            {
                return;
            }

            // The new start is stored before dailySession is read, so a missing counter throws
            // after sessionStartTime has already moved.
            this.context.storage._set(new global::haxe.root.Array<object>(new object[]{"self", "sessionStartTime"}), time);
            object obj3 = this.context.storage._get(new global::haxe.root.Array<object>(new object[]{"self", "dailySession"}));
            int dailySession = default(int);
            if ((obj3 != null))
            {
                dailySession = global::haxe.lang.Runtime.toInt(obj3);
            }
            else
            {
                throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/TimeZoneModule.hx:44: characters 25-70)");
            }

            this.context.storage._set(new global::haxe.root.Array<object>(new object[]{"self", "dailySession"}), (dailySession + 1));
        }

        /// <summary>
        /// Reflection setter: the case writes the context field, and any other name goes to the
        /// base HxObject handling.
        /// </summary>
        public override object __hx_setField(string field, int hash, object value, bool handleProperties)
        {
            switch (hash)
            {
                case 427267567:
                {
                    this.context = ((global::evtedor.Context) (value) );
                    return value;
                }

                default:
                {
                    return base.__hx_setField(field, hash, value, handleProperties);
                }
            }
        }

        public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties)
        {
            switch (hash)
            {
                case 1094670374:
                {
                    return ((global::haxe.lang.Closure) (new global::haxe.lang.Closure(this, "updateDailySession", 1094670374)) );
                }

                case 427267567:
                {
                    return this.context;
                }

                default:
                {
                    return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
                }
            }
        }

        public override object __hx_invokeField(string field, int hash, global::haxe.root.Array dynargs)
        {
            switch (hash)
            {
                case 1094670374:
                {
                    this.updateDailySession(global::haxe.lang.Runtime.toDouble(dynargs.__get(0)));
                    break;
                }

                default:
                {
                    return base.__hx_invokeField(field, hash, dynargs);
                }
            }

            return default(object);
        }

        public override void __hx_getFields(global::haxe.root.Array baseArr)
        {
            baseArr.push("context");
            {
                base.__hx_getFields(baseArr);
            }
        }
    }
}

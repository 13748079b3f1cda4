/*
 * Holds per-ability numbers for one level: six integer counters and two integer-keyed maps. The
 * constructor zeroes the counters, stores the level and creates empty maps. The remaining members
 * let the Haxe runtime read and write these fields by name at run time. Each accessor switches on
 * the integer hash passed with the field name and hands any unmatched hash to the base HxObject,
 * so a field left out of a switch is dealt with by the base class.
 */
namespace evtedor.battle
{
    public class AbilStats : haxe.lang.HxObject
    {
        /// <summary>
        /// This constructor assigns nothing, so every int stays 0 and both maps stay null; only the
        /// other constructor allocates the maps.
        /// </summary>
        public AbilStats(haxe.lang.EmptyObject empty)
        {
        }

        public AbilStats(int level)
        {
            // Every counter starts at 0, and the later assignment of level overwrites the first.
            // So new AbilStats(3) ends with level 3 and all other counters 0.
            this.level = 0;
            this.count = 0;
            this.cooldownInc = 0;
            this.cooldown = 0;
            this.duration = 0;
            this.damage = 0;
            this.level = level;
            // Both maps start empty rather than null, so callers can set and get keys on a fresh
            // instance without a null check.
            this.castCount = new haxe.ds.IntMap();
            this.nextCasts = new haxe.ds.IntMap();
        }

        public int level;
        public int count;
        public int cooldownInc;
        public int cooldown;
        public int duration;
        public int damage;
        public haxe.ds.IntMap castCount;
        public haxe.ds.IntMap nextCasts;

        /// <summary>
        /// Fast path for numeric writes: the double is cast to int, truncating toward zero, so
        /// writing 2.9 to cooldown stores 2. The two map fields have no case here because they are
        /// not numbers.
        /// </summary>
        public override double __hx_setField_f(string field, int hash, double value, bool handleProperties)
        {
            switch (hash)
            {
                case 1919096196:
                    this.level = (int)value;
                    return value;
                case 1248019663:
                    this.count = (int)value;
                    return value;
                case 1004393971:
                    this.cooldownInc = (int)value;
                    return value;
                case 2040679339:
                    this.cooldown = (int)value;
                    return value;
                case 344854356:
                    this.duration = (int)value;
                    return value;
                case 501518447:
                    this.damage = (int)value;
                    return value;
                default:
                    return base.__hx_setField_f(field, hash, value, handleProperties);
            }
        }

        /// <summary>
        /// Boxed write path. Map fields are cast straight to IntMap, so a value of another type
        /// throws InvalidCastException, while int fields go through Runtime.toInt. Each case
        /// returns the value it was given, not the converted int.
        /// </summary>
        public override object __hx_setField(string field, int hash, object value, bool handleProperties)
        {
            switch (hash)
            {
                case 1751507681:
                    this.nextCasts = (haxe.ds.IntMap)value;
                    return value;
                case 747880848:
                    this.castCount = (haxe.ds.IntMap)value;
                    return value;
                case 1919096196:
                    this.level = haxe.lang.Runtime.toInt(value);
                    return value;
                case 1248019663:
                    this.count = haxe.lang.Runtime.toInt(value);
                    return value;
                case 1004393971:
                    this.cooldownInc = haxe.lang.Runtime.toInt(value);
                    return value;
                case 2040679339:
                    this.cooldown = haxe.lang.Runtime.toInt(value);
                    return value;
                case 344854356:
                    this.duration = haxe.lang.Runtime.toInt(value);
                    return value;
                case 501518447:
                    this.damage = haxe.lang.Runtime.toInt(value);
                    return value;
                default:
                    return base.__hx_setField(field, hash, value, handleProperties);
            }
        }

        /// <summary>
        /// Returns ints boxed as object. This case list must stay in step with __hx_setField and
        /// __hx_getFields whenever a field is added or renamed.
        /// </summary>
        public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties)
        {
            switch (hash)
            {
                case 1751507681:
                    return this.nextCasts;
                case 747880848:
                    return this.castCount;
                case 1919096196:
                    return this.level;
                case 1248019663:
                    return this.count;
                case 1004393971:
                    return this.cooldownInc;
                case 2040679339:
                    return this.cooldown;
                case 344854356:
                    return this.duration;
                case 501518447:
                    return this.damage;
                default:
                    return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
            }
        }

        /// <summary>
        /// Numeric read path mirroring __hx_setField_f; each int widens to double without loss.
        /// </summary>
        public override double __hx_getField_f(string field, int hash, bool throwErrors, bool handleProperties)
        {
            switch (hash)
            {
                case 1919096196:
                    return this.level;
                case 1248019663:
                    return this.count;
                case 1004393971:
                    return this.cooldownInc;
                case 2040679339:
                    return this.cooldown;
                case 344854356:
                    return this.duration;
                case 501518447:
                    return this.damage;
                default:
                    return base.__hx_getField_f(field, hash, throwErrors, handleProperties);
            }
        }

        /// <summary>
        /// Appends this class's eight field names before the base class adds its own, so subclass
        /// fields come first in the array.
        /// </summary>
        public override void __hx_getFields(haxe.root.Array baseArr)
        {
            baseArr.push("nextCasts");
            baseArr.push("castCount");
            baseArr.push("level");
            baseArr.push("count");
            baseArr.push("cooldownInc");
            baseArr.push("cooldown");
            baseArr.push("duration");
            baseArr.push("damage");
            base.__hx_getFields(baseArr);
        }
    }
}

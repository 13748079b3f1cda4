/*
 * Holds six integer stats for a map object and lets one set be added into another with merge. A
 * fresh instance has every stat at 0, so merging several sets into a new one yields their
 * field-by-field sum. The remaining members expose the fields and merge to the Haxe runtime's
 * by-name access. Reads, writes and calls switch on the hash passed with the name and fall back to
 * the base HxObject for anything unlisted.
 */
namespace evtedor.battle
{
    public class MapObjectStats : haxe.lang.HxObject
    {
        public MapObjectStats(haxe.lang.EmptyObject empty)
        {
        }

        public MapObjectStats()
        {
            this.duration = 0;
            this.burstReload = 0;
            this.period = 0;
            this.shotDelay = 0;
            this.damage = 0;
            this.health = 0;
        }

        /// <summary>
        /// Adds each of other's six stats into this one in place and leaves other unchanged; other
        /// must not be null. For example, health 100 merged with health 20 gives 120. Merging an
        /// instance into itself doubles every stat.
        /// </summary>
        public virtual void merge(MapObjectStats other)
        {
            this.health = this.health + other.health;
            this.damage = this.damage + other.damage;
            this.shotDelay = this.shotDelay + other.shotDelay;
            this.period = this.period + other.period;
            this.burstReload = this.burstReload + other.burstReload;
            this.duration = this.duration + other.duration;
        }

        public int health;
        public int damage;
        public int shotDelay;
        public int period;
        public int burstReload;
        public int duration;

        /// <summary>
        /// Numeric write path; the double is cast to int, so fractional values are truncated toward
        /// zero.
        /// </summary>
        public override double __hx_setField_f(string field, int hash, double value, bool handleProperties)
        {
            switch (hash)
            {
                case 344854356:
                    this.duration = (int)value;
                    return value;
                case 1753576729:
                    this.burstReload = (int)value;
                    return value;
                case 991650049:
                    this.period = (int)value;
                    return value;
                case 1383671849:
                    this.shotDelay = (int)value;
                    return value;
                case 501518447:
                    this.damage = (int)value;
                    return value;
                case 2097555612:
                    this.health = (int)value;
                    return value;
                default:
                    return base.__hx_setField_f(field, hash, value, handleProperties);
            }
        }

        public override object __hx_setField(string field, int hash, object value, bool handleProperties)
        {
            switch (hash)
            {
                case 344854356:
                    this.duration = haxe.lang.Runtime.toInt(value);
                    return value;
                case 1753576729:
                    this.burstReload = haxe.lang.Runtime.toInt(value);
                    return value;
                case 991650049:
                    this.period = haxe.lang.Runtime.toInt(value);
                    return value;
                case 1383671849:
                    this.shotDelay = haxe.lang.Runtime.toInt(value);
                    return value;
                case 501518447:
                    this.damage = haxe.lang.Runtime.toInt(value);
                    return value;
                case 2097555612:
                    this.health = haxe.lang.Runtime.toInt(value);
                    return value;
                default:
                    return base.__hx_setField(field, hash, value, handleProperties);
            }
        }

        /// <summary>
        /// Reading merge by name returns a new Closure bound to this instance rather than a field
        /// value, so a dynamic caller can invoke it later.
        /// </summary>
        public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties)
        {
            switch (hash)
            {
                case 96903864:
                    return new haxe.lang.Closure(this, "merge", 96903864);
                case 344854356:
                    return this.duration;
                case 1753576729:
                    return this.burstReload;
                case 991650049:
                    return this.period;
                case 1383671849:
                    return this.shotDelay;
                case 501518447:
                    return this.damage;
                case 2097555612:
                    return this.health;
                default:
                    return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
            }
        }

        public override double __hx_getField_f(string field, int hash, bool throwErrors, bool handleProperties)
        {
            switch (hash)
            {
                case 344854356:
                    return this.duration;
                case 1753576729:
                    return this.burstReload;
                case 991650049:
                    return this.period;
                case 1383671849:
                    return this.shotDelay;
                case 501518447:
                    return this.damage;
                case 2097555612:
                    return this.health;
                default:
                    return base.__hx_getField_f(field, hash, throwErrors, handleProperties);
            }
        }

        /// <summary>
        /// Dynamic call entry for merge: the first element of dynargs is cast to MapObjectStats,
        /// and the result is null because merge returns nothing. Any other name goes to the base
        /// class.
        /// </summary>
        public override object __hx_invokeField(string field, int hash, haxe.root.Array dynargs)
        {
            switch (hash)
            {
                case 96903864:
                    this.merge((MapObjectStats)dynargs.__get(0));
                    break;
                default:
                    return base.__hx_invokeField(field, hash, dynargs);
            }
            return null;
        }

        /// <summary>
        /// Names only the six data fields; merge is reachable through __hx_getField and
        /// __hx_invokeField but is not listed here.
        /// </summary>
        public override void __hx_getFields(haxe.root.Array baseArr)
        {
            baseArr.push("duration");
            baseArr.push("burstReload");
            baseArr.push("period");
            baseArr.push("shotDelay");
            baseArr.push("damage");
            baseArr.push("health");
            base.__hx_getFields(baseArr);
        }
    }
}

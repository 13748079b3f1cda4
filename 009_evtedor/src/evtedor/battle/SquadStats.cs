/*
 * Groups the UnitStats for a squad's hero and for its units, both null until assigned, and gives
 * the Haxe runtime by-name read and write access to them. Unmatched hashes go to the base
 * HxObject.
 */
namespace evtedor.battle
{
    public class SquadStats : haxe.lang.HxObject
    {
        public SquadStats(haxe.lang.EmptyObject empty)
        {
        }

        public SquadStats()
        {
            this.hero = null;
            this.unit = null;
        }

        public UnitStats hero;
        public UnitStats unit;

        /// <summary>
        /// Both cases cast to UnitStats, so assigning any other type throws InvalidCastException.
        /// </summary>
        public override object __hx_setField(string field, int hash, object value, bool handleProperties)
        {
            switch (hash)
            {
                case 1158363130:
                    this.hero = (UnitStats)value;
                    return value;
                case 1302973060:
                    this.unit = (UnitStats)value;
                    return value;
                default:
                    return base.__hx_setField(field, hash, value, handleProperties);
            }
        }

        public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties)
        {
            switch (hash)
            {
                case 1158363130:
                    return this.hero;
                case 1302973060:
                    return this.unit;
                default:
                    return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
            }
        }

        public override void __hx_getFields(haxe.root.Array baseArr)
        {
            baseArr.push("hero");
            baseArr.push("unit");
            base.__hx_getFields(baseArr);
        }
    }
}

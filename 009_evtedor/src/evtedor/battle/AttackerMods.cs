/*
 * Bundles attacker-side modifiers, an array of SquadStats and a string-keyed map, and exposes both
 * to the runtime's by-name field access. Neither constructor assigns them, so both stay null until
 * set directly or through __hx_setField.
 */
namespace evtedor.battle
{
    public class AttackerMods : haxe.lang.HxObject
    {
        public AttackerMods(haxe.lang.EmptyObject empty)
        {
        }

        public AttackerMods()
        {
        }

        public SquadStats[] squads;
        public haxe.ds.StringMap abils;

        /// <summary>
        /// The squads value is cast to SquadStats[], so passing any other array type throws
        /// InvalidCastException.
        /// </summary>
        public override object __hx_setField(string field, int hash, object value, bool handleProperties)
        {
            switch (hash)
            {
                case 452278511:
                    this.abils = (haxe.ds.StringMap)value;
                    return value;
                case 1492251769:
                    this.squads = (SquadStats[])value;
                    return value;
                default:
                    return base.__hx_setField(field, hash, value, handleProperties);
            }
        }

        public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties)
        {
            switch (hash)
            {
                case 452278511:
                    return this.abils;
                case 1492251769:
                    return this.squads;
                default:
                    return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
            }
        }

        /// <summary>
        /// Lists abils and squads ahead of the base class's names.
        /// </summary>
        public override void __hx_getFields(haxe.root.Array baseArr)
        {
            baseArr.push("abils");
            baseArr.push("squads");
            base.__hx_getFields(baseArr);
        }
    }
}

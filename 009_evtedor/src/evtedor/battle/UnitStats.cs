/*
 * Computes a unit's or hero's final stats from its UnitDef. Before an init call, each stat field
 * acts as a percentage modifier on a base value. initUnit or initHero replaces it with base + base
 * × field / 100 in integer arithmetic. initCommon does this for the movement and firing stats and
 * is called first by both of the others. The remaining members give the Haxe runtime by-name
 * access to the fields and the three init methods.
 */
namespace evtedor.battle
{
    public class UnitStats : haxe.lang.HxObject
    {
        public UnitStats(haxe.lang.EmptyObject empty)
        {
        }

        /// <summary>
        /// Every stat starts at 0, so calling an init method without changing the fields yields the
        /// base values unchanged.
        /// </summary>
        public UnitStats(UnitDef def)
        {
            this.energyGain = 0;
            this.mineArmour = 0;
            this.burstReload = 0;
            this.period = 0;
            this.shotDelay = 0;
            this.speed = 0;
            this.heal = 0;
            this.damage = 0;
            this.health = 0;
            this.def = def;
        }

        /// <summary>
        /// Hero variant: base health and damage come from the arguments rather than the def. For
        /// example, _health 500 with a health modifier of 20 gives 500 + 10000/100 = 600. heal is
        /// not converted here.
        /// </summary>
        public virtual void initHero(int _health, int _damage, UnitStats unit)
        {
            this.initCommon();
            this.health = _health + _health * this.health / 100;
            this.damage = _damage + _damage * this.damage / 100;
            // When the def has a nonzero squadSpeed and a unit is given, the hero's speed is
            // replaced, not scaled, by that percentage of the unit's speed. For example,
            // unit.speed 300 with squadSpeed 50 gives 150. The unit needs to be initialised first
            // so that its speed is already final.
            if (this.def.squadSpeed != 0 && unit != null)
            {
                this.speed = unit.speed * this.def.squadSpeed / 100;
            }
        }

        /// <summary>
        /// Unit variant: base health, damage and heal come from the def's entry for the given
        /// level, so that level must be a key of def.levels.
        /// </summary>
        public virtual void initUnit(int level)
        {
            this.initCommon();
            this.health = ((UnitLevelDef)((haxe.ds.IntMap)(object)this.def.levels).get(level)).health + ((UnitLevelDef)((haxe.ds.IntMap)(object)this.def.levels).get(level)).health * this.health / 100;
            this.damage = ((UnitLevelDef)((haxe.ds.IntMap)(object)this.def.levels).get(level)).damage + ((UnitLevelDef)((haxe.ds.IntMap)(object)this.def.levels).get(level)).damage * this.damage / 100;
            this.heal = ((UnitLevelDef)((haxe.ds.IntMap)(object)this.def.levels).get(level)).heal + ((UnitLevelDef)((haxe.ds.IntMap)(object)this.def.levels).get(level)).heal * this.heal / 100;
        }

        /// <summary>
        /// Scales speed, shotDelay, period and burstReload. Integer division truncates toward zero:
        /// base 7 with modifier 10 gives 7 + 70/100 = 7, and with -10 also 7. A second call is not
        /// idempotent, because it treats the already-final value as a modifier.
        /// </summary>
        public virtual void initCommon()
        {
            this.speed = this.def.speed + this.def.speed * this.speed / 100;
            this.shotDelay = this.def.shotDelay + this.def.shotDelay * this.shotDelay / 100;
            this.period = this.def.period + this.def.period * this.period / 100;
            this.burstReload = this.def.burstReload + this.def.burstReload * this.burstReload / 100;
        }

        /// <summary>
        /// energyGain and mineArmour are never rewritten by the init methods, so they keep whatever
        /// value is assigned to them.
        /// </summary>
        public int energyGain;
        public int mineArmour;
        public int burstReload;
        public int period;
        public int shotDelay;
        public int speed;
        public int heal;
        public int damage;
        public int health;
        public UnitDef def;

        public override double __hx_setField_f(string field, int hash, double value, bool handleProperties)
        {
            switch (hash)
            {
                case 537446759:
                    this.energyGain = (int)value;
                    return value;
                case 1235187363:
                    this.mineArmour = (int)value;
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
                case 23697287:
                    this.speed = (int)value;
                    return value;
                case 1158359336:
                    this.heal = (int)value;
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
                case 537446759:
                    this.energyGain = haxe.lang.Runtime.toInt(value);
                    return value;
                case 1235187363:
                    this.mineArmour = haxe.lang.Runtime.toInt(value);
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
                case 23697287:
                    this.speed = haxe.lang.Runtime.toInt(value);
                    return value;
                case 1158359336:
                    this.heal = haxe.lang.Runtime.toInt(value);
                    return value;
                case 501518447:
                    this.damage = haxe.lang.Runtime.toInt(value);
                    return value;
                case 2097555612:
                    this.health = haxe.lang.Runtime.toInt(value);
                    return value;
                case 4995525:
                    this.def = (UnitDef)value;
                    return value;
                default:
                    return base.__hx_setField(field, hash, value, handleProperties);
            }
        }

        public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties)
        {
            switch (hash)
            {
                case 1265881179:
                    return new haxe.lang.Closure(this, "initCommon", 1265881179);
                case 1382087092:
                    return new haxe.lang.Closure(this, "initUnit", 1382087092);
                case 1237477162:
                    return new haxe.lang.Closure(this, "initHero", 1237477162);
                case 537446759:
                    return this.energyGain;
                case 1235187363:
                    return this.mineArmour;
                case 1753576729:
                    return this.burstReload;
                case 991650049:
                    return this.period;
                case 1383671849:
                    return this.shotDelay;
                case 23697287:
                    return this.speed;
                case 1158359336:
                    return this.heal;
                case 501518447:
                    return this.damage;
                case 2097555612:
                    return this.health;
                case 4995525:
                    return this.def;
                default:
                    return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
            }
        }

        public override double __hx_getField_f(string field, int hash, bool throwErrors, bool handleProperties)
        {
            switch (hash)
            {
                case 537446759:
                    return this.energyGain;
                case 1235187363:
                    return this.mineArmour;
                case 1753576729:
                    return this.burstReload;
                case 991650049:
                    return this.period;
                case 1383671849:
                    return this.shotDelay;
                case 23697287:
                    return this.speed;
                case 1158359336:
                    return this.heal;
                case 501518447:
                    return this.damage;
                case 2097555612:
                    return this.health;
                default:
                    return base.__hx_getField_f(field, hash, throwErrors, handleProperties);
            }
        }

        /// <summary>
        /// Dynamic calls convert the int arguments with Runtime.toInt and return null, since the
        /// init methods return nothing. For initHero the third element is cast directly, so it must
        /// be a UnitStats or null.
        /// </summary>
        public override object __hx_invokeField(string field, int hash, haxe.root.Array dynargs)
        {
            switch (hash)
            {
                case 1265881179:
                    this.initCommon();
                    break;
                case 1382087092:
                    this.initUnit(haxe.lang.Runtime.toInt(dynargs.__get(0)));
                    break;
                case 1237477162:
                    this.initHero(haxe.lang.Runtime.toInt(dynargs.__get(0)), haxe.lang.Runtime.toInt(dynargs.__get(1)), (UnitStats)dynargs.__get(2));
                    break;
                default:
                    return base.__hx_invokeField(field, hash, dynargs);
            }
            return null;
        }

        /// <summary>
        /// Lists def along with the stat fields; the init methods are not listed.
        /// </summary>
        public override void __hx_getFields(haxe.root.Array baseArr)
        {
            baseArr.push("energyGain");
            baseArr.push("mineArmour");
            baseArr.push("burstReload");
            baseArr.push("period");
            baseArr.push("shotDelay");
            baseArr.push("speed");
            baseArr.push("heal");
            baseArr.push("damage");
            baseArr.push("health");
            baseArr.push("def");
            base.__hx_getFields(baseArr);
        }
    }
}

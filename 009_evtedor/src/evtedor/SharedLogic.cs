/*
 * Holds the callable objects that battle conversion passes around, plus type checks for loosely
 * typed definition data. Each Function subclass captures what it needs in fields at construction
 * and does its work when invoked. One forwards a callback to BattleConverter.getStateHeroes,
 * several copy numeric level fields from raw data into typed level defs, and two build HeroState
 * records from hero data, heroes-module stats and perk bonuses. CastTools classifies dynamic
 * objects either by their "type" string or by looking their id up in defTypeRegistry.
 */
namespace evtedor
{
	/// <summary>
	/// One-argument function that binds a context and a value, so that a callback passed in later
	/// can be handed on to BattleConverter.getStateHeroes.
	/// </summary>
	public class BattleConverter_convertBattleReplay_106__Fun : global::haxe.lang.Function
	{
		
		public BattleConverter_convertBattleReplay_106__Fun(object a2, global::evtedor.Context a1) : base(1, 0)
		{
			this.a2 = a2;
			this.a1 = a1;
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
		{
			// Each argument arrives as a double slot and an object slot. When the object slot
			// holds Runtime.undefined, the value was passed in the double slot, so every function
			// here checks that before casting.
			global::haxe.lang.Function callback = ( (__fn_dyn1 == haxe.lang.Runtime.undefined) ? ((global::haxe.lang.Function) (object) __fn_float1 ) : ((global::haxe.lang.Function) (__fn_dyn1) ) );
			// Passes the captured values in the order context, value, callback. The call's result
			// is discarded and null is returned.
			global::evtedor.BattleConverter.getStateHeroes(this.a1, this.a2, callback);
			return null;
		}
		
		
		/// <summary>
		/// Captured at construction and read on every invocation, so reassigning it changes what
		/// later calls forward.
		/// </summary>
		public object a2;
		
		public global::evtedor.Context a1;
		
	}
	
	
	/// <summary>
	/// Zero-argument function that returns a new, separate CarrierCleanerLevelDef on each call.
	/// </summary>
	public class BattleConverter_convertMapItemDef_392__Fun_0 : global::haxe.lang.Function
	{
		
		public BattleConverter_convertMapItemDef_392__Fun_0() : base(0, 0)
		{
		}
		
		
		public override object __hx_invoke0_o()
		{
			return new global::evtedor.battle.CarrierCleanerLevelDef();
		}
		
		
		/// <summary>
		/// Static slot for one shared instance; the function keeps no fields, so a single instance
		/// can serve every call.
		/// </summary>
		public static global::evtedor.BattleConverter_convertMapItemDef_392__Fun_0 __hx_current;
		
	}
	
	
	/// <summary>
	/// Two-argument function that fills a CarrierCleanerLevelDef from raw level data. The first
	/// argument is the target def and the second is the source object.
	/// </summary>
	public class BattleConverter_convertMapItemDef_392__Fun : global::haxe.lang.Function
	{
		
		public BattleConverter_convertMapItemDef_392__Fun() : base(2, 0)
		{
		}
		
		
		public override object __hx_invoke2_o(double __fn_float1, object __fn_dyn1, double __fn_float2, object __fn_dyn2)
		{
			// The source is read with the same undefined check as the target, so either may arrive
			// in its double slot.
			object k = ( (__fn_dyn2 == haxe.lang.Runtime.undefined) ? ((object) (__fn_float2) ) : __fn_dyn2 );
			global::evtedor.battle.CarrierCleanerLevelDef v = ( (__fn_dyn1 == haxe.lang.Runtime.undefined) ? ((global::evtedor.battle.CarrierCleanerLevelDef) (object) __fn_float1 ) : ((global::evtedor.battle.CarrierCleanerLevelDef) (__fn_dyn1) ) );
			// Converts clearCounter to int before storing it. The function always returns null, so
			// it matters only for its effect on v.
			v.clearCounter = global::haxe.lang.Runtime.toInt(((object) (global::haxe.lang.Runtime.getField_f(k, "clearCounter", 2027446511, true)) ));
			return null;
		}
		
		
		public static global::evtedor.BattleConverter_convertMapItemDef_392__Fun __hx_current;
		
	}
	
	
	/// <summary>
	/// Same shape as the clearCounter copier but for a MapObjectLevelDef, copying only damage;
	/// health and burstLength are left as they were.
	/// </summary>
	public class BattleConverter_convertMapItemDef_448__Fun : global::haxe.lang.Function
	{
		
		public BattleConverter_convertMapItemDef_448__Fun() : base(2, 0)
		{
		}
		
		
		public override object __hx_invoke2_o(double __fn_float1, object __fn_dyn1, double __fn_float2, object __fn_dyn2)
		{
			object k = ( (__fn_dyn2 == haxe.lang.Runtime.undefined) ? ((object) (__fn_float2) ) : __fn_dyn2 );
			global::evtedor.battle.MapObjectLevelDef v = ( (__fn_dyn1 == haxe.lang.Runtime.undefined) ? ((global::evtedor.battle.MapObjectLevelDef) (object) __fn_float1 ) : ((global::evtedor.battle.MapObjectLevelDef) (__fn_dyn1) ) );
			v.damage = global::haxe.lang.Runtime.toInt(((object) (global::haxe.lang.Runtime.getField_f(k, "damage", 501518447, true)) ));
			return null;
		}
		
		
		public static global::evtedor.BattleConverter_convertMapItemDef_448__Fun __hx_current;
		
	}
	
	
	/// <summary>
	/// Copies only health into a MapObjectLevelDef, leaving damage and burstLength untouched.
	/// </summary>
	public class BattleConverter_convertMapItemDef_396__Fun : global::haxe.lang.Function
	{
		
		public BattleConverter_convertMapItemDef_396__Fun() : base(2, 0)
		{
		}
		
		
		public override object __hx_invoke2_o(double __fn_float1, object __fn_dyn1, double __fn_float2, object __fn_dyn2)
		{
			object k = ( (__fn_dyn2 == haxe.lang.Runtime.undefined) ? ((object) (__fn_float2) ) : __fn_dyn2 );
			global::evtedor.battle.MapObjectLevelDef v = ( (__fn_dyn1 == haxe.lang.Runtime.undefined) ? ((global::evtedor.battle.MapObjectLevelDef) (object) __fn_float1 ) : ((global::evtedor.battle.MapObjectLevelDef) (__fn_dyn1) ) );
			v.health = global::haxe.lang.Runtime.toInt(((object) (global::haxe.lang.Runtime.getField_f(k, "health", 2097555612, true)) ));
			return null;
		}
		
		
		public static global::evtedor.BattleConverter_convertMapItemDef_396__Fun __hx_current;
		
	}
	
	
	/// <summary>
	/// Copies all three combat values, health, damage and burst length, from the source object into
	/// a MapObjectLevelDef.
	/// </summary>
	public class BattleConverter_convertMapItemDef_407__Fun : global::haxe.lang.Function
	{
		
		public BattleConverter_convertMapItemDef_407__Fun() : base(2, 0)
		{
		}
		
		
		public override object __hx_invoke2_o(double __fn_float1, object __fn_dyn1, double __fn_float2, object __fn_dyn2)
		{
			object k = ( (__fn_dyn2 == haxe.lang.Runtime.undefined) ? ((object) (__fn_float2) ) : __fn_dyn2 );
			global::evtedor.battle.MapObjectLevelDef v = ( (__fn_dyn1 == haxe.lang.Runtime.undefined) ? ((global::evtedor.battle.MapObjectLevelDef) (object) __fn_float1 ) : ((global::evtedor.battle.MapObjectLevelDef) (__fn_dyn1) ) );
			v.health = global::haxe.lang.Runtime.toInt(((object) (global::haxe.lang.Runtime.getField_f(k, "health", 2097555612, true)) ));
			v.damage = global::haxe.lang.Runtime.toInt(((object) (global::haxe.lang.Runtime.getField_f(k, "damage", 501518447, true)) ));
			// The source field is named burst while the target is burstLength, so renaming either
			// side breaks this copy.
			v.burstLength = global::haxe.lang.Runtime.toInt(((object) (global::haxe.lang.Runtime.getField_f(k, "burst", 988919200, true)) ));
			return null;
		}
		
		
		public static global::evtedor.BattleConverter_convertMapItemDef_407__Fun __hx_current;
		
	}
	
	
	/// <summary>
	/// Three-argument function that turns one defending hero entry into a HeroState and appends it
	/// to battleHeroes. The captured healthModifier scales base health, and perk bonuses are added
	/// on top.
	/// </summary>
	public class BattleConverter_convertHeroesState_523__Fun : global::haxe.lang.Function
	{
		
		public BattleConverter_convertHeroesState_523__Fun(object heroDefs, double healthModifier, global::evtedor.Context context, global::haxe.root.Array battleHeroes) : base(3, 0)
		{
			this.heroDefs = heroDefs;
			this.healthModifier = healthModifier;
			this.context = context;
			this.battleHeroes = battleHeroes;
		}
		
		
		public override object __hx_invoke3_o(double __fn_float1, object __fn_dyn1, double __fn_float2, object __fn_dyn2, double __fn_float3, object __fn_dyn3)
		{
			// Arguments arrive in order key, heroDef, hero. The key becomes heroId, while
			// heroDef.heroId becomes def, so the two ids play different roles.
			object hero = ( (__fn_dyn3 == haxe.lang.Runtime.undefined) ? ((object) (__fn_float3) ) : __fn_dyn3 );
			object heroDef = ( (__fn_dyn2 == haxe.lang.Runtime.undefined) ? ((object) (__fn_float2) ) : __fn_dyn2 );
			string key = ( (__fn_dyn1 == haxe.lang.Runtime.undefined) ? (global::haxe.lang.Runtime.toString(__fn_float1)) : (global::haxe.lang.Runtime.toString(__fn_dyn1)) );
			global::evtedor.battle.HeroState heroState = new global::evtedor.battle.HeroState();
			heroState.heroId = key;
			heroState.def = global::haxe.lang.Runtime.toString(((object) (global::haxe.lang.Runtime.getField(heroDef, "heroId", 138734197, true)) ));
			// Position comes from the coords object of the hero argument, not from heroDef.
			heroState.y = global::haxe.lang.Runtime.toInt(((object) (global::haxe.lang.Runtime.getField_f(global::haxe.lang.Runtime.getField(hero, "coords", 1216652318, true), "y", 121, true)) ));
			heroState.x = global::haxe.lang.Runtime.toInt(((object) (global::haxe.lang.Runtime.getField_f(global::haxe.lang.Runtime.getField(hero, "coords", 1216652318, true), "x", 120, true)) ));
			// Static hero data is looked up by the def id, not by the key. It supplies the base
			// for calculateHeroStats and the optional burst count.
			object heroDefInfo = global::haxe.root.Reflect.field(this.heroDefs, global::haxe.lang.Runtime.toString(((object) (global::haxe.lang.Runtime.getField(heroDef, "heroId", 138734197, true)) )));
			// fusionCounter is optional and defaults to 0, and the same value is stored in
			// heroState.fusion.
			int fusionCounter = ( global::haxe.root.Reflect.hasField(heroDef, "fusionCounter") ? ((int) (global::haxe.lang.Runtime.toInt(((object) (global::haxe.lang.Runtime.getField(heroDef, "fusionCounter", 245947224, true)) ))) ) : ((int) (0) ) );
			object stats = this.context.modules.heroes.calculateHeroStats(heroDefInfo, global::haxe.lang.Runtime.toInt(((object) (global::haxe.lang.Runtime.getField_f(heroDef, "level", 1919096196, true)) )), fusionCounter);
			// This local shadows the captured field of the same name. It holds the perk bonus,
			// stats.health times the owner's HeroDefendHealth value, while this.healthModifier is
			// the multiplier.
			double healthModifier = ( global::haxe.lang.Runtime.toInt(((object) (global::haxe.lang.Runtime.getField_f(stats, "health", 2097555612, true)) )) * global::haxe.lang.Runtime.toDouble(this.context.modules.perks.getPerksValueFromOwner("HeroDefendHealth", default(string), default(object))) );
			double damageModifier = ( global::haxe.lang.Runtime.toInt(((object) (global::haxe.lang.Runtime.getField_f(stats, "damage", 501518447, true)) )) * global::haxe.lang.Runtime.toDouble(this.context.modules.perks.getPerksValueFromOwner("HeroDefendDamage", default(string), default(object))) );
			heroState.level = global::haxe.lang.Runtime.toInt(((object) (global::haxe.lang.Runtime.getField_f(heroDef, "level", 1919096196, true)) ));
			heroState.fusion = fusionCounter;
			// Health is base health times the captured multiplier plus the perk bonus, converted
			// to int. Example: health 1000, multiplier 1.5 and perk value 0.1 give 1500 + 100 =
			// 1600.
			heroState.health = global::haxe.lang.Runtime.toInt(( ( global::haxe.lang.Runtime.toInt(((object) (global::haxe.lang.Runtime.getField_f(stats, "health", 2097555612, true)) )) * this.healthModifier ) + healthModifier ));
			// Damage is spread over the burst count, which is 1 when the static data has no burst,
			// and the perk bonus is added on full damage. Example: damage 300, burst 3 and perk
			// value 0.2 give 100 + 60 = 160.
			heroState.damage = global::haxe.lang.Runtime.toInt(( ( ((double) (global::haxe.lang.Runtime.toInt(((object) (global::haxe.lang.Runtime.getField_f(stats, "damage", 501518447, true)) ))) ) / global::haxe.lang.Runtime.toDouble(( global::haxe.root.Reflect.hasField(heroDefInfo, "burst") ? ((int) (global::haxe.lang.Runtime.toInt(((object) (global::haxe.lang.Runtime.getField(heroDefInfo, "burst", 988919200, true)) ))) ) : ((int) (1) ) )) ) + damageModifier ));
			heroState.skill = global::evtedor.BattleConverter.convertHeroSkill(heroDef, this.context);
			// Each invocation adds exactly one entry, so battleHeroes grows by one per call, in
			// call order.
			this.battleHeroes.push(heroState);
			return null;
		}
		
		
		/// <summary>
		/// Lookup from def id to static hero data, read with Reflect.field.
		/// </summary>
		public object heroDefs;
		
		/// <summary>
		/// Multiplier on base health, applied before the HeroDefendHealth bonus is added.
		/// </summary>
		public double healthModifier;
		
		public global::evtedor.Context context;
		
		/// <summary>
		/// Output list that every call appends to; whoever built this function and holds the same
		/// Array sees the results.
		/// </summary>
		public global::haxe.root.Array battleHeroes;
		
	}
	
	
	/// <summary>
	/// One-argument function that sets the attacking hero of a squad. Each call that is not skipped
	/// builds a HeroState for the given hero id and stores it as battleSquad.hero.
	/// </summary>
	public class BattleConverter_convertSquadsState_570__Fun : global::haxe.lang.Function
	{
		
		public BattleConverter_convertSquadsState_570__Fun(bool[] skip, object heroes, object heroDefs, global::evtedor.Context context, global::evtedor.battle.SquadState battleSquad) : base(1, 0)
		{
			this.skip = skip;
			this.heroes = heroes;
			this.heroDefs = heroDefs;
			this.context = context;
			this.battleSquad = battleSquad;
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
		{
			// The hero id is used both to find the hero record and to index heroDefs.
			string heroId = ( (__fn_dyn1 == haxe.lang.Runtime.undefined) ? (global::haxe.lang.Runtime.toString(__fn_float1)) : (global::haxe.lang.Runtime.toString(__fn_dyn1)) );
			object hero = global::haxe.root.Reflect.field(this.heroes, heroId);
			// A hero counts as dead when its record has a deathEndTime field, whatever that
			// field's value.
			bool dead = global::haxe.root.Reflect.hasField(hero, "deathEndTime");
			// skip[0] is shared state: once any living hero is seen, it turns false and stays
			// false, so dead heroes are passed over only until the first living one. Example with
			// skip[0] true and ids dead A, alive B, dead C: A returns early, B is stored, then C
			// is stored with health 0 and replaces B.
			if (! (dead) )
			{
				this.skip[0] = false;
			}
			else if (this.skip[0])
			{
				return null;
			}
			
			global::evtedor.battle.HeroState heroState = new global::evtedor.battle.HeroState();
			heroState.def = heroId;
			object heroDef = global::haxe.root.Reflect.field(this.heroDefs, heroId);
			// Here heroDefs is keyed by the hero id itself, and level and fusionCounter come from
			// the hero record. Fusion again defaults to 0 when the field is absent.
			object stats = this.context.modules.heroes.calculateHeroStats(heroDef, global::haxe.lang.Runtime.toInt(((object) (global::haxe.lang.Runtime.getField_f(hero, "level", 1919096196, true)) )), ( global::haxe.root.Reflect.hasField(hero, "fusionCounter") ? ((int) (global::haxe.lang.Runtime.toInt(((object) (global::haxe.lang.Runtime.getField(hero, "fusionCounter", 245947224, true)) ))) ) : ((int) (0) ) ));
			// Bonuses use the player's own HeroAttackHealth and HeroAttackDamage perks through
			// getPerksValueFromSelf. Unlike the defending side, no extra health multiplier
			// applies.
			double healthModifier = ( global::haxe.lang.Runtime.toInt(((object) (global::haxe.lang.Runtime.getField_f(stats, "health", 2097555612, true)) )) * global::haxe.lang.Runtime.toDouble(this.context.modules.perks.getPerksValueFromSelf("HeroAttackHealth", default(string), default(object))) );
			double damageModifier = ( global::haxe.lang.Runtime.toInt(((object) (global::haxe.lang.Runtime.getField_f(stats, "damage", 501518447, true)) )) * global::haxe.lang.Runtime.toDouble(this.context.modules.perks.getPerksValueFromSelf("HeroAttackDamage", default(string), default(object))) );
			heroState.level = global::haxe.lang.Runtime.toInt(((object) (global::haxe.lang.Runtime.getField_f(hero, "level", 1919096196, true)) ));
			heroState.fusion = ( global::haxe.root.Reflect.hasField(hero, "fusionCounter") ? ((int) (global::haxe.lang.Runtime.toInt(((object) (global::haxe.lang.Runtime.getField(hero, "fusionCounter", 245947224, true)) ))) ) : ((int) (0) ) );
			// Dead heroes still get a state, but with health 0. Living ones get base health plus
			// the perk bonus: for example, 800 with a 0.25 perk value gives 1000.
			heroState.health = ( dead ? (((int) (0) )) : (global::haxe.lang.Runtime.toInt(( global::haxe.lang.Runtime.toInt(((object) (global::haxe.lang.Runtime.getField_f(stats, "health", 2097555612, true)) )) + healthModifier ))) );
			// Damage uses the same burst split as for defenders, with burst read from the static
			// def found by hero id.
			heroState.damage = global::haxe.lang.Runtime.toInt(( ( ((double) (global::haxe.lang.Runtime.toInt(((object) (global::haxe.lang.Runtime.getField_f(stats, "damage", 501518447, true)) ))) ) / global::haxe.lang.Runtime.toDouble(( global::haxe.root.Reflect.hasField(heroDef, "burst") ? ((int) (global::haxe.lang.Runtime.toInt(((object) (global::haxe.lang.Runtime.getField(heroDef, "burst", 988919200, true)) ))) ) : ((int) (1) ) )) ) + damageModifier ));
			// The skill is built from the hero record, not from the static def.
			heroState.skill = global::evtedor.BattleConverter.convertHeroSkill(hero, this.context);
			// This is an assignment, not an append: each processed call overwrites the previous
			// hero, so the last processed id wins.
			this.battleSquad.hero = heroState;
			return null;
		}
		
		
		/// <summary>
		/// One-element array, so updates made here persist between calls and are seen by anyone
		/// holding the same array.
		/// </summary>
		public bool[] skip;
		
		public object heroes;
		
		public object heroDefs;
		
		public global::evtedor.Context context;
		
		/// <summary>
		/// Target squad whose hero field is overwritten by each processed call.
		/// </summary>
		public global::evtedor.battle.SquadState battleSquad;
		
	}
	
	
	/// <summary>
	/// Type checks over definition objects whose concrete kind is known only at run time. Three
	/// forms recur: is_ returns a bool, as_ returns the value itself or null, and to_ returns the
	/// value or throws a HaxeException whose message names the expected type. None of them changes
	/// the value; they only compare strings.
	/// </summary>
	public class CastTools
	{
		
		/// <summary>
		/// Accepts only a type of exactly "key"; the string comparison is by value and
		/// case-sensitive.
		/// </summary>
		public static object to_GlobalMapCellKeyDef(object value)
		{
			if (global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.toString(((object) (global::haxe.lang.Runtime.getField(value, "type", 1292432058, true)) )), "key"))
			{
				return value;
			}
			
			throw haxe.lang.HaxeException.wrap("Not a GlobalMapCellKeyDef");
		}
		
		
		/// <summary>
		/// A null result means the cell is not a city, so callers must check for it;
		/// to_GlobalMapCellCityDef throws instead.
		/// </summary>
		public static object as_GlobalMapCellCityDef(object value)
		{
			if (global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.toString(((object) (global::haxe.lang.Runtime.getField(value, "type", 1292432058, true)) )), "city"))
			{
				return value;
			}
			
			return default(object);
		}
		
		
		public static object to_GlobalMapCellCityDef(object value)
		{
			if (global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.toString(((object) (global::haxe.lang.Runtime.getField(value, "type", 1292432058, true)) )), "city"))
			{
				return value;
			}
			
			throw haxe.lang.HaxeException.wrap("Not a GlobalMapCellCityDef");
		}
		
		
		/// <summary>
		/// Checks the map-cell type "mine", a different string from the bigMine and smallMine item
		/// types that is_MineDef accepts.
		/// </summary>
		public static object as_GlobalMapCellMineDef(object value)
		{
			if (global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.toString(((object) (global::haxe.lang.Runtime.getField(value, "type", 1292432058, true)) )), "mine"))
			{
				return value;
			}
			
			return default(object);
		}
		
		
		public static object to_GlobalMapCellMineDef(object value)
		{
			if (global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.toString(((object) (global::haxe.lang.Runtime.getField(value, "type", 1292432058, true)) )), "mine"))
			{
				return value;
			}
			
			throw haxe.lang.HaxeException.wrap("Not a GlobalMapCellMineDef");
		}
		
		
		/// <summary>
		/// Story cells are the union of city and key cells; any other type, including mine and
		/// playerBase, returns false.
		/// </summary>
		public static bool is_GlobalMapCellStoryDef(object value)
		{
			switch (global::haxe.lang.Runtime.toString(((object) (global::haxe.lang.Runtime.getField(value, "type", 1292432058, true)) )))
			{
				case "city":
				case "key":
				{
					return true;
				}
				
				
				default:
				{
					return false;
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Delegates to is_GlobalMapCellStoryDef, so the accepted set is defined in one place.
		/// </summary>
		public static object as_GlobalMapCellStoryDef(object value)
		{
			if (global::evtedor.CastTools.is_GlobalMapCellStoryDef(value))
			{
				return value;
			}
			
			return default(object);
		}
		
		
		public static object as_GlobalMapCellPlayerBaseDef(object value)
		{
			if (global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.toString(((object) (global::haxe.lang.Runtime.getField(value, "type", 1292432058, true)) )), "playerBase"))
			{
				return value;
			}
			
			return default(object);
		}
		
		
		/// <summary>
		/// Throws unless the type is exactly "obstacle".
		/// </summary>
		public static object to_ObstacleDef(object value)
		{
			if (global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.toString(((object) (global::haxe.lang.Runtime.getField(value, "type", 1292432058, true)) )), "obstacle"))
			{
				return value;
			}
			
			throw haxe.lang.HaxeException.wrap("Not a ObstacleDef");
		}
		
		
		public static object as_BuildersBaseDef(object value)
		{
			if (global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.toString(((object) (global::haxe.lang.Runtime.getField(value, "type", 1292432058, true)) )), "buildersBase"))
			{
				return value;
			}
			
			return default(object);
		}
		
		
		public static object as_TrainingGroundDef(object value)
		{
			if (global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.toString(((object) (global::haxe.lang.Runtime.getField(value, "type", 1292432058, true)) )), "trainingGround"))
			{
				return value;
			}
			
			return default(object);
		}
		
		
		public static object to_TrainingGroundDef(object value)
		{
			if (global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.toString(((object) (global::haxe.lang.Runtime.getField(value, "type", 1292432058, true)) )), "trainingGround"))
			{
				return value;
			}
			
			throw haxe.lang.HaxeException.wrap("Not a TrainingGroundDef");
		}
		
		
		public static object as_CommandPostDef(object value)
		{
			if (global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.toString(((object) (global::haxe.lang.Runtime.getField(value, "type", 1292432058, true)) )), "commandPost"))
			{
				return value;
			}
			
			return default(object);
		}
		
		
		/// <summary>
		/// safeBox is also accepted by is_ResourceStorageBaseDef, so one value can pass both
		/// checks.
		/// </summary>
		public static object as_SafeBoxDef(object value)
		{
			if (global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.toString(((object) (global::haxe.lang.Runtime.getField(value, "type", 1292432058, true)) )), "safeBox"))
			{
				return value;
			}
			
			return default(object);
		}
		
		
		/// <summary>
		/// Resource generators are the four basic generators plus clanFactory; storages are not
		/// included.
		/// </summary>
		public static bool is_ResGeneratorDef(object value)
		{
			switch (global::haxe.lang.Runtime.toString(((object) (global::haxe.lang.Runtime.getField(value, "type", 1292432058, true)) )))
			{
				case "clanFactory":
				case "goldGenerator":
				case "ironGenerator":
				case "oilGenerator":
				case "woodGenerator":
				{
					return true;
				}
				
				
				default:
				{
					return false;
				}
				
			}
			
		}
		
		
		public static object as_ResGeneratorDef(object value)
		{
			if (global::evtedor.CastTools.is_ResGeneratorDef(value))
			{
				return value;
			}
			
			return default(object);
		}
		
		
		/// <summary>
		/// Thirteen type strings count as storage, covering player and clan storages, both
		/// headquarters kinds and safeBox. For example, "headquarters" passes here and in
		/// as_HeadquartersDef, while "clanHeadquarters" passes here and in to_ClanHeadquartersDef.
		/// </summary>
		public static bool is_ResourceStorageBaseDef(object value)
		{
			switch (global::haxe.lang.Runtime.toString(((object) (global::haxe.lang.Runtime.getField(value, "type", 1292432058, true)) )))
			{
				case "clanChipStorage":
				case "clanGoldStorage":
				case "clanHeadquarters":
				case "clanIronStorage":
				case "clanIsoStorage":
				case "clanOilStorage":
				case "clanWoodStorage":
				case "goldStorage":
				case "headquarters":
				case "ironStorage":
				case "oilStorage":
				case "safeBox":
				case "woodStorage":
				{
					return true;
				}
				
				
				default:
				{
					return false;
				}
				
			}
			
		}
		
		
		public static object as_ResourceStorageBaseDef(object value)
		{
			if (global::evtedor.CastTools.is_ResourceStorageBaseDef(value))
			{
				return value;
			}
			
			return default(object);
		}
		
		
		/// <summary>
		/// Exact match on clanHeadquarters only, so a plain headquarters throws.
		/// </summary>
		public static object to_ClanHeadquartersDef(object value)
		{
			if (global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.toString(((object) (global::haxe.lang.Runtime.getField(value, "type", 1292432058, true)) )), "clanHeadquarters"))
			{
				return value;
			}
			
			throw haxe.lang.HaxeException.wrap("Not a ClanHeadquartersDef");
		}
		
		
		public static object as_HeadquartersDef(object value)
		{
			if (global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.toString(((object) (global::haxe.lang.Runtime.getField(value, "type", 1292432058, true)) )), "headquarters"))
			{
				return value;
			}
			
			return default(object);
		}
		
		
		public static object to_HeadquartersDef(object value)
		{
			if (global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.toString(((object) (global::haxe.lang.Runtime.getField(value, "type", 1292432058, true)) )), "headquarters"))
			{
				return value;
			}
			
			throw haxe.lang.HaxeException.wrap("Not a HeadquartersDef");
		}
		
		
		/// <summary>
		/// Throws unless the type is exactly "mercenaryCenter".
		/// </summary>
		public static object to_MercenaryCenterDef(object value)
		{
			if (global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.toString(((object) (global::haxe.lang.Runtime.getField(value, "type", 1292432058, true)) )), "mercenaryCenter"))
			{
				return value;
			}
			
			throw haxe.lang.HaxeException.wrap("Not a MercenaryCenterDef");
		}
		
		
		/// <summary>
		/// Matches the player, clan and carrier launchers, and all three also pass is_TowerDef.
		/// </summary>
		public static bool is_RocketLauncherDef(object value)
		{
			switch (global::haxe.lang.Runtime.toString(((object) (global::haxe.lang.Runtime.getField(value, "type", 1292432058, true)) )))
			{
				case "carrierRocketLauncher":
				case "clanRocketLauncher":
				case "rocketLauncher":
				{
					return true;
				}
				
				
				default:
				{
					return false;
				}
				
			}
			
		}
		
		
		public static object as_RocketLauncherDef(object value)
		{
			if (global::evtedor.CastTools.is_RocketLauncherDef(value))
			{
				return value;
			}
			
			return default(object);
		}
		
		
		/// <summary>
		/// clanBigMortar is counted here alongside the tesla towers, so a value of that type passes
		/// this check as well as is_TowerDef.
		/// </summary>
		public static bool is_TeslaTowerDef(object value)
		{
			switch (global::haxe.lang.Runtime.toString(((object) (global::haxe.lang.Runtime.getField(value, "type", 1292432058, true)) )))
			{
				case "clanBigMortar":
				case "clanTeslaTower":
				case "teslaTower":
				{
					return true;
				}
				
				
				default:
				{
					return false;
				}
				
			}
			
		}
		
		
		public static object as_TeslaTowerDef(object value)
		{
			if (global::evtedor.CastTools.is_TeslaTowerDef(value))
			{
				return value;
			}
			
			return default(object);
		}
		
		
		public static bool is_MachineGunDef(object value)
		{
			switch (global::haxe.lang.Runtime.toString(((object) (global::haxe.lang.Runtime.getField(value, "type", 1292432058, true)) )))
			{
				case "clanMachinegun":
				case "machinegun":
				{
					return true;
				}
				
				
				default:
				{
					return false;
				}
				
			}
			
		}
		
		
		public static object as_MachineGunDef(object value)
		{
			if (global::evtedor.CastTools.is_MachineGunDef(value))
			{
				return value;
			}
			
			return default(object);
		}
		
		
		/// <summary>
		/// carrierFlamethrower is counted as an acid gun here.
		/// </summary>
		public static bool is_AcidGunDef(object value)
		{
			switch (global::haxe.lang.Runtime.toString(((object) (global::haxe.lang.Runtime.getField(value, "type", 1292432058, true)) )))
			{
				case "acidGun":
				case "carrierFlamethrower":
				case "clanAcidGun":
				{
					return true;
				}
				
				
				default:
				{
					return false;
				}
				
			}
			
		}
		
		
		public static object as_AcidGunDef(object value)
		{
			if (global::evtedor.CastTools.is_AcidGunDef(value))
			{
				return value;
			}
			
			return default(object);
		}
		
		
		/// <summary>
		/// Twenty-two type strings count as towers. Every type accepted by the rocket launcher,
		/// tesla tower, machine gun and acid gun checks is among them, so those checks are narrower
		/// versions of this one.
		/// </summary>
		public static bool is_TowerDef(object value)
		{
			switch (global::haxe.lang.Runtime.toString(((object) (global::haxe.lang.Runtime.getField(value, "type", 1292432058, true)) )))
			{
				case "acidGun":
				case "bigCannon":
				case "cannon":
				case "carrierCannon":
				case "carrierFlamethrower":
				case "carrierRocketLauncher":
				case "clanAcidGun":
				case "clanBigCannon":
				case "clanBigMortar":
				case "clanCannon":
				case "clanLaserGun":
				case "clanMachinegun":
				case "clanMortar":
				case "clanRailGun":
				case "clanRocketLauncher":
				case "clanSniperTower":
				case "clanTeslaTower":
				case "machinegun":
				case "mortar":
				case "rocketLauncher":
				case "sniperTower":
				case "teslaTower":
				{
					return true;
				}
				
				
				default:
				{
					return false;
				}
				
			}
			
		}
		
		
		public static object as_TowerDef(object value)
		{
			if (global::evtedor.CastTools.is_TowerDef(value))
			{
				return value;
			}
			
			return default(object);
		}
		
		
		/// <summary>
		/// Mines are bigMine and smallMine, and both as_MineDef and to_MineDef go through this
		/// test.
		/// </summary>
		public static bool is_MineDef(object value)
		{
			switch (global::haxe.lang.Runtime.toString(((object) (global::haxe.lang.Runtime.getField(value, "type", 1292432058, true)) )))
			{
				case "bigMine":
				case "smallMine":
				{
					return true;
				}
				
				
				default:
				{
					return false;
				}
				
			}
			
		}
		
		
		public static object as_MineDef(object value)
		{
			if (global::evtedor.CastTools.is_MineDef(value))
			{
				return value;
			}
			
			return default(object);
		}
		
		
		public static object to_MineDef(object value)
		{
			if (global::evtedor.CastTools.is_MineDef(value))
			{
				return value;
			}
			
			throw haxe.lang.HaxeException.wrap("Not a MineDef");
		}
		
		
		/// <summary>
		/// Map-cell checks don't read a type field. They build the key "GlobalMapCellDef." plus the
		/// cell's cellId and compare the registry entry with a def type name. Example: cellId 12
		/// gives "GlobalMapCellDef.12", and the cell passes only if the registry holds
		/// "GlobalMapCellKeyDef" there.
		/// </summary>
		public static object as_KeyMapCell(object value)
		{
			if (global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.field(global::evtedor.CastTools.defTypeRegistry, global::haxe.lang.Runtime.concat("GlobalMapCellDef.", global::haxe.lang.Runtime.toString(((object) (global::haxe.lang.Runtime.getField(value, "cellId", 75664925, true)) ))))), "GlobalMapCellKeyDef"))
			{
				return value;
			}
			
			return default(object);
		}
		
		
		/// <summary>
		/// Same lookup as as_KeyMapCell, but throws when the entry is missing or names another
		/// type.
		/// </summary>
		public static object to_KeyMapCell(object value)
		{
			if (global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.field(global::evtedor.CastTools.defTypeRegistry, global::haxe.lang.Runtime.concat("GlobalMapCellDef.", global::haxe.lang.Runtime.toString(((object) (global::haxe.lang.Runtime.getField(value, "cellId", 75664925, true)) ))))), "GlobalMapCellKeyDef"))
			{
				return value;
			}
			
			throw haxe.lang.HaxeException.wrap("Not a KeyMapCell");
		}
		
		
		public static object as_MineMapCell(object value)
		{
			if (global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.field(global::evtedor.CastTools.defTypeRegistry, global::haxe.lang.Runtime.concat("GlobalMapCellDef.", global::haxe.lang.Runtime.toString(((object) (global::haxe.lang.Runtime.getField(value, "cellId", 75664925, true)) ))))), "GlobalMapCellMineDef"))
			{
				return value;
			}
			
			return default(object);
		}
		
		
		/// <summary>
		/// Map-item checks use the prefix "MapItemDef." with the item's defId. This one consults
		/// the registry, not the type strings listed in is_ResGeneratorDef.
		/// </summary>
		public static object as_ResGenerator(object value)
		{
			if (global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.field(global::evtedor.CastTools.defTypeRegistry, global::haxe.lang.Runtime.concat("MapItemDef.", global::haxe.lang.Runtime.toString(((object) (global::haxe.lang.Runtime.getField(value, "defId", 1461859584, true)) ))))), "ResGeneratorDef"))
			{
				return value;
			}
			
			return default(object);
		}
		
		
		/// <summary>
		/// Passes only when the registry names HeroTombDef for the item's defId.
		/// </summary>
		public static object as_HeroTomb(object value)
		{
			if (global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.field(global::evtedor.CastTools.defTypeRegistry, global::haxe.lang.Runtime.concat("MapItemDef.", global::haxe.lang.Runtime.toString(((object) (global::haxe.lang.Runtime.getField(value, "defId", 1461859584, true)) ))))), "HeroTombDef"))
			{
				return value;
			}
			
			return default(object);
		}
		
		
		public static object as_HeroPlace(object value)
		{
			if (global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.field(global::evtedor.CastTools.defTypeRegistry, global::haxe.lang.Runtime.concat("MapItemDef.", global::haxe.lang.Runtime.toString(((object) (global::haxe.lang.Runtime.getField(value, "defId", 1461859584, true)) ))))), "HeroPlaceDef"))
			{
				return value;
			}
			
			return default(object);
		}
		
		
		/// <summary>
		/// Throws rather than returning null when the registry entry is not HeroPlaceDef.
		/// </summary>
		public static object to_HeroPlace(object value)
		{
			if (global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.field(global::evtedor.CastTools.defTypeRegistry, global::haxe.lang.Runtime.concat("MapItemDef.", global::haxe.lang.Runtime.toString(((object) (global::haxe.lang.Runtime.getField(value, "defId", 1461859584, true)) ))))), "HeroPlaceDef"))
			{
				return value;
			}
			
			throw haxe.lang.HaxeException.wrap("Not a HeroPlace");
		}
		
		
		public static object as_MercenaryCenter(object value)
		{
			if (global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.field(global::evtedor.CastTools.defTypeRegistry, global::haxe.lang.Runtime.concat("MapItemDef.", global::haxe.lang.Runtime.toString(((object) (global::haxe.lang.Runtime.getField(value, "defId", 1461859584, true)) ))))), "MercenaryCenterDef"))
			{
				return value;
			}
			
			return default(object);
		}
		
		
		public static object as_TrainingGround(object value)
		{
			if (global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.field(global::evtedor.CastTools.defTypeRegistry, global::haxe.lang.Runtime.concat("MapItemDef.", global::haxe.lang.Runtime.toString(((object) (global::haxe.lang.Runtime.getField(value, "defId", 1461859584, true)) ))))), "TrainingGroundDef"))
			{
				return value;
			}
			
			return default(object);
		}
		
		
		public static object to_TrainingGround(object value)
		{
			if (global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.field(global::evtedor.CastTools.defTypeRegistry, global::haxe.lang.Runtime.concat("MapItemDef.", global::haxe.lang.Runtime.toString(((object) (global::haxe.lang.Runtime.getField(value, "defId", 1461859584, true)) ))))), "TrainingGroundDef"))
			{
				return value;
			}
			
			throw haxe.lang.HaxeException.wrap("Not a TrainingGround");
		}
		
		
		public static object as_BuildersBase(object value)
		{
			if (global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.field(global::evtedor.CastTools.defTypeRegistry, global::haxe.lang.Runtime.concat("MapItemDef.", global::haxe.lang.Runtime.toString(((object) (global::haxe.lang.Runtime.getField(value, "defId", 1461859584, true)) ))))), "BuildersBaseDef"))
			{
				return value;
			}
			
			return default(object);
		}
		
		
		/// <summary>
		/// Registry-based counterpart of as_HeadquartersDef: it matches by the defId entry, not by
		/// a type field.
		/// </summary>
		public static object as_Headquarters(object value)
		{
			if (global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.field(global::evtedor.CastTools.defTypeRegistry, global::haxe.lang.Runtime.concat("MapItemDef.", global::haxe.lang.Runtime.toString(((object) (global::haxe.lang.Runtime.getField(value, "defId", 1461859584, true)) ))))), "HeadquartersDef"))
			{
				return value;
			}
			
			return default(object);
		}
		
		
		/// <summary>
		/// Lookup from prefixed def ids to def type names, read by every registry-based check
		/// above. It must be filled before those checks run, because a missing entry makes as_
		/// checks return null and to_ checks throw.
		/// </summary>
		public static object defTypeRegistry;
		
	}
	
	
}

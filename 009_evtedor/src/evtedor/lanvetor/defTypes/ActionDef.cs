/*
 * Reads one action definition from a loosely typed object: cost figures, timing values, text,
 * range and spread. It also reads an optional per-level table, optional speedups, an optional
 * restriction and an optional unit. Required numbers are read and cast to int directly. Optional
 * ones are first checked with Reflect.hasField and stored as nullable ints, strings or objects, so
 * absence shows as null. All work happens in the constructor; the properties only hand back the
 * stored fields.
 */
using haxe.lang;
using System;

namespace lanvetor.evtedor.defData
{
	public class ActionDef
	{
		public ActionDef(object value)
		{
			unchecked
			{
				// cost, costInc, delay, period, range and spread are required numbers cast to int,
				// so a value like 4.6 is stored as 4.
				this._cost = ((int) (global::haxe.lang.Runtime.getField_f(value, "cost", 1103412813, true)) );
				this._costInc = ((int) (global::haxe.lang.Runtime.getField_f(value, "costInc", 2053321873, true)) );
				this._delay = ((int) (global::haxe.lang.Runtime.getField_f(value, "delay", 1462163331, true)) );
				// desc, icon and name are required strings converted by the runtime rather than
				// cast.
				this._desc = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "desc", 1114005073, true));
				this._icon = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "icon", 1169352569, true));
				// levels stays null when the source has no "levels" field, which differs from an
				// empty array. Callers that index it must check for null first.
				if (global::haxe.root.Reflect.hasField(value, "levels"))
				{
					global::lanvetor.evtedor.defData.ActionLevelDef[] __temp_NR3989 = default(global::lanvetor.evtedor.defData.ActionLevelDef[]);
					global::haxe.root.Array __temp_a3990 = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(value, "levels", 609205871, true)) );
					int __temp_g3991 = __temp_a3990.length;
					global::lanvetor.evtedor.defData.ActionLevelDef[] __temp_a4001 = new global::lanvetor.evtedor.defData.ActionLevelDef[__temp_g3991];
					{
						// The counter is decremented in the test, so with two entries the body
						// runs for indices 1 then 0, and each level keeps its source position.
						while (((__temp_g3991--) > 0))
						{
							__temp_a4001[__temp_g3991] = new global::lanvetor.evtedor.defData.ActionLevelDef(__temp_a3990.__get(__temp_g3991));
						}
						
					}
					
					__temp_NR3989 = __temp_a4001;
					this._levels = __temp_NR3989;
				}
				
				if (global::haxe.root.Reflect.hasField(value, "moveSpeedup"))
				{
					// A present moveSpeedup is converted with toInt and wrapped as a nullable int;
					// an absent one leaves HasValue false.
					this._moveSpeedup = ((global::System.Nullable<int>) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "moveSpeedup", 958424721, true))) );
				}
				
				this._name = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "name", 1224700491, true));
				this._period = ((int) (global::haxe.lang.Runtime.getField_f(value, "period", 991650049, true)) );
				if (global::haxe.root.Reflect.hasField(value, "prefabId"))
				{
					// prefabId is a string and simply remains null when absent.
					this._prefabId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "prefabId", 1744026495, true));
				}
				
				this._range = ((int) (global::haxe.lang.Runtime.getField_f(value, "range", 1679795645, true)) );
				if (global::haxe.root.Reflect.hasField(value, "rangeUnits"))
				{
					// rangeUnits is optional and kept apart from the required range, so both may
					// be present at once.
					this._rangeUnits = ((global::System.Nullable<int>) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "rangeUnits", 2039629426, true))) );
				}
				
				if (global::haxe.root.Reflect.hasField(value, "restriction"))
				{
					// The restriction object is built only when its field exists, so the
					// restriction property can be null.
					this._restriction = new global::lanvetor.evtedor.defData.RestrictionsDef(global::haxe.lang.Runtime.getField(value, "restriction", 996864012, true));
				}
				
				if (global::haxe.root.Reflect.hasField(value, "shotSpeedup"))
				{
					// Handled like moveSpeedup: nullable, and set only when the field is present.
					this._shotSpeedup = ((global::System.Nullable<int>) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "shotSpeedup", 296252360, true))) );
				}
				
				this._spread = ((int) (global::haxe.lang.Runtime.getField_f(value, "spread", 1133691507, true)) );
				if (global::haxe.root.Reflect.hasField(value, "unit"))
				{
					// unit is the last optional field; when absent it is null.
					this._unit = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "unit", 1302973060, true));
				}
				
			}
		}
		
		
		protected  int _cost;
		
		protected  int _get_cost()
		{
			unchecked
			{
				return this._cost;
			}
		}
		
		
		public  int cost
		{
			get
			{
				return this._get_cost();
			}
		}
		
		
		protected  int _costInc;
		
		protected  int _get_costInc()
		{
			unchecked
			{
				return this._costInc;
			}
		}
		
		
		public  int costInc
		{
			get
			{
				return this._get_costInc();
			}
		}
		
		
		protected  int _delay;
		
		protected  int _get_delay()
		{
			unchecked
			{
				return this._delay;
			}
		}
		
		
		public  int delay
		{
			get
			{
				return this._get_delay();
			}
		}
		
		
		protected  string _desc;
		
		protected  string _get_desc()
		{
			unchecked
			{
				return this._desc;
			}
		}
		
		
		public  string desc
		{
			get
			{
				return this._get_desc();
			}
		}
		
		
		protected  string _icon;
		
		protected  string _get_icon()
		{
			unchecked
			{
				return this._icon;
			}
		}
		
		
		public  string icon
		{
			get
			{
				return this._get_icon();
			}
		}
		
		
		/// <summary>
		/// Holds the array built in the constructor. Callers receive this same array instance, so
		/// writing into it alters this definition's levels.
		/// </summary>
		protected  global::lanvetor.evtedor.defData.ActionLevelDef[] _levels;
		
		protected  global::lanvetor.evtedor.defData.ActionLevelDef[] _get_levels()
		{
			unchecked
			{
				return this._levels;
			}
		}
		
		
		public  global::lanvetor.evtedor.defData.ActionLevelDef[] levels
		{
			get
			{
				return this._get_levels();
			}
		}
		
		
		/// <summary>
		/// Null means the source had no moveSpeedup, while zero is a real value, so callers should
		/// test HasValue rather than compare with zero.
		/// </summary>
		protected  global::System.Nullable<int> _moveSpeedup;
		
		protected  global::System.Nullable<int> _get_moveSpeedup()
		{
			unchecked
			{
				return this._moveSpeedup;
			}
		}
		
		
		public  global::System.Nullable<int> moveSpeedup
		{
			get
			{
				return this._get_moveSpeedup();
			}
		}
		
		
		protected  string _name;
		
		protected  string _get_name()
		{
			unchecked
			{
				return this._name;
			}
		}
		
		
		public  string name
		{
			get
			{
				return this._get_name();
			}
		}
		
		
		protected  int _period;
		
		protected  int _get_period()
		{
			unchecked
			{
				return this._period;
			}
		}
		
		
		public  int period
		{
			get
			{
				return this._get_period();
			}
		}
		
		
		protected  string _prefabId;
		
		protected  string _get_prefabId()
		{
			unchecked
			{
				return this._prefabId;
			}
		}
		
		
		public  string prefabId
		{
			get
			{
				return this._get_prefabId();
			}
		}
		
		
		protected  int _range;
		
		protected  int _get_range()
		{
			unchecked
			{
				return this._range;
			}
		}
		
		
		public  int range
		{
			get
			{
				return this._get_range();
			}
		}
		
		
		/// <summary>
		/// HasValue is false when the source had no rangeUnits field.
		/// </summary>
		protected  global::System.Nullable<int> _rangeUnits;
		
		protected  global::System.Nullable<int> _get_rangeUnits()
		{
			unchecked
			{
				return this._rangeUnits;
			}
		}
		
		
		public  global::System.Nullable<int> rangeUnits
		{
			get
			{
				return this._get_rangeUnits();
			}
		}
		
		
		/// <summary>
		/// Stays null unless the source carried a restriction field.
		/// </summary>
		protected  global::lanvetor.evtedor.defData.RestrictionsDef _restriction;
		
		protected  global::lanvetor.evtedor.defData.RestrictionsDef _get_restriction()
		{
			unchecked
			{
				return this._restriction;
			}
		}
		
		
		public  global::lanvetor.evtedor.defData.RestrictionsDef restriction
		{
			get
			{
				return this._get_restriction();
			}
		}
		
		
		protected  global::System.Nullable<int> _shotSpeedup;
		
		protected  global::System.Nullable<int> _get_shotSpeedup()
		{
			unchecked
			{
				return this._shotSpeedup;
			}
		}
		
		
		public  global::System.Nullable<int> shotSpeedup
		{
			get
			{
				return this._get_shotSpeedup();
			}
		}
		
		
		/// <summary>
		/// spread is required here, unlike the optional speedups.
		/// </summary>
		protected  int _spread;
		
		protected  int _get_spread()
		{
			unchecked
			{
				return this._spread;
			}
		}
		
		
		public  int spread
		{
			get
			{
				return this._get_spread();
			}
		}
		
		
		protected  string _unit;
		
		protected  string _get_unit()
		{
			unchecked
			{
				return this._unit;
			}
		}
		
		
		public  string unit
		{
			get
			{
				return this._get_unit();
			}
		}
		
		
		
		//end of ActionDef
	}
}

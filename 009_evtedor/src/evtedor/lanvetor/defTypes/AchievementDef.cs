/*
 * Reads one achievement definition from a loosely typed object: text fields, a kind, a weight, an
 * optional display flag and a nested logic block. The constructor does all the work, converting
 * each field once. The properties only return the stored values, and nothing in this class changes
 * them afterwards.
 */
using haxe.lang;
using System;

namespace lanvetor.evtedor.defData
{
	public class AchievementDef
	{
		public AchievementDef(object value)
		{
			unchecked
			{
				// desc, kind, name and openGraphDesc are all read without a presence check, unlike
				// oneBasedDisplay.
				this._desc = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "desc", 1114005073, true));
				this._kind = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "kind", 1191829844, true));
				// The logic block goes to its own constructor, which reads its optional complex
				// and simple parts.
				this._logic = new global::lanvetor.evtedor.defData.AchievementDef_logic(global::haxe.lang.Runtime.getField(value, "logic", 2029246814, true));
				this._name = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "name", 1224700491, true));
				// oneBasedDisplay is nullable so that an absent flag stays null and can be told
				// apart from an explicit false.
				if (global::haxe.root.Reflect.hasField(value, "oneBasedDisplay"))
				{
					this._oneBasedDisplay = ((global::System.Nullable<bool>) (global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(value, "oneBasedDisplay", 120106709, true))) );
				}
				
				this._openGraphDesc = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "openGraphDesc", 199715733, true));
				// The weight is cast to int, which drops any fraction, so 2.5 becomes 2.
				this._weight = ((int) (global::haxe.lang.Runtime.getField_f(value, "weight", 27685240, true)) );
			}
		}
		
		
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
		
		
		protected  string _get_kind()
		{
			unchecked
			{
				return this._kind;
			}
		}
		
		
		public  string kind
		{
			get
			{
				return this._get_kind();
			}
		}
		
		
		protected  global::lanvetor.evtedor.defData.AchievementDef_logic _get_logic()
		{
			unchecked
			{
				return this._logic;
			}
		}
		
		
		public  global::lanvetor.evtedor.defData.AchievementDef_logic logic
		{
			get
			{
				return this._get_logic();
			}
		}
		
		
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
		
		
		protected  global::System.Nullable<bool> _get_oneBasedDisplay()
		{
			unchecked
			{
				return this._oneBasedDisplay;
			}
		}
		
		
		public  global::System.Nullable<bool> oneBasedDisplay
		{
			get
			{
				return this._get_oneBasedDisplay();
			}
		}
		
		
		protected  string _get_openGraphDesc()
		{
			unchecked
			{
				return this._openGraphDesc;
			}
		}
		
		
		public  string openGraphDesc
		{
			get
			{
				return this._get_openGraphDesc();
			}
		}
		
		
		protected  int _get_weight()
		{
			unchecked
			{
				return this._weight;
			}
		}
		
		
		public  int weight
		{
			get
			{
				return this._get_weight();
			}
		}
		
		
		
		//end of AchievementDef
		protected  string _desc;
		
		protected  string _kind;
		
		protected  global::lanvetor.evtedor.defData.AchievementDef_logic _logic;
		
		protected  string _name;
		
		protected  global::System.Nullable<bool> _oneBasedDisplay;
		
		protected  string _openGraphDesc;
		
		protected  int _weight;
	}
}

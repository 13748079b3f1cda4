/*
 * Extends the addition skill definition with an ability name and a stat name. The base constructor
 * runs first and reads the addition values from the same object, then this one reads its own two
 * fields.
 */
using haxe.lang;

namespace lanvetor.evtedor.defData
{
	public class AbilAddSkillDef : global::lanvetor.evtedor.defData.AdditionSkillDef
	{
		public AbilAddSkillDef(object value) : base(value)
		{
			unchecked
			{
				// abil is optional and stays null when absent, while stat is always read.
				if (global::haxe.root.Reflect.hasField(value, "abil"))
				{
					this._abil = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "abil", 1080584964, true));
				}
				
				this._stat = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "stat", 1281090516, true));
			}
		}
		
		
		protected  string _get_abil()
		{
			unchecked
			{
				return this._abil;
			}
		}
		
		
		public  string abil
		{
			get
			{
				return this._get_abil();
			}
		}
		
		
		protected  string _get_stat()
		{
			unchecked
			{
				return this._stat;
			}
		}
		
		
		public  string stat
		{
			get
			{
				return this._get_stat();
			}
		}
		
		
		
		//end of AbilAddSkillDef
		protected  string _abil;
		
		protected  string _stat;
	}
}

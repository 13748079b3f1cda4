/*
 * Adds an ability name and a stat name to the multiplier skill definition, reading both from the
 * same object the base constructor has already read.
 */
using haxe.lang;

namespace lanvetor.evtedor.defData
{
	public class AbilMultSkillDef : global::lanvetor.evtedor.defData.MultiplierSkillDef
	{
		public AbilMultSkillDef(object value) : base(value)
		{
			unchecked
			{
				// Without an "abil" field the ability name is left null, so code reading abil must
				// allow for that. stat is read unconditionally.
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
		
		
		
		//end of AbilMultSkillDef
		protected  string _abil;
		
		protected  string _stat;
	}
}

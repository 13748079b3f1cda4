/*
 * Describes one achievement level with a required count, a required realReward and an optional
 * description, all fixed at construction.
 */
using haxe.lang;

namespace lanvetor.evtedor.defData
{
	public class AchievementLevelDef
	{
		public AchievementLevelDef(object value)
		{
			unchecked
			{
				this._count = ((int) (global::haxe.lang.Runtime.getField_f(value, "count", 1248019663, true)) );
				// Only desc is optional and it stays null when absent, while count and realReward
				// are read unconditionally.
				if (global::haxe.root.Reflect.hasField(value, "desc"))
				{
					this._desc = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "desc", 1114005073, true));
				}
				
				// The cast to int truncates, so a source value of 7.9 gives 7.
				this._realReward = ((int) (global::haxe.lang.Runtime.getField_f(value, "realReward", 1363260781, true)) );
			}
		}
		
		
		protected  int _get_count()
		{
			unchecked
			{
				return this._count;
			}
		}
		
		
		public  int count
		{
			get
			{
				return this._get_count();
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
		
		
		protected  int _get_realReward()
		{
			unchecked
			{
				return this._realReward;
			}
		}
		
		
		public  int realReward
		{
			get
			{
				return this._get_realReward();
			}
		}
		
		
		
		//end of AchievementLevelDef
		protected  int _count;
		
		protected  string _desc;
		
		protected  int _realReward;
	}
}

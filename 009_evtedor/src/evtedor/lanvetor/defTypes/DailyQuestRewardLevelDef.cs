/*
 * Builds a daily quest reward level definition from a dynamic Haxe object. The constructor reads
 * "maxLevel" and "minLevel" as ints and turns each field of the "rewards" object into a
 * DailyQuestRewardLevelData keyed by that field's name. Read-only properties expose the stored
 * values through protected getter methods.
 */
namespace evtedor.lanvetor.defTypes{
	public class DailyQuestRewardLevelDef
	{
		public    DailyQuestRewardLevelDef(object value)
		{
			unchecked 
			{
				// The field comes back as a double, so the int cast truncates toward zero, e.g.
				// 3.7 becomes 3.
				int field2 = ((int) (global::haxe.lang.Runtime.getField_f(value, "maxLevel", 478177344, true)) );
				this._maxLevel = ((int) (field2) );
				int field3 = ((int) (global::haxe.lang.Runtime.getField_f(value, "minLevel", 1771733650, true)) );
				this._minLevel = ((int) (field3) );
				object field4 = global::haxe.lang.Runtime.getField(value, "rewards", 733865508, true);
				global::System.Collections.Generic.Dictionary<string,global::evtedor.lanvetor.defTypes.DailyQuestRewardLevelData> field5 = default(  global::System.Collections.Generic.Dictionary<string,global::evtedor.lanvetor.defTypes.DailyQuestRewardLevelData>  );
				global::System.Collections.Generic.Dictionary<string,global::evtedor.lanvetor.defTypes.DailyQuestRewardLevelData> this1 = new global::System.Collections.Generic.Dictionary<string,global::evtedor.lanvetor.defTypes.DailyQuestRewardLevelData>();
				int _g = 0;
				global::haxe.root.Array fields = global::haxe.root.Reflect.fields(field4);
				// Walks the reward object's field names by index; Dictionary.Add throws
				// ArgumentException if a name repeats.
				while (( _g < fields.length )) {
					string f = global::haxe.lang.Runtime.toString(fields.__get(_g));
					 ++ _g;
					// Each field's value is handed unconverted to the DailyQuestRewardLevelData
					// constructor, which does its own parsing.
					this1.Add(f, new global::evtedor.lanvetor.defTypes.DailyQuestRewardLevelData(global::haxe.root.Reflect.field(field4, f)));
				}
				field5 = this1;
				this._rewards = field5;
			}
		}
		
		
		protected    int _maxLevel;
		
		protected    int _minLevel;
		
		protected    global::System.Collections.Generic.Dictionary<string,global::evtedor.lanvetor.defTypes.DailyQuestRewardLevelData> _rewards;
		
		/// <summary>
		/// Returns the stored dictionary itself, so changes made by callers show up in this
		/// definition.
		/// </summary>
		public    global::System.Collections.Generic.Dictionary<string,global::evtedor.lanvetor.defTypes.DailyQuestRewardLevelData> rewards{
			get{
				return this._get_rewards();
			}
		}
		
		
		public    int minLevel{
			get{
				return this._get_minLevel();
			}
		}
		
		
		public    int maxLevel{
			get{
				return this._get_maxLevel();
			}
		}
		
		
		protected    int _get_maxLevel(){
			return this._maxLevel;
		}
		
		
		protected    int _get_minLevel(){
			return this._minLevel;
		}
		
		
		protected    global::System.Collections.Generic.Dictionary<string,global::evtedor.lanvetor.defTypes.DailyQuestRewardLevelData> _get_rewards(){
			return this._rewards;
		}
		
	}
}

/*
 * Reads the required "addition" array from a loosely typed object into an int array, with one
 * converted element per source entry.
 */
using haxe.lang;
using System;

namespace lanvetor.evtedor.defData
{
	public class AdditionSkillDef
	{
		public AdditionSkillDef(object value)
		{
			unchecked
			{
				int[] __temp_NR3987 = default(int[]);
				global::haxe.root.Array __temp_a3988 = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(value, "addition", 675245308, true)) );
				int __temp_g3989 = __temp_a3988.length;
				int[] __temp_a3999 = new int[__temp_g3989];
				{
					// Runs from the last index to zero, so index order matches the source. An
					// empty source leaves a zero-length array, not null.
					while (((__temp_g3989--) > 0))
					{
						__temp_a3999[__temp_g3989] = global::haxe.lang.Runtime.toInt(__temp_a3988.__get(__temp_g3989));
					}
					
				}
				
				__temp_NR3987 = __temp_a3999;
				this._addition = __temp_NR3987;
			}
		}
		
		
		protected  int[] _addition;
		
		protected  int[] _get_addition()
		{
			unchecked
			{
				return this._addition;
			}
		}
		
		
		public  int[] addition
		{
			get
			{
				return this._get_addition();
			}
		}
		
		
		
		//end of AdditionSkillDef
	}
}

/*
 * Reads a required consumable id and count. count is truncated from a double, so 4.0 gives 4 and
 * 4.9 also gives 4.
 */
namespace evtedor.lanvetor.commonTypes
{
	public class modules_HeroesModule_AddHeroPartsClientResult_result_consumable
	{
		protected int _count;
		protected string _id;
		public modules_HeroesModule_AddHeroPartsClientResult_result_consumable(object value)
		{
			this._count = (int)haxe.lang.Runtime.getField_f(value, "count", 1248019663, true);
			// id is converted with Runtime.toString from the raw field.
			this._id = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "id", 23515, true));
		}
		public string id
		{
			get
			{
				return this._get_id();
			}
		}
		public int count
		{
			get
			{
				return this._get_count();
			}
		}
		protected int _get_count()
		{
			return this._count;
		}
		protected string _get_id()
		{
			return this._id;
		}
	}
}

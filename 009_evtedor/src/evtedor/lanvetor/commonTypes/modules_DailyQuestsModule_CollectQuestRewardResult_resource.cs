/*
 * Reads a required resource type string and an integer amount. amount is truncated from a double,
 * so 50.6 gives 50.
 */
namespace evtedor.lanvetor.commonTypes
{
	public class modules_DailyQuestsModule_CollectQuestRewardResult_resource
	{
		protected int _amount;
		protected string _type;
		public modules_DailyQuestsModule_CollectQuestRewardResult_resource(object value)
		{
			this._amount = (int)haxe.lang.Runtime.getField_f(value, "amount", 1426264536, true);
			// type passes through Runtime.toString rather than a cast, the same way ids are read
			// in the other types.
			this._type = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "type", 1292432058, true));
		}
		public string type
		{
			get
			{
				return this._get_type();
			}
		}
		public int amount
		{
			get
			{
				return this._get_amount();
			}
		}
		protected int _get_amount()
		{
			return this._amount;
		}
		protected string _get_type()
		{
			return this._type;
		}
	}
}

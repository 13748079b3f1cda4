/*
 * Holds a required chest id and count read from a dynamic object, and applies leaf-level changes
 * to either one through Dispatch, raising idChanged or countChanged after the field is set.
 */
namespace evtedor.lanvetor.commonTypes
{
	public class PrizeReward_PrizeReward_choice_chest : elravan.clientapi.IDispatcher
	{
		protected int _count;
		protected string _id;
		public PrizeReward_PrizeReward_choice_chest(object value)
		{
			// count arrives as a double and the cast truncates toward zero, so 3.7 becomes 3.
			this._count = (int)haxe.lang.Runtime.getField_f(value, "count", 1248019663, true);
			this._id = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "id", 23515, true));
		}
		public event global::System.Action<string> idChanged;
		public event global::System.Action<int> countChanged;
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
		public virtual bool Dispatch(global::System.Collections.Generic.Stack<string> path, global::System.Object value)
		{
			string part = path.Pop();
			bool isFinal = path.Count > 0;
			switch (part)
			{
				case "count":
				{
					if (!isFinal)
					{
						// Unlike the constructor, a dispatched count goes through Runtime.toInt
						// rather than a double cast.
						this._count = haxe.lang.Runtime.toInt(value);
						if (countChanged != null)
						    countChanged(this._count);
					}
					else
					{
						// count and id are leaves, so any path that continues past them is
						// rejected with an exception.
						throw new global::System.Exception("Invalid change dispatch: count");
					}
					break;
				}
				case "id":
				{
					if (!isFinal)
					{
						this._id = haxe.lang.Runtime.toString(value);
						if (idChanged != null)
						    idChanged(this._id);
					}
					else
					{
						throw new global::System.Exception("Invalid change dispatch: id");
					}
					break;
				}
				default:
				{
					path.Push(part);
					return false;
				}
			}
			return true;
		}
	}
}

/*
 * Holds a count and an id read from a loosely typed object, and keeps them current as change
 * notices arrive through Dispatch. The constructor fills both fields once. After that, Dispatch
 * pops one name off a path stack, overwrites the matching field and raises its event, so
 * subscribers and the read-only properties both see the new value.
 */
using haxe.lang;
using System;

namespace evtedor.lanvetor.commonTypes
{
	public class PrizeReward_PrizeReward_choice_heroBoostConsumable : global::elravan.clientapi.IDispatcher
	{
		public PrizeReward_PrizeReward_choice_heroBoostConsumable(object value)
		{
			unchecked
			{
				// The numeric read is cast to int, which drops any fraction, so 3.7 is stored as
				// 3.
				this._count = ((int) (global::haxe.lang.Runtime.getField_f(value, "count", 1248019663, true)) );
				this._id = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "id", 23515, true));
			}
		}
		
		// dispatch
		public virtual  bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value)
		{
			unchecked
			{
				string head = path.Pop();
				// True when more names remain below the popped one. A scalar field cannot hold a
				// nested change, so in that case either branch throws.
				bool isLeaf = path.Count > 0;
				switch (head)
				{
					case "count":
					{
						if (!isLeaf)
						{
							this._count = global::haxe.lang.Runtime.toInt(value);
							if ( countChanged != null) 
							 {
							    countChanged(this._count);
							}
						}
						else
						{
							throw new global::System.Exception("Invalid change dispatch: count");
						}
						
						return true;
					}
					
					
					case "id":
					{
						if (!isLeaf)
						{
							this._id = global::haxe.lang.Runtime.toString(value);
							if ( idChanged != null) 
							 {
							    idChanged(this._id);
							}
						}
						else
						{
							throw new global::System.Exception("Invalid change dispatch: id");
						}
						
						return true;
					}
					
					
					default:
					{
						// An unknown name is pushed back so the caller gets the stack as it was
						// and can offer it to another dispatcher. False reports that nothing
						// matched.
						path.Push(head);
						return false;
					}
					
				}
				
			}
		}
		
		
		public  event global::System.Action<string> idChanged;
		
		protected  string _get_id()
		{
			unchecked
			{
				return this._id;
			}
		}
		
		
		public  string id
		{
			get
			{
				return this._get_id();
			}
		}
		
		
		public  event global::System.Action<int> countChanged;
		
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
		
		
		
		//end of PrizeReward_PrizeReward_choice_heroBoostConsumable
		protected  int _count;
		
		protected  string _id;
		
		private static global::System.Collections.Generic.Dictionary<string, int> _hx_fieldOrder;
	}
}

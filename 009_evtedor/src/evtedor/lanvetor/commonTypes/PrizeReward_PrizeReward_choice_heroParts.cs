/*
 * Carries a count and an id, filled once from a loosely typed object and then updated by Dispatch.
 * Dispatch takes the top name of a path stack, stores the converted value in the matching field,
 * then fires that field's event with the stored value.
 */
using haxe.lang;
using System;

namespace evtedor.lanvetor.commonTypes
{
	public class PrizeReward_PrizeReward_choice_heroParts : global::elravan.clientapi.IDispatcher
	{
		public PrizeReward_PrizeReward_choice_heroParts(object value)
		{
			unchecked
			{
				this._count = ((int) (global::haxe.lang.Runtime.getField_f(value, "count", 1248019663, true)) );
				this._id = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "id", 23515, true));
			}
		}
		
		// dispatch
		public virtual  bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value)
		{
			unchecked
			{
				// Pop throws on an empty stack, so callers must pass at least one name. For
				// example, a stack holding only "count" with value 5 pops "count" and leaves zero
				// names. It then sets _count to 5, raises countChanged(5) and returns true.
				string head = path.Pop();
				bool isLeaf = path.Count > 0;
				switch (head)
				{
					case "count":
					{
						if (!isLeaf)
						{
							this._count = global::haxe.lang.Runtime.toInt(value);
							// The field is written before the event fires, so a handler that reads
							// the count property already sees the new value.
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
		
		
		
		//end of PrizeReward_PrizeReward_choice_heroParts
		protected  int _count;
		
		protected  string _id;
		
		private static global::System.Collections.Generic.Dictionary<string, int> _hx_fieldOrder;
	}
}

/*
 * Stores a count and an id taken from a loosely typed source object, and applies later field
 * changes routed to it through Dispatch. Each change names its target on a path stack. A matching
 * field is replaced, its event is raised and true is returned. An unmatched name leaves the stack
 * as it was and returns false.
 */
using haxe.lang;
using System;

namespace evtedor.lanvetor.commonTypes
{
	public class PrizeReward_PrizeReward_choice_heroPartsByRarity : global::elravan.clientapi.IDispatcher
	{
		public PrizeReward_PrizeReward_choice_heroPartsByRarity(object value)
		{
			unchecked
			{
				this._count = ((int) (global::haxe.lang.Runtime.getField_f(value, "count", 1248019663, true)) );
				// The id goes through the runtime's string conversion rather than a plain cast.
				this._id = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "id", 23515, true));
			}
		}
		
		// dispatch
		public virtual  bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value)
		{
			unchecked
			{
				string head = path.Pop();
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
							// Reached when names remain after "count", for instance a stack with
							// "count" on top and another name below it. Nothing has been changed
							// before the throw.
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
		
		
		
		//end of PrizeReward_PrizeReward_choice_heroPartsByRarity
		protected  int _count;
		
		protected  string _id;
		
		private static global::System.Collections.Generic.Dictionary<string, int> _hx_fieldOrder;
	}
}

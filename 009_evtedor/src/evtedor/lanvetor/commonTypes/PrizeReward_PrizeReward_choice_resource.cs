/*
 * Keeps an id and a count, loaded once from a loosely typed object. Dispatch consumes the top name
 * of a change path and rewrites the field it matches using the runtime conversion for that field's
 * type. It then notifies any subscriber to that field's event, and its return value says whether
 * the name was handled.
 */
using haxe.lang;
using System;

namespace evtedor.lanvetor.commonTypes
{
	public class PrizeReward_PrizeReward_choice_resource : global::elravan.clientapi.IDispatcher
	{
		public PrizeReward_PrizeReward_choice_resource(object value)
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
				string head = path.Pop();
				bool isLeaf = path.Count > 0;
				switch (head)
				{
					case "count":
					{
						if (!isLeaf)
						{
							// Later updates convert with toInt, while the constructor casts a
							// floating-point read.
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
						// Putting the popped name back keeps the stack unchanged, so an enclosing
						// dispatcher can try another child with the same path.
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
		
		
		
		//end of PrizeReward_PrizeReward_choice_resource
		protected  int _count;
		
		protected  string _id;
		
		private static global::System.Collections.Generic.Dictionary<string, int> _hx_fieldOrder;
	}
}

/*
 * Holds an integer x and y pair read from a loosely typed object, and applies single-field changes
 * through Dispatch. A change for "x" or "y" replaces that coordinate and raises only its own
 * event. A change to both coordinates therefore takes two Dispatch calls and produces two
 * notifications.
 */
using haxe.lang;
using System;

namespace evtedor.lanvetor.commonTypes
{
	public class Vector : global::elravan.clientapi.IDispatcher
	{
		public Vector(object value)
		{
			unchecked
			{
				// Both coordinates are cast to int, so a value such as 10.9 is stored as 10.
				this._x = ((int) (global::haxe.lang.Runtime.getField_f(value, "x", 120, true)) );
				this._y = ((int) (global::haxe.lang.Runtime.getField_f(value, "y", 121, true)) );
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
					case "x":
					{
						if (!isLeaf)
						{
							this._x = global::haxe.lang.Runtime.toInt(value);
							if ( xChanged != null) 
							 {
							    xChanged(this._x);
							}
						}
						else
						{
							// A path that continues past a coordinate name is rejected, since an
							// int has nothing beneath it to update.
							throw new global::System.Exception("Invalid change dispatch: x");
						}
						
						return true;
					}
					
					
					case "y":
					{
						if (!isLeaf)
						{
							this._y = global::haxe.lang.Runtime.toInt(value);
							if ( yChanged != null) 
							 {
							    yChanged(this._y);
							}
						}
						else
						{
							throw new global::System.Exception("Invalid change dispatch: y");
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
		
		
		public  event global::System.Action<int> yChanged;
		
		protected  int _get_y()
		{
			unchecked
			{
				return this._y;
			}
		}
		
		
		public  int y
		{
			get
			{
				return this._get_y();
			}
		}
		
		
		public  event global::System.Action<int> xChanged;
		
		protected  int _get_x()
		{
			unchecked
			{
				return this._x;
			}
		}
		
		
		public  int x
		{
			get
			{
				return this._get_x();
			}
		}
		
		
		
		//end of Vector
		protected  int _x;
		
		protected  int _y;
		
		private static global::System.Collections.Generic.Dictionary<string, int> _hx_fieldOrder;
	}
}

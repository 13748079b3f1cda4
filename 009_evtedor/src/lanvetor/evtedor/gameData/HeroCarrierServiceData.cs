/*
 * Holds three values, defId, itemId and placeTime, read from a loosely typed source object and
 * kept current by path-based changes. None of them is nullable, and the constructor reads all
 * three without presence checks. Dispatch pops a field name, converts value without a null branch,
 * stores it and raises the matching change event. A deeper path throws, and an unknown name is
 * pushed back with false returned.
 */
using elravan.clientapi;
using System;
using System.Collections.Generic;

namespace lanvetor.evtedor.gameData
{
	public class HeroCarrierServiceData: IDispatcher
	{
		private static Dictionary<string, int> fieldIds;

		public event Action<double> placeTimeChanged;

		public event Action<int> itemIdChanged;

		public event Action<string> defIdChanged;

		public double placeTime
		{
			get
			{
				return this._get_placeTime();
			}
		}

		public int itemId
		{
			get
			{
				return this._get_itemId();
			}
		}

		public string defId
		{
			get
			{
				return this._get_defId();
			}
		}

		protected string _defId;

		protected int _itemId;

		protected double _placeTime;

		public HeroCarrierServiceData(object value)
		{
			this._defId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "defId", 1461859584, true));
			// itemId is fetched as a double and truncated toward zero by the cast, so 7.8 becomes
			// 7.
			this._itemId = (int)haxe.lang.Runtime.getField_f(value, "itemId", 151629774, true);
			// placeTime keeps the double exactly as fetched.
			this._placeTime = haxe.lang.Runtime.getField_f(value, "placeTime", 556489844, true);
		}

		protected string _get_defId()
		{
			return this._defId;
		}

		protected int _get_itemId()
		{
			return this._itemId;
		}

		protected double _get_placeTime()
		{
			return this._placeTime;
		}

		public virtual bool Dispatch(System.Collections.Generic.Stack<string> path, object value)
		{
			string field = path.Pop();
			// cond is true when names remain below defId, itemId or placeTime, and each of those
			// cases rejects such a path by throwing.
			bool cond = path.Count > 0;
			switch (field)
			{
			    case "defId" :
			    {
			        if (!cond)
			        {
			            this._defId = haxe.lang.Runtime.toString(value);
			            if (this.defIdChanged != null)
			            {
			                this.defIdChanged(this._defId);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: defId");
			        }
			        
			        break;
			    }
			    
			    
			    case "itemId" :
			    {
			        if (!cond)
			        {
			            this._itemId = haxe.lang.Runtime.toInt(value);
			            if (this.itemIdChanged != null)
			            {
			                this.itemIdChanged(this._itemId);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: itemId");
			        }
			        
			        break;
			    }
			    
			    
			    case "placeTime" :
			    {
			        if (!cond)
			        {
			            this._placeTime = haxe.lang.Runtime.toDouble(value);
			            if (this.placeTimeChanged != null)
			            {
			                this.placeTimeChanged(this._placeTime);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: placeTime");
			        }
			        
			        break;
			    }
			    
			    
			    
			    default:
			    {
			        // The unknown name goes back on the stack, so the caller sees the stack
			        // unchanged after a false result.
			        path.Push(field);
			        return false;
			    }
			    
			}
			
			return true;
		}
	}
}

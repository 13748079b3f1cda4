/*
 * Holds a reward's required defId and an optional HeroBoostData boost, read from a loosely typed
 * source object. Dispatch pops a field name. A path that ends at a field replaces that field and
 * raises its change event. A path that continues under boost is forwarded to the current
 * HeroBoostData, and one that continues under defId throws. An unknown name is pushed back with
 * false returned.
 */
using elravan.clientapi;
using lanvetor.evtedor.defData;
using System;
using System.Collections.Generic;

namespace lanvetor.evtedor.gameData
{
	public class HeroReward: IDispatcher
	{
		private static Dictionary<string, int> fieldIds;

		public event Action<string> defIdChanged;

		public event Action<HeroBoostData> boostChanged;

		public string defId
		{
			get
			{
				return this._get_defId();
			}
		}

		public HeroBoostData boost
		{
			get
			{
				return this._get_boost();
			}
		}

		protected HeroBoostData _boost;

		protected string _defId;

		public HeroReward(object value)
		{
			if (haxe.root.Reflect.hasField(value, "boost"))
			{
				this._boost = new HeroBoostData(haxe.lang.Runtime.getField(value, "boost", 922232611, true));
			}
			this._defId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "defId", 1461859584, true));
		}

		protected HeroBoostData _get_boost()
		{
			return this._boost;
		}

		protected string _get_defId()
		{
			return this._defId;
		}

		public virtual bool Dispatch(System.Collections.Generic.Stack<string> path, object value)
		{
			string field = path.Pop();
			bool cond = path.Count > 0;
			switch (field)
			{
			    case "boost" :
			    {
			        if (!cond)
			        {
			            // A whole-boost update builds a fresh HeroBoostData from value, or clears
			            // it on null, and replaces the instance that nested updates reach.
			            this._boost = ((value == null) ? ((HeroBoostData) null) : new HeroBoostData(value));
			            if (this.boostChanged != null)
			            {
			                this.boostChanged(this._boost);
			            }
			            
			        }
			        else
			        {
			            // A nested boost change goes to the current boost with the remaining names
			            // and raises no boostChanged.
			            this.boost.Dispatch(path, value);
			        }
			        
			        break;
			    }
			    
			    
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
			    
			    
			    
			    default:
			    {
			        path.Push(field);
			        return false;
			    }
			    
			}
			
			return true;
		}
	}
}

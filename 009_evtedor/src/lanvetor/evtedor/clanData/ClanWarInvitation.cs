using elravan.clientapi;
using System;
using System.Collections.Generic;

namespace lanvetor.evtedor.clanData
{
	/// <summary>
	/// A war invitation between two clans, sent or received, valid until expireTime.
	/// </summary>
	public class ClanWarInvitation: IDispatcher
	{
		public event Action<double> expireTimeChanged;

		public double expireTime
		{
			get
			{
				return this._get_expireTime();
			}
		}

		protected double _expireTime;

		public ClanWarInvitation(object value)
		{
			this._expireTime = haxe.lang.Runtime.getField_f(value, "expireTime", 1189599116, true);
		}

		protected double _get_expireTime()
		{
			return this._expireTime;
		}

		/// <summary>
		/// Pops one name: a leaf sets the field and raises its event; a deeper path goes on to the
		/// field's own Dispatch. An unknown name is pushed back and false returned.
		/// </summary>
		public virtual bool Dispatch(Stack<string> path, object value)
		{
			string field = path.Pop();
			bool cond = path.Count > 0;
			switch (field)
			{
			    case "expireTime" :
			    {
			        if (!cond)
			        {
			            this._expireTime = haxe.lang.Runtime.toDouble(value);
			            if (this.expireTimeChanged != null)
			            {
			                this.expireTimeChanged(this._expireTime);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: expireTime");
			        }
			        
			        break;
			    }
			    
			    
			    default :
			    {
			        path.Push(field);
			        return false;
			    }
			    
			}
			
			return true;
		}
	}
}

using elravan.clientapi;
using System;
using System.Collections.Generic;

namespace lanvetor.evtedor.gameData
{
	/// <summary>
	/// The player's command bookkeeping: the id and time of the last command the shared logic
	/// ran.
	/// </summary>
	public class Options: IDispatcher
	{
		public event Action<int> lastCommandIdChanged;

		public event Action<double> lastCommandTimeChanged;

		public int lastCommandId
		{
			get
			{
				return this._get_lastCommandId();
			}
		}

		public double lastCommandTime
		{
			get
			{
				return this._get_lastCommandTime();
			}
		}

		protected int _lastCommandId;

		protected double _lastCommandTime;

		public Options(object value)
		{
			this._lastCommandId = (int)haxe.lang.Runtime.getField_f(value, "lastCommandId", 1256043728, true);
			this._lastCommandTime = haxe.lang.Runtime.getField_f(value, "lastCommandTime", 211422274, true);
		}

		protected int _get_lastCommandId()
		{
			return this._lastCommandId;
		}

		protected double _get_lastCommandTime()
		{
			return this._lastCommandTime;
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
			    case "lastCommandId" :
			    {
			        if (!cond)
			        {
			            this._lastCommandId = haxe.lang.Runtime.toInt(value);
			            if (this.lastCommandIdChanged != null)
			            {
			                this.lastCommandIdChanged(this._lastCommandId);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: lastCommandId");
			        }
			        
			        break;
			    }
			    
			    
			    case "lastCommandTime" :
			    {
			        if (!cond)
			        {
			            this._lastCommandTime = haxe.lang.Runtime.toDouble(value);
			            if (this.lastCommandTimeChanged != null)
			            {
			                this.lastCommandTimeChanged(this._lastCommandTime);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: lastCommandTime");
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

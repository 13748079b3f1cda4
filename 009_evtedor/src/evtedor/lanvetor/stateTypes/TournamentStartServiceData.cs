using elravan.clientapi;
using System;
using System.Collections.Generic;

namespace evtedor.lanvetor.stateTypes
{
	/// <summary>
	/// A tournament season began for the player: its id and end time.
	/// </summary>
	public class TournamentStartServiceData: IDispatcher
	{
		public event Action<double> endTimeChanged;

		public event Action<string> idChanged;

		public double endTime
		{
			get
			{
				return this._get_endTime();
			}
		}

		public string id
		{
			get
			{
				return this._get_id();
			}
		}

		protected double _endTime;

		protected string _id;

		public TournamentStartServiceData(object value)
		{
			this._endTime = haxe.lang.Runtime.getField_f(value, "endTime", 790726024, true);
			this._id = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "id", 23515, true));
		}

		protected double _get_endTime()
		{
			return this._endTime;
		}

		protected string _get_id()
		{
			return this._id;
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
			    case "endTime" :
			    {
			        if (!cond)
			        {
			            this._endTime = haxe.lang.Runtime.toDouble(value);
			            if (this.endTimeChanged != null)
			            {
			                this.endTimeChanged(this._endTime);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: endTime");
			        }
			        
			        break;
			    }
			    
			    
			    case "id" :
			    {
			        if (!cond)
			        {
			            this._id = haxe.lang.Runtime.toString(value);
			            if (this.idChanged != null)
			            {
			                this.idChanged(this._id);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: id");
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

/*
 * Holds a map item's state name and its start and end times, built from a dynamic object and
 * updated in place by Dispatch. MapItem builds it from its state field and forwards longer change
 * paths here. Each field is flat, so a path must end at the field it names. Every accepted change
 * stores the new value and then raises the matching event.
 */
using elravan.clientapi;
using System;
using System.Collections.Generic;

namespace lanvetor.evtedor.gameData
{
	/// <summary>
	/// The state of a map item: its stateId ("building", "idle", "upgrade"...) and the time
	/// span it covers, in milliseconds.
	/// </summary>
	public class MapItemState: IDispatcher
	{
		public event Action<long> endTimeChanged;

		public event Action<long> startTimeChanged;

		public event Action<string> stateIdChanged;

		public long endTime
		{
			get
			{
				return this._get_endTime();
			}
		}

		public long startTime
		{
			get
			{
				return this._get_startTime();
			}
		}

		public string stateId
		{
			get
			{
				return this._get_stateId();
			}
		}

		protected long _endTime;

		protected long _startTime;

		protected string _stateId;

		public MapItemState(object value)
		{
			// Both times arrive as double and are cast to long, so a fraction is dropped: 2500.7
			// becomes 2500.
			this._endTime = (long)haxe.lang.Runtime.getField_f(value, "endTime", 790726024, true);
			this._startTime = (long)haxe.lang.Runtime.getField_f(value, "startTime", 99632527, true);
			// stateId goes through Runtime.toString, as it does in Dispatch, so both paths store
			// it the same way.
			this._stateId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "stateId", 912399436, true));
		}

		protected long _get_endTime()
		{
			return this._endTime;
		}

		protected long _get_startTime()
		{
			return this._startTime;
		}

		protected string _get_stateId()
		{
			return this._stateId;
		}

		/// <summary>
		/// Pops one name: a leaf sets the field and raises its event; a deeper path goes on to the
		/// field's own Dispatch. An unknown name is pushed back and false returned.
		/// </summary>
		public virtual bool Dispatch(Stack<string> path, object value)
		{
			string field = path.Pop();
			// With names left under a flat field, the matching case throws; unknown names go to
			// default.
			bool cond = path.Count > 0;
			switch (field)
			{
			    case "endTime" :
			    {
			        if (!cond)
			        {
			            this._endTime = (long)haxe.lang.Runtime.toDouble(value);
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
			    
			    
			    case "startTime" :
			    {
			        if (!cond)
			        {
			            this._startTime = (long)haxe.lang.Runtime.toDouble(value);
			            if (this.startTimeChanged != null)
			            {
			                this.startTimeChanged(this._startTime);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: startTime");
			        }
			        
			        break;
			    }
			    
			    
			    case "stateId" :
			    {
			        if (!cond)
			        {
			            // The event fires after every set, even when the new stateId equals the
			            // old one.
			            this._stateId = haxe.lang.Runtime.toString(value);
			            if (this.stateIdChanged != null)
			            {
			                this.stateIdChanged(this._stateId);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: stateId");
			        }
			        
			        break;
			    }
			    
			    
			    default :
			    {
			        // Restoring the popped name lets the caller see the path it passed in when
			        // false comes back.
			        path.Push(field);
			        return false;
			    }
			    
			}
			
			return true;
		}
	}
}

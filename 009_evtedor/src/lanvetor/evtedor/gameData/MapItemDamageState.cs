/*
 * Holds three numbers describing a map item's damage, read from a dynamic object and kept current
 * through Dispatch. All three are flat fields, so every change message must end at one of them;
 * there is nothing nested to forward to. MapItem builds this object from its damageState field and
 * forwards longer paths under that name here.
 */
using elravan.clientapi;
using System;
using System.Collections.Generic;

namespace lanvetor.evtedor.gameData
{
	/// <summary>
	/// A map item's repair after a lost battle: it starts at startPercent of its health at
	/// startTime and is whole again at endTime.
	/// </summary>
	public class MapItemDamageState: IDispatcher
	{
		/// <summary>
		/// Each event passes the value after the field has been set.
		/// </summary>
		public event Action<long> endTimeChanged;

		public event Action<int> startPercentChanged;

		public event Action<long> startTimeChanged;

		public long endTime
		{
			get
			{
				return this._get_endTime();
			}
		}

		public int startPercent
		{
			get
			{
				return this._get_startPercent();
			}
		}

		public long startTime
		{
			get
			{
				return this._get_startTime();
			}
		}

		protected long _endTime;

		protected int _startPercent;

		protected long _startTime;

		public MapItemDamageState(object value)
		{
			// The times are read as double and cast to long, which truncates toward zero: 12.9
			// becomes 12.
			this._endTime = (long)haxe.lang.Runtime.getField_f(value, "endTime", 790726024, true);
			// startPercent is cast to int the same way, dropping any fraction.
			this._startPercent = (int)haxe.lang.Runtime.getField_f(value, "startPercent", 1787203203, true);
			this._startTime = (long)haxe.lang.Runtime.getField_f(value, "startTime", 99632527, true);
		}

		protected long _get_endTime()
		{
			return this._endTime;
		}

		protected int _get_startPercent()
		{
			return this._startPercent;
		}

		protected long _get_startTime()
		{
			return this._startTime;
		}

		/// <summary>
		/// Pops one name: a leaf sets the field and raises its event; a deeper path goes on to the
		/// field's own Dispatch. An unknown name is pushed back and false returned.
		/// </summary>
		public virtual bool Dispatch(Stack<string> path, object value)
		{
			string field = path.Pop();
			// A true cond means the path goes past a field. Every field here is flat, so for a
			// known name that always ends in an exception.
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
			    
			    
			    case "startPercent" :
			    {
			        if (!cond)
			        {
			            this._startPercent = haxe.lang.Runtime.toInt(value);
			            if (this.startPercentChanged != null)
			            {
			                this.startPercentChanged(this._startPercent);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: startPercent");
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
			    
			    
			    default :
			    {
			        // The name is put back so the stack is unchanged when false is returned.
			        path.Push(field);
			        return false;
			    }
			    
			}
			
			return true;
		}
	}
}

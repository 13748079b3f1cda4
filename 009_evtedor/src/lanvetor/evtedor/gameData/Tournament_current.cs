/*
 * Holds the current tournament's end time, id and optional result. The constructor builds them
 * from a loosely typed object, and Dispatch then updates them. endTime and id are read without a
 * presence check, while result is built only when present. A leaf dispatch replaces a field and
 * raises its event. A longer path is passed on only for result, which has its own Dispatch, and it
 * throws for the two plain fields.
 */
using elravan.clientapi;
using System;
using System.Collections.Generic;

namespace lanvetor.evtedor.gameData
{
	/// <summary>
	/// The tournament season the player is in: its id, end time and, once over, the result.
	/// </summary>
	public class Tournament_current: IDispatcher
	{
		/// <summary>
		/// Raised on every leaf dispatch of endTime, with no comparison to the old value.
		/// </summary>
		public event Action<double> endTimeChanged;

		public event Action<string> idChanged;

		/// <summary>
		/// Raised with a newly built result, or with null when null was dispatched.
		/// </summary>
		public event Action<Tournament_current_result> resultChanged;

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

		public Tournament_current_result result
		{
			get
			{
				return this._get_result();
			}
		}

		protected double _endTime;

		protected string _id;

		/// <summary>
		/// null until the source or a dispatch supplies a result; nested changes need it to exist.
		/// </summary>
		protected Tournament_current_result _result;

		public Tournament_current(object value)
		{
			// endTime and id are read with no hasField check, unlike result below.
			this._endTime = haxe.lang.Runtime.getField_f(value, "endTime", 790726024, true);
			this._id = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "id", 23515, true));
			if (haxe.root.Reflect.hasField(value, "result"))
			{
				this._result = new Tournament_current_result(haxe.lang.Runtime.getField(value, "result", 142895325, true));
			}
		}

		protected double _get_endTime()
		{
			return this._endTime;
		}

		protected string _get_id()
		{
			return this._id;
		}

		protected Tournament_current_result _get_result()
		{
			return this._result;
		}

		/// <summary>
		/// Pops one name: a leaf sets the field and raises its event; a deeper path goes on to the
		/// field's own Dispatch. An unknown name is pushed back and false returned.
		/// </summary>
		public virtual bool Dispatch(Stack<string> path, object value)
		{
			// For example, result on top with an inner field name under it leaves one name after
			// the pop. cond is then true, and the result case passes the stack to
			// _result.Dispatch.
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
			    
			    
			    case "result" :
			    {
			        if (!cond)
			        {
			            // Setting result at its own path builds the whole object again from the
			            // value instead of patching the existing one.
			            this._result = (value == null) ? null : new Tournament_current_result(value);
			            if (this.resultChanged != null)
			            {
			                this.resultChanged(this._result);
			            }
			            
			        }
			        else
			        {
			            // With no existing result there is nothing to route the inner path to, so
			            // the call throws.
			            if (this._result == null)
			            {
			                throw new System.Exception("Invalid change dispatch: result");
			            }
			            
			            // The nested Dispatch's answer goes back to the caller as it is.
			            return this._result.Dispatch(path, value);
			        }
			        
			        break;
			    }
			    
			    
			    default :
			    {
			        // Putting the name back restores the stack so the caller can try the path
			        // elsewhere.
			        path.Push(field);
			        return false;
			    }
			    
			}
			
			// Reached only after a leaf field was set or replaced.
			return true;
		}
	}
}

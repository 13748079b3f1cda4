/*
 * Holds one tournament-end record read from a dynamic object and keeps it current through
 * path-based change dispatch. The constructor copies id, position and total out of the given
 * object through the Haxe runtime field readers. After that, only Dispatch changes them, and each
 * change fires the matching event with the new value. The public properties read the protected
 * fields through the _get_ methods, so a subclass can change how values are read without touching
 * the fields.
 */
using elravan.clientapi;
using System;
using System.Collections.Generic;

namespace evtedor.lanvetor.stateTypes
{
	/// <summary>
	/// A tournament season ended: the player's place among all.
	/// </summary>
	public class TournamentEndServiceData: IDispatcher
	{
		public event Action<string> idChanged;

		public event Action<int> positionChanged;

		public event Action<int> totalChanged;

		public string id
		{
			get
			{
				return this._get_id();
			}
		}

		public int position
		{
			get
			{
				return this._get_position();
			}
		}

		public int total
		{
			get
			{
				return this._get_total();
			}
		}

		protected string _id;

		protected int _position;

		protected int _total;

		public TournamentEndServiceData(object value)
		{
			this._id = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "id", 23515, true));
			this._position = (int)haxe.lang.Runtime.getField_f(value, "position", 1257939113, true);
			this._total = (int)haxe.lang.Runtime.getField_f(value, "total", 338842564, true);
		}

		protected string _get_id()
		{
			return this._id;
		}

		protected int _get_position()
		{
			return this._position;
		}

		protected int _get_total()
		{
			return this._total;
		}

		/// <summary>
		/// Pops one name: a leaf sets the field and raises its event; a deeper path goes on to the
		/// field's own Dispatch. An unknown name is pushed back and false returned.
		/// </summary>
		public virtual bool Dispatch(Stack<string> path, object value)
		{
			// The path must hold at least one name, since Stack.Pop throws on an empty stack. The
			// popped name is this level's field, and anything still left on the stack means the
			// change targets something inside that field.
			string field = path.Pop();
			bool cond = path.Count > 0;
			switch (field)
			{
			    case "id" :
			    {
			        if (!cond)
			        {
			            // Every leaf write raises the event, even when the new value equals the
			            // old one, and handlers receive the stored, converted value.
			            this._id = haxe.lang.Runtime.toString(value);
			            if (this.idChanged != null)
			            {
			                this.idChanged(this._id);
			            }
			            
			        }
			        else
			        {
			            // These fields are plain values with nothing below them, so a longer path
			            // is an error rather than a silent no-op.
			            throw new System.Exception("Invalid change dispatch: id");
			        }
			        
			        break;
			    }
			    
			    
			    case "position" :
			    {
			        if (!cond)
			        {
			            this._position = haxe.lang.Runtime.toInt(value);
			            if (this.positionChanged != null)
			            {
			                this.positionChanged(this._position);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: position");
			        }
			        
			        break;
			    }
			    
			    
			    case "total" :
			    {
			        if (!cond)
			        {
			            this._total = haxe.lang.Runtime.toInt(value);
			            if (this.totalChanged != null)
			            {
			                this.totalChanged(this._total);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: total");
			        }
			        
			        break;
			    }
			    
			    
			    default :
			    {
			        // Putting the name back leaves the stack as the caller passed it, so the
			        // caller can offer the same path to another dispatcher.
			        path.Push(field);
			        return false;
			    }
			    
			}
			
			return true;
		}
	}
}

using elravan.clientapi;
using System;
using System.Collections.Generic;

namespace lanvetor.evtedor.gameData
{
	/// <summary>
	/// How the player finished a tournament season: the place among all.
	/// </summary>
	public class Tournament_current_result: IDispatcher
	{
		public event Action<int> positionChanged;

		public event Action<int> totalChanged;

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

		protected int _position;

		protected int _total;

		public Tournament_current_result(object value)
		{
			this._position = (int)haxe.lang.Runtime.getField_f(value, "position", 1257939113, true);
			this._total = (int)haxe.lang.Runtime.getField_f(value, "total", 338842564, true);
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
			string field = path.Pop();
			bool cond = path.Count > 0;
			switch (field)
			{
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
			        path.Push(field);
			        return false;
			    }
			    
			}
			
			return true;
		}
	}
}

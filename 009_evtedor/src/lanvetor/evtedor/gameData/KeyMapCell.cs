using elravan.clientapi;
using System;
using System.Collections.Generic;

namespace lanvetor.evtedor.gameData
{
	/// <summary>
	/// A key cell of the global map: a global map cell with its repair state.
	/// </summary>
	public class KeyMapCell: GlobalMapCell, IDispatcher
	{
		public event Action<KeyMapItemState> stateChanged;

		public KeyMapItemState state
		{
			get
			{
				return this._get_state();
			}
		}

		protected KeyMapItemState _state;

		public KeyMapCell(object value): base(value)
		{
			this._state = new KeyMapItemState(haxe.lang.Runtime.getField(value, "state", 67859985, true));
		}

		protected KeyMapItemState _get_state()
		{
			return this._state;
		}

		/// <summary>
		/// Pops one name: a leaf sets the field and raises its event; a deeper path goes on to the
		/// field's own Dispatch. An unknown name is pushed back and false returned.
		/// The base class's fields are tried first.
		/// </summary>
		public override bool Dispatch(Stack<string> path, object value)
		{
			if (base.Dispatch(path, value))
			{
				return true;
			}
			
			string field = path.Pop();
			bool cond = path.Count > 0;
			switch (field)
			{
			    case "state" :
			    {
			        if (!cond)
			        {
			            this._state = (value == null) ? null : new KeyMapItemState(value);
			            if (this.stateChanged != null)
			            {
			                this.stateChanged(this._state);
			            }
			            
			        }
			        else
			        {
			            if (this._state == null)
			            {
			                throw new System.Exception("Invalid change dispatch: state");
			            }
			            
			            return this._state.Dispatch(path, value);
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

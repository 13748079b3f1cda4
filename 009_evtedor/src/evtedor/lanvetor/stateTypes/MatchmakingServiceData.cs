using elravan.clientapi;
using System;
using System.Collections.Generic;

namespace evtedor.lanvetor.stateTypes
{
	/// <summary>
	/// The opponent found for a cell: the cell and, for a player's base, its map.
	/// </summary>
	public class MatchmakingServiceData: IDispatcher
	{
		public event Action<string> cellIdChanged;

		public event Action<string> playerMapIdChanged;

		public string cellId
		{
			get
			{
				return this._get_cellId();
			}
		}

		public string playerMapId
		{
			get
			{
				return this._get_playerMapId();
			}
		}

		protected string _cellId;

		protected string _playerMapId;

		public MatchmakingServiceData(object value)
		{
			this._cellId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "cellId", 75664925, true));
			if (haxe.root.Reflect.hasField(value, "playerMapId"))
			{
				this._playerMapId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "playerMapId", 167693942, true));
			}
		}

		protected string _get_cellId()
		{
			return this._cellId;
		}

		protected string _get_playerMapId()
		{
			return this._playerMapId;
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
			    case "cellId" :
			    {
			        if (!cond)
			        {
			            this._cellId = haxe.lang.Runtime.toString(value);
			            if (this.cellIdChanged != null)
			            {
			                this.cellIdChanged(this._cellId);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: cellId");
			        }
			        
			        break;
			    }
			    
			    
			    case "playerMapId" :
			    {
			        if (!cond)
			        {
			            this._playerMapId = haxe.lang.Runtime.toString(value);
			            if (this.playerMapIdChanged != null)
			            {
			                this.playerMapIdChanged(this._playerMapId);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: playerMapId");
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

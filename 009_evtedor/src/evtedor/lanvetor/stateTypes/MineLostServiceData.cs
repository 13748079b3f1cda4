using elravan.clientapi;
using System;
using System.Collections.Generic;

namespace evtedor.lanvetor.stateTypes
{
	/// <summary>
	/// A mine the player held was taken by another player.
	/// </summary>
	public class MineLostServiceData: IDispatcher
	{
		public event Action<string> cellIdChanged;

		public string cellId
		{
			get
			{
				return this._get_cellId();
			}
		}

		protected string _cellId;

		public MineLostServiceData(object value)
		{
			this._cellId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "cellId", 75664925, true));
		}

		protected string _get_cellId()
		{
			return this._cellId;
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

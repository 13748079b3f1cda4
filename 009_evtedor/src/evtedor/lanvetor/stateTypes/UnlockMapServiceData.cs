using elravan.clientapi;
using System;
using System.Collections.Generic;

namespace evtedor.lanvetor.stateTypes
{
	/// <summary>
	/// The server's word that a map the player locked for battle is free again.
	/// </summary>
	public class UnlockMapServiceData: IDispatcher
	{
		public event Action<string> mapIdChanged;

		public string mapId
		{
			get
			{
				return this._get_mapId();
			}
		}

		protected string _mapId;

		public UnlockMapServiceData(object value)
		{
			this._mapId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "mapId", 52439447, true));
		}

		protected string _get_mapId()
		{
			return this._mapId;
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
			    case "mapId" :
			    {
			        if (!cond)
			        {
			            this._mapId = haxe.lang.Runtime.toString(value);
			            if (this.mapIdChanged != null)
			            {
			                this.mapIdChanged(this._mapId);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: mapId");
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

using elravan.clientapi;
using System;
using System.Collections.Generic;

namespace evtedor.lanvetor.stateTypes
{
	/// <summary>
	/// A hero of the player's has to leave another map: the map item it stood on.
	/// </summary>
	public class ClearHeroServiceData: IDispatcher
	{
		public event Action<int> mapItemToDelIdChanged;

		public int mapItemToDelId
		{
			get
			{
				return this._get_mapItemToDelId();
			}
		}

		protected int _mapItemToDelId;

		public ClearHeroServiceData(object value)
		{
			this._mapItemToDelId = (int)haxe.lang.Runtime.getField_f(value, "mapItemToDelId", 2069636348, true);
		}

		protected int _get_mapItemToDelId()
		{
			return this._mapItemToDelId;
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
			    case "mapItemToDelId" :
			    {
			        if (!cond)
			        {
			            this._mapItemToDelId = haxe.lang.Runtime.toInt(value);
			            if (this.mapItemToDelIdChanged != null)
			            {
			                this.mapItemToDelIdChanged(this._mapItemToDelId);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: mapItemToDelId");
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

using elravan.clientapi;
using System;
using System.Collections.Generic;

namespace lanvetor.evtedor.gameData
{
	/// <summary>
	/// The server's report of the clan's last finished war, kept until the player applies it.
	/// </summary>
	public class ClanWarResultServiceData: IDispatcher
	{
		public event Action<int> warIdChanged;

		public int warId
		{
			get
			{
				return this._get_warId();
			}
		}

		protected int _warId;

		public ClanWarResultServiceData(object value)
		{
			this._warId = (int)haxe.lang.Runtime.getField_f(value, "warId", 1159953187, true);
		}

		protected int _get_warId()
		{
			return this._warId;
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
			    case "warId" :
			    {
			        if (!cond)
			        {
			            this._warId = haxe.lang.Runtime.toInt(value);
			            if (this.warIdChanged != null)
			            {
			                this.warIdChanged(this._warId);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: warId");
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

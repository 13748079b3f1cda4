using elravan.clientapi;
using System;
using System.Collections.Generic;

namespace lanvetor.evtedor.gameData
{
	/// <summary>
	/// The player's free chests: the regular one.
	/// </summary>
	public class FreeChestData: IDispatcher
	{
		public event Action<RegularFreeChest> regularChanged;

		public RegularFreeChest regular
		{
			get
			{
				return this._get_regular();
			}
		}

		protected RegularFreeChest _regular;

		public FreeChestData(object value)
		{
			if (haxe.root.Reflect.hasField(value, "regular"))
			{
				this._regular = new RegularFreeChest(haxe.lang.Runtime.getField(value, "regular", 42488412, true));
			}
		}

		protected RegularFreeChest _get_regular()
		{
			return this._regular;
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
			    case "regular" :
			    {
			        if (!cond)
			        {
			            this._regular = (value == null) ? null : new RegularFreeChest(value);
			            if (this.regularChanged != null)
			            {
			                this.regularChanged(this._regular);
			            }
			            
			        }
			        else
			        {
			            if (this._regular == null)
			            {
			                throw new System.Exception("Invalid change dispatch: regular");
			            }
			            
			            return this._regular.Dispatch(path, value);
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

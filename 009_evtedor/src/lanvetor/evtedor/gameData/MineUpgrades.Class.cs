using elravan.clientapi;
using System;
using System.Collections.Generic;

namespace lanvetor.evtedor.gameData
{
	/// <summary>
	/// What a captured mine cell brings to the player's map: the items it adds (newItems, by item id).
	/// Applying the capture damages every other item.
	/// </summary>
	public class MineUpgrades: IDispatcher
	{
		public event Action<DispatchingDictionary<string, int, int?>> newItemsChanged;

		public DispatchingDictionary<string, int, int?> newItems
		{
			get
			{
				return this._get_newItems();
			}
		}

		protected DispatchingDictionary<string, int, int?> _newItems;

		public MineUpgrades(object value)
		{
			this._newItems = new DispatchingDictionary<string, int, int?>((string k) => k, new MineUpgrades_new_514__Fun().Delegate, haxe.lang.Runtime.getField(value, "newItems", 1700196224, true));
		}

		protected DispatchingDictionary<string, int, int?> _get_newItems()
		{
			return this._newItems;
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
			    case "newItems" :
			    {
			        if (!cond)
			        {
			            this._newItems = (value == null) ? null : new DispatchingDictionary<string, int, int?>((string k) => k, new MineUpgrades_new_514__Fun().Delegate, value);
			            if (this.newItemsChanged != null)
			            {
			                this.newItemsChanged(this._newItems);
			            }
			            
			        }
			        else
			        {
			            if (this._newItems == null)
			            {
			                throw new System.Exception("Invalid change dispatch: newItems");
			            }
			            
			            return this._newItems.Dispatch(path, value);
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

/*
 * Holds one map item's fields. The constructor reads them once from a dynamic object and wraps
 * coords, state and damageState in their own dispatcher types. Change messages then keep the
 * fields current through Dispatch, as a stack of field names plus a new value. A path that ends at
 * a field replaces it and raises that field's event. A longer path goes to the nested object,
 * whose own events fire instead. The public properties only read the protected fields through the
 * _get_ methods.
 */
using elravan.clientapi;
using System;
using System.Collections.Generic;

namespace lanvetor.evtedor.gameData
{
	/// <summary>
	/// One item on a map: a building, obstacle, hero place or tomb. Subclasses (picked by
	/// ChildClassFactory from the item's defId) add the fields of their kind.
	/// </summary>
	public class MapItem: IDispatcher
	{
		/// <summary>
		/// Each event gets the new value after it has been stored, so a handler that reads the
		/// properties sees the update.
		/// </summary>
		public event Action<lanvetor.evtedor.vector.Vector> coordsChanged;

		public event Action<MapItemDamageState> damageStateChanged;

		public event Action<string> defIdChanged;

		public event Action<int> itemIdChanged;

		public event Action<int> levelChanged;

		public event Action<string> slotIdChanged;

		public event Action<MapItemState> stateChanged;

		public lanvetor.evtedor.vector.Vector coords
		{
			get
			{
				return this._get_coords();
			}
		}

		public MapItemDamageState damageState
		{
			get
			{
				return this._get_damageState();
			}
		}

		public string defId
		{
			get
			{
				return this._get_defId();
			}
		}

		public int itemId
		{
			get
			{
				return this._get_itemId();
			}
		}

		public int level
		{
			get
			{
				return this._get_level();
			}
		}

		public string slotId
		{
			get
			{
				return this._get_slotId();
			}
		}

		public MapItemState state
		{
			get
			{
				return this._get_state();
			}
		}

		/// <summary>
		/// The constructor and Dispatch write these fields here; because they are protected,
		/// subclasses can reach them too.
		/// </summary>
		protected lanvetor.evtedor.vector.Vector _coords;

		protected MapItemDamageState _damageState;

		protected string _defId;

		protected int _itemId;

		protected int _level;

		protected string _slotId;

		protected MapItemState _state;

		public MapItem(object value)
		{
			// coords and state are read with no hasField check, unlike damageState and slotId.
			this._coords = new lanvetor.evtedor.vector.Vector(haxe.lang.Runtime.getField(value, "coords", 1216652318, true));
			// damageState and slotId are optional: when the raw value lacks them, the fields stay
			// null and the properties return null.
			if (haxe.root.Reflect.hasField(value, "damageState"))
			{
				this._damageState = new MapItemDamageState(haxe.lang.Runtime.getField(value, "damageState", 1684497186, true));
			}
			this._defId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "defId", 1461859584, true));
			// getField_f returns a double and the cast to int drops any fraction, so 3.0 becomes
			// 3.
			this._itemId = (int)haxe.lang.Runtime.getField_f(value, "itemId", 151629774, true);
			this._level = (int)haxe.lang.Runtime.getField_f(value, "level", 1919096196, true);
			if (haxe.root.Reflect.hasField(value, "slotId"))
			{
				this._slotId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "slotId", 1946687865, true));
			}
			this._state = new MapItemState(haxe.lang.Runtime.getField(value, "state", 67859985, true));
		}

		protected lanvetor.evtedor.vector.Vector _get_coords()
		{
			return this._coords;
		}

		protected MapItemDamageState _get_damageState()
		{
			return this._damageState;
		}

		protected string _get_defId()
		{
			return this._defId;
		}

		protected int _get_itemId()
		{
			return this._itemId;
		}

		protected int _get_level()
		{
			return this._level;
		}

		protected string _get_slotId()
		{
			return this._slotId;
		}

		protected MapItemState _get_state()
		{
			return this._state;
		}

		/// <summary>
		/// Pops one name: a leaf sets the field and raises its event; a deeper path goes on to the
		/// field's own Dispatch. An unknown name is pushed back and false returned.
		/// </summary>
		public virtual bool Dispatch(Stack<string> path, object value)
		{
			string field = path.Pop();
			// cond is true when names remain below the one just popped. Take a stack with
			// "damageState" on top and "endTime" under it. This call pops "damageState", finds
			// cond true and passes the stack on. MapItemDamageState then pops "endTime" with an
			// empty stack and sets its own field.
			bool cond = path.Count > 0;
			switch (field)
			{
			    case "coords" :
			    {
			        if (!cond)
			        {
			            // A null value clears coords instead of building a Vector. coordsChanged
			            // fires either way, with no check that the value differs.
			            this._coords = (value == null) ? null : new lanvetor.evtedor.vector.Vector(value);
			            if (this.coordsChanged != null)
			            {
			                this.coordsChanged(this._coords);
			            }
			            
			        }
			        else
			        {
			            // A deeper path into coords needs an existing Vector to forward to;
			            // without one the update is rejected.
			            if (this._coords == null)
			            {
			                throw new System.Exception("Invalid change dispatch: coords");
			            }
			            
			            // The nested result is returned as is, so an unknown name further down
			            // also yields false here. coordsChanged is not raised for changes inside
			            // coords.
			            return this._coords.Dispatch(path, value);
			        }
			        
			        break;
			    }
			    
			    
			    case "damageState" :
			    {
			        if (!cond)
			        {
			            this._damageState = (value == null) ? null : new MapItemDamageState(value);
			            if (this.damageStateChanged != null)
			            {
			                this.damageStateChanged(this._damageState);
			            }
			            
			        }
			        else
			        {
			            if (this._damageState == null)
			            {
			                throw new System.Exception("Invalid change dispatch: damageState");
			            }
			            
			            return this._damageState.Dispatch(path, value);
			        }
			        
			        break;
			    }
			    
			    
			    case "defId" :
			    {
			        if (!cond)
			        {
			            // defId, itemId, level and slotId are plain values, so a path that goes
			            // past them is an error.
			            this._defId = haxe.lang.Runtime.toString(value);
			            if (this.defIdChanged != null)
			            {
			                this.defIdChanged(this._defId);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: defId");
			        }
			        
			        break;
			    }
			    
			    
			    case "itemId" :
			    {
			        if (!cond)
			        {
			            this._itemId = haxe.lang.Runtime.toInt(value);
			            if (this.itemIdChanged != null)
			            {
			                this.itemIdChanged(this._itemId);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: itemId");
			        }
			        
			        break;
			    }
			    
			    
			    case "level" :
			    {
			        if (!cond)
			        {
			            this._level = haxe.lang.Runtime.toInt(value);
			            if (this.levelChanged != null)
			            {
			                this.levelChanged(this._level);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: level");
			        }
			        
			        break;
			    }
			    
			    
			    case "slotId" :
			    {
			        if (!cond)
			        {
			            this._slotId = haxe.lang.Runtime.toString(value);
			            if (this.slotIdChanged != null)
			            {
			                this.slotIdChanged(this._slotId);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: slotId");
			        }
			        
			        break;
			    }
			    
			    
			    case "state" :
			    {
			        if (!cond)
			        {
			            this._state = (value == null) ? null : new MapItemState(value);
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
			        // Pushing the name back leaves the stack as it came in, so a caller can try
			        // the same path elsewhere after false.
			        path.Push(field);
			        return false;
			    }
			    
			}
			
			// Reached only after a flat field was set or replaced.
			return true;
		}
	}
}

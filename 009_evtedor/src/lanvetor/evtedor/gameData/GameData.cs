/*
 * Holds the client's copy of game state as three parts (map, owner, self) and applies incoming
 * changes to them. The constructor builds each part from a loose Haxe object. Dispatch then routes
 * a change by its path of names, with the outermost name on top of the stack. A single-name path
 * replaces a whole part and raises that part's event. A longer path hands the rest of the path to
 * the part's own Dispatch, so nested objects update in place without this level raising an event.
 */
using elravan.clientapi;
using System;
using System.Collections.Generic;

namespace lanvetor.evtedor.gameData
{
	/// <summary>
	/// The client's copy of the whole state: the player (self), the map on view and, on another
	/// player's map, its owner. Each change of a command is dispatched here by its path.
	/// </summary>
	public class GameData: IDispatcher
	{
		public event Action<MapData> mapChanged;

		public event Action<PlayerData> ownerChanged;

		public event Action<PlayerData> selfChanged;

		public MapData map
		{
			get
			{
				return this._get_map();
			}
		}

		public PlayerData owner
		{
			get
			{
				return this._get_owner();
			}
		}

		public PlayerData self
		{
			get
			{
				return this._get_self();
			}
		}

		protected MapData _map;

		protected PlayerData _owner;

		protected PlayerData _self;

		public GameData(object value)
		{
			if (haxe.root.Reflect.hasField(value, "map"))
			{
				this._map = new MapData(haxe.lang.Runtime.getField(value, "map", 5442204, true));
			}
			if (haxe.root.Reflect.hasField(value, "owner"))
			{
				this._owner = new PlayerData(haxe.lang.Runtime.getField(value, "owner", 947296307, true));
			}
			// Unlike map and owner, self is read without a presence check, so the source object is
			// expected to always carry it.
			this._self = new PlayerData(haxe.lang.Runtime.getField(value, "self", 1280347020, true));
		}

		protected MapData _get_map()
		{
			return this._map;
		}

		protected PlayerData _get_owner()
		{
			return this._owner;
		}

		protected PlayerData _get_self()
		{
			return this._self;
		}

		/// <summary>
		/// Pops one name: a leaf sets the field and raises its event; a deeper path goes on to the
		/// field's own Dispatch. An unknown name is pushed back and false returned.
		/// </summary>
		public virtual bool Dispatch(Stack<string> path, object value)
		{
			string field = path.Pop();
			// cond is true when names remain under the popped one, meaning the change targets
			// something inside this field rather than the field itself.
			bool cond = path.Count > 0;
			switch (field)
			{
			    case "map" :
			    {
			        if (!cond)
			        {
			            // A null value clears map, and the event fires with that null. Handlers
			            // bound to the old MapData instance stop seeing later changes, because
			            // nested dispatches now go to the new one.
			            this._map = (value == null) ? null : new MapData(value);
			            if (this.mapChanged != null)
			            {
			                this.mapChanged(this._map);
			            }
			            
			        }
			        else
			        {
			            if (this._map == null)
			            {
			                throw new System.Exception("Invalid change dispatch: map");
			            }
			            
			            // The child's result is returned as is, so a name unknown deeper down
			            // makes the whole dispatch return false.
			            return this._map.Dispatch(path, value);
			        }
			        
			        break;
			    }
			    
			    
			    case "owner" :
			    {
			        if (!cond)
			        {
			            this._owner = (value == null) ? null : new PlayerData(value);
			            if (this.ownerChanged != null)
			            {
			                this.ownerChanged(this._owner);
			            }
			            
			        }
			        else
			        {
			            if (this._owner == null)
			            {
			                throw new System.Exception("Invalid change dispatch: owner");
			            }
			            
			            return this._owner.Dispatch(path, value);
			        }
			        
			        break;
			    }
			    
			    
			    case "self" :
			    {
			        if (!cond)
			        {
			            this._self = (value == null) ? null : new PlayerData(value);
			            if (this.selfChanged != null)
			            {
			                this.selfChanged(this._self);
			            }
			            
			        }
			        else
			        {
			            if (this._self == null)
			            {
			                throw new System.Exception("Invalid change dispatch: self");
			            }
			            
			            return this._self.Dispatch(path, value);
			        }
			        
			        break;
			    }
			    
			    
			    default :
			    {
			        // Pushing the name back leaves the stack as it arrived, so a caller can try
			        // the same path on another dispatcher.
			        path.Push(field);
			        return false;
			    }
			    
			}
			
			return true;
		}
	}
}

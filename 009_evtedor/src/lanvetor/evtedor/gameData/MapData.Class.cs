/*
 * Holds a map's identity, ownership and contents, built from a loosely typed source object and
 * updated afterwards by path-based changes. The scalar fields (builders, cellId, id, lastItemId,
 * mineLevel, owner, clanId) are copied only when present. items is always handed to a new
 * DispatchingDictionary whose entries are made through ChildClassFactory. mineUpgrades, when
 * present, becomes a string-keyed dictionary of MineUpgrades. Dispatch sets a scalar and raises
 * its event, replaces a whole dictionary when the path ends at its name, or passes the rest of a
 * longer path into items or mineUpgrades. Events fire only from Dispatch, never from the
 * constructor.
 */
using elravan.clientapi;
using System;
using System.Collections.Generic;

namespace lanvetor.evtedor.gameData
{
	/// <summary>
	/// The client's copy of a map: its id, owner and items by item id.
	/// </summary>
	public class MapData: IDispatcher
	{
		/// <summary>
		/// Each event is raised inside Dispatch after its field is stored and carries the new
		/// value. That value may be null for the nullable ints, the strings and the dictionaries.
		/// </summary>
		public event Action<int?> buildersChanged;

		public event Action<string> cellIdChanged;

		public event Action<string> idChanged;

		public event Action<DispatchingDictionary<int, MapItem, MapItem>> itemsChanged;

		public event Action<int?> lastItemIdChanged;

		public event Action<int?> mineLevelChanged;

		public event Action<DispatchingDictionary<string, MineUpgrades, MineUpgrades>> mineUpgradesChanged;

		public event Action<string> ownerChanged;

		public event Action<string> clanIdChanged;

		public int? builders
		{
			get
			{
				return this._get_builders();
			}
		}

		public string cellId
		{
			get
			{
				return this._get_cellId();
			}
		}

		public string id
		{
			get
			{
				return this._get_id();
			}
		}

		public DispatchingDictionary<int, MapItem, MapItem> items
		{
			get
			{
				return this._get_items();
			}
		}

		public int? lastItemId
		{
			get
			{
				return this._get_lastItemId();
			}
		}

		public int? mineLevel
		{
			get
			{
				return this._get_mineLevel();
			}
		}

		public DispatchingDictionary<string, MineUpgrades, MineUpgrades> mineUpgrades
		{
			get
			{
				return this._get_mineUpgrades();
			}
		}

		public string owner
		{
			get
			{
				return this._get_owner();
			}
		}

		public string clanId
		{
			get
			{
				return this._get_clanId();
			}
		}

		/// <summary>
		/// The int? fields stay null when the source lacks them, so null means "not given" rather
		/// than 0.
		/// </summary>
		protected int? _builders;

		protected string _cellId;

		protected string _id;

		/// <summary>
		/// Integer-keyed items; the key conversion comes from a delegate object and the values from
		/// ChildClassFactory.
		/// </summary>
		protected DispatchingDictionary<int, MapItem, MapItem> _items;

		protected int? _lastItemId;

		protected int? _mineLevel;

		protected DispatchingDictionary<string, MineUpgrades, MineUpgrades> _mineUpgrades;

		protected string _owner;

		protected string _clanId;

		public MapData(object value)
		{
			if (haxe.root.Reflect.hasField(value, "builders"))
			{
				this._builders = ((int?)haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "builders", 1405410552, true)));
			}
			if (haxe.root.Reflect.hasField(value, "cellId"))
			{
				this._cellId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "cellId", 75664925, true));
			}
			if (haxe.root.Reflect.hasField(value, "id"))
			{
				this._id = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "id", 23515, true));
			}
			// items has no hasField guard: the dictionary is built from whatever getField returns
			// for that name. MapItem instances come from ChildClassFactory.create with the type's
			// full name rather than from a direct constructor call.
			this._items = new DispatchingDictionary<int, MapItem, MapItem>(new MapData_new_514__Fun_2().Delegate, (object v) => lanvetor.ChildClassFactory.create<MapItem>("lanvetor.evtedor.gameData.MapItem", v), haxe.lang.Runtime.getField(value, "items", 1108126720, true));
			if (haxe.root.Reflect.hasField(value, "lastItemId"))
			{
				this._lastItemId = ((int?)haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "lastItemId", 1407488708, true)));
			}
			if (haxe.root.Reflect.hasField(value, "mineLevel"))
			{
				this._mineLevel = ((int?)haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "mineLevel", 206537201, true)));
			}
			if (haxe.root.Reflect.hasField(value, "mineUpgrades"))
			{
				// Keys stay the given strings, and each value is wrapped in a new MineUpgrades.
				this._mineUpgrades = new DispatchingDictionary<string, MineUpgrades, MineUpgrades>((string k) => k, (object v) => new MineUpgrades(v), haxe.lang.Runtime.getField(value, "mineUpgrades", 1962387978, true));
			}
			if (haxe.root.Reflect.hasField(value, "owner"))
			{
				this._owner = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "owner", 947296307, true));
			}
			if (haxe.root.Reflect.hasField(value, "clanId"))
			{
				this._clanId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "clanId", 84724049, true));
			}
		}

		protected int? _get_builders()
		{
			return this._builders;
		}

		protected string _get_cellId()
		{
			return this._cellId;
		}

		protected string _get_id()
		{
			return this._id;
		}

		protected DispatchingDictionary<int, MapItem, MapItem> _get_items()
		{
			return this._items;
		}

		protected int? _get_lastItemId()
		{
			return this._lastItemId;
		}

		protected int? _get_mineLevel()
		{
			return this._mineLevel;
		}

		protected DispatchingDictionary<string, MineUpgrades, MineUpgrades> _get_mineUpgrades()
		{
			return this._mineUpgrades;
		}

		protected string _get_owner()
		{
			return this._owner;
		}

		protected string _get_clanId()
		{
			return this._clanId;
		}

		/// <summary>
		/// Pops one name: a leaf sets the field and raises its event; a deeper path goes on to the
		/// field's own Dispatch. An unknown name is pushed back and false returned.
		/// </summary>
		public virtual bool Dispatch(Stack<string> path, object value)
		{
			// Pop takes the outermost name; cond is true when the change aims inside that field.
			string field = path.Pop();
			bool cond = path.Count > 0;
			switch (field)
			{
			    case "builders" :
			    {
			        if (!cond)
			        {
			            // Example: path ["builders"] with value 4 stores 4 and raises
			            // buildersChanged(4); a null value stores null instead of going through
			            // toInt.
			            this._builders = (value == null) ? default(int?) : ((int?)haxe.lang.Runtime.toInt(value));
			            if (this.buildersChanged != null)
			            {
			                this.buildersChanged(this._builders);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: builders");
			        }
			        
			        break;
			    }
			    
			    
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
			    
			    
			    case "id" :
			    {
			        if (!cond)
			        {
			            this._id = haxe.lang.Runtime.toString(value);
			            if (this.idChanged != null)
			            {
			                this.idChanged(this._id);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: id");
			        }
			        
			        break;
			    }
			    
			    
			    case "items" :
			    {
			        if (!cond)
			        {
			            // Replacing items builds a fresh dictionary from the raw value. Anyone
			            // still holding the old dictionary keeps an object that later changes no
			            // longer reach, and a null value clears items.
			            this._items = (value == null) ? null : new DispatchingDictionary<int, MapItem, MapItem>(new MapData_Dispatch_514__Fun_2().Delegate, (object v) => lanvetor.ChildClassFactory.create<MapItem>("lanvetor.evtedor.gameData.MapItem", v), value);
			            if (this.itemsChanged != null)
			            {
			                this.itemsChanged(this._items);
			            }
			            
			        }
			        else
			        {
			            // A change inside items, such as a path of "items" then a key, needs the
			            // dictionary to exist; while it is null the change throws.
			            if (this._items == null)
			            {
			                throw new System.Exception("Invalid change dispatch: items");
			            }
			            
			            // The dictionary continues with the same stack, "items" already popped,
			            // and its result is returned as is. This method does not push "items" back
			            // if that result is false.
			            return this._items.Dispatch(path, value);
			        }
			        
			        break;
			    }
			    
			    
			    case "lastItemId" :
			    {
			        if (!cond)
			        {
			            this._lastItemId = (value == null) ? default(int?) : ((int?)haxe.lang.Runtime.toInt(value));
			            if (this.lastItemIdChanged != null)
			            {
			                this.lastItemIdChanged(this._lastItemId);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: lastItemId");
			        }
			        
			        break;
			    }
			    
			    
			    case "mineLevel" :
			    {
			        if (!cond)
			        {
			            this._mineLevel = (value == null) ? default(int?) : ((int?)haxe.lang.Runtime.toInt(value));
			            if (this.mineLevelChanged != null)
			            {
			                this.mineLevelChanged(this._mineLevel);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: mineLevel");
			        }
			        
			        break;
			    }
			    
			    
			    case "mineUpgrades" :
			    {
			        if (!cond)
			        {
			            // Same pattern as items: either a whole new dictionary of MineUpgrades or
			            // null, followed by mineUpgradesChanged.
			            this._mineUpgrades = (value == null) ? null : new DispatchingDictionary<string, MineUpgrades, MineUpgrades>((string k) => k, (object v) => new MineUpgrades(v), value);
			            if (this.mineUpgradesChanged != null)
			            {
			                this.mineUpgradesChanged(this._mineUpgrades);
			            }
			            
			        }
			        else
			        {
			            if (this._mineUpgrades == null)
			            {
			                throw new System.Exception("Invalid change dispatch: mineUpgrades");
			            }
			            
			            // Deeper paths go into the existing dictionary with the key and any inner
			            // names still on the stack.
			            return this._mineUpgrades.Dispatch(path, value);
			        }
			        
			        break;
			    }
			    
			    
			    case "owner" :
			    {
			        if (!cond)
			        {
			            // owner and clanId are plain strings, so a longer path aimed at either one
			            // throws.
			            this._owner = haxe.lang.Runtime.toString(value);
			            if (this.ownerChanged != null)
			            {
			                this.ownerChanged(this._owner);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: owner");
			        }
			        
			        break;
			    }
			    
			    
			    case "clanId" :
			    {
			        if (!cond)
			        {
			            this._clanId = haxe.lang.Runtime.toString(value);
			            if (this.clanIdChanged != null)
			            {
			                this.clanIdChanged(this._clanId);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: clanId");
			        }
			        
			        break;
			    }
			    
			    
			    default :
			    {
			        // Restores the stack so the caller gets it back unchanged together with false.
			        path.Push(field);
			        return false;
			    }
			    
			}
			
			return true;
		}
	}
}

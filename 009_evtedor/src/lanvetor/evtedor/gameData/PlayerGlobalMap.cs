/*
 * Holds two values of the player's global map and keeps them in step with changes that arrive as a
 * path of names plus a value. The constructor fills each value from a loosely typed object through
 * the haxe runtime, and only when that field is present. After that, only Dispatch changes them,
 * and it raises the matching event each time. openCells is a dispatcher of its own, so a path
 * longer than one name passes through to it.
 */
using elravan.clientapi;
using System;
using System.Collections.Generic;

namespace lanvetor.evtedor.gameData
{
	/// <summary>
	/// The player's part of the global map: the cells opened to the player, by cell id, and when an
	/// enemy base last appeared.
	/// </summary>
	public class PlayerGlobalMap: IDispatcher
	{
		/// <summary>
		/// Raised after every leaf dispatch of lastSpawnTime, with the new value; the old value is
		/// never compared, so an equal value still raises it.
		/// </summary>
		public event Action<double> lastSpawnTimeChanged;

		/// <summary>
		/// Raised with the newly built dictionary, or with null when null was dispatched; a handler
		/// holding the previous dictionary keeps a different object.
		/// </summary>
		public event Action<DispatchingDictionary<string, GlobalMapCell, GlobalMapCell>> openCellsChanged;

		public double lastSpawnTime
		{
			get
			{
				return this._get_lastSpawnTime();
			}
		}

		public DispatchingDictionary<string, GlobalMapCell, GlobalMapCell> openCells
		{
			get
			{
				return this._get_openCells();
			}
		}

		/// <summary>
		/// Left at 0 when the source object has no lastSpawnTime field.
		/// </summary>
		protected double _lastSpawnTime;

		/// <summary>
		/// Stays null when the source has no openCells field, and a nested dispatch into it then
		/// throws.
		/// </summary>
		protected DispatchingDictionary<string, GlobalMapCell, GlobalMapCell> _openCells;

		public PlayerGlobalMap(object value)
		{
			if (haxe.root.Reflect.hasField(value, "lastSpawnTime"))
			{
				this._lastSpawnTime = haxe.lang.Runtime.toDouble(haxe.lang.Runtime.getField(value, "lastSpawnTime", 717269682, true));
			}
			if (haxe.root.Reflect.hasField(value, "openCells"))
			{
				// The lambdas keep each key as it is and turn each raw value into a GlobalMapCell
				// through ChildClassFactory.create, which is given the cell's full type name.
				this._openCells = new DispatchingDictionary<string, GlobalMapCell, GlobalMapCell>((string k) => k, (object v) => lanvetor.ChildClassFactory.create<GlobalMapCell>("lanvetor.evtedor.gameData.GlobalMapCell", v), haxe.lang.Runtime.getField(value, "openCells", 921025639, true));
			}
		}

		protected double _get_lastSpawnTime()
		{
			return this._lastSpawnTime;
		}

		protected DispatchingDictionary<string, GlobalMapCell, GlobalMapCell> _get_openCells()
		{
			return this._openCells;
		}

		/// <summary>
		/// Pops one name: a leaf sets the field and raises its event; a deeper path goes on to the
		/// field's own Dispatch. An unknown name is pushed back and false returned.
		/// </summary>
		public virtual bool Dispatch(Stack<string> path, object value)
		{
			// Popping consumes this level's name, so whatever stays on the stack is the path
			// inside the named field. For example, with openCells on top and a cell key under it,
			// the pop leaves one name, cond is true, and the stack holding just that key goes to
			// the dictionary.
			string field = path.Pop();
			bool cond = path.Count > 0;
			switch (field)
			{
			    case "lastSpawnTime" :
			    {
			        if (!cond)
			        {
			            this._lastSpawnTime = haxe.lang.Runtime.toDouble(value);
			            if (this.lastSpawnTimeChanged != null)
			            {
			                this.lastSpawnTimeChanged(this._lastSpawnTime);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: lastSpawnTime");
			        }
			        
			        break;
			    }
			    
			    
			    case "openCells" :
			    {
			        if (!cond)
			        {
			            // A whole new dictionary replaces the old one, and the event below fires
			            // even when the result is null.
			            this._openCells = (value == null) ? null : new DispatchingDictionary<string, GlobalMapCell, GlobalMapCell>((string k) => k, (object v) => lanvetor.ChildClassFactory.create<GlobalMapCell>("lanvetor.evtedor.gameData.GlobalMapCell", v), value);
			            if (this.openCellsChanged != null)
			            {
			                this.openCellsChanged(this._openCells);
			            }
			            
			        }
			        else
			        {
			            // A deeper path can't be followed into a dictionary that doesn't exist, so
			            // the change fails with an exception instead of being dropped.
			            if (this._openCells == null)
			            {
			                throw new System.Exception("Invalid change dispatch: openCells");
			            }
			            
			            return this._openCells.Dispatch(path, value);
			        }
			        
			        break;
			    }
			    
			    
			    default :
			    {
			        // Putting the name back leaves the stack as the caller passed it, so another
			        // dispatcher can try the same path.
			        path.Push(field);
			        return false;
			    }
			    
			}
			
			// Reached only after a leaf was set; the nested case returns the dictionary's own
			// answer directly.
			return true;
		}
	}
}

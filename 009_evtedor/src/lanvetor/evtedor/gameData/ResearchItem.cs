/*
 * Holds one research entry's level, new flag and state id. The constructor fills them from a
 * loosely typed object, and Dispatch then updates them by storing a single field and raising its
 * event. level is read unconditionally at construction. isNew and stateId are read only when
 * present and otherwise stay null. All three fields are leaves, so any longer path throws.
 */
using elravan.clientapi;
using System;
using System.Collections.Generic;

namespace lanvetor.evtedor.gameData
{
	/// <summary>
	/// The level the player has reached in one unit, action or mine line.
	/// </summary>
	public class ResearchItem: IDispatcher
	{
		/// <summary>
		/// Raised on every leaf dispatch of level, even when the value is unchanged.
		/// </summary>
		public event Action<int> levelChanged;

		public event Action<bool?> isNewChanged;

		public event Action<string> stateIdChanged;

		public int level
		{
			get
			{
				return this._get_level();
			}
		}

		public bool? isNew
		{
			get
			{
				return this._get_isNew();
			}
		}

		public string stateId
		{
			get
			{
				return this._get_stateId();
			}
		}

		protected int _level;

		/// <summary>
		/// null means the source had no isNew field or a null was dispatched; it is distinct from
		/// false.
		/// </summary>
		protected bool? _isNew;

		/// <summary>
		/// null when the source object has no stateId field.
		/// </summary>
		protected string _stateId;

		public ResearchItem(object value)
		{
			// Read with getField_f and no hasField check, unlike the two optional fields below.
			// The cast to int drops the fraction of the double returned, so 3.7 would become 3.
			this._level = (int)haxe.lang.Runtime.getField_f(value, "level", 1919096196, true);
			if (haxe.root.Reflect.hasField(value, "isNew"))
			{
				this._isNew = ((bool?)haxe.lang.Runtime.toBool(haxe.lang.Runtime.getField(value, "isNew", 1095891606, true)));
			}
			if (haxe.root.Reflect.hasField(value, "stateId"))
			{
				this._stateId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "stateId", 912399436, true));
			}
		}

		protected int _get_level()
		{
			return this._level;
		}

		protected bool? _get_isNew()
		{
			return this._isNew;
		}

		protected string _get_stateId()
		{
			return this._stateId;
		}

		/// <summary>
		/// Pops one name: a leaf sets the field and raises its event; a deeper path goes on to the
		/// field's own Dispatch. An unknown name is pushed back and false returned.
		/// </summary>
		public virtual bool Dispatch(Stack<string> path, object value)
		{
			// After the pop, any remaining name means the path reaches inside a field, which none
			// of these fields allow.
			string field = path.Pop();
			bool cond = path.Count > 0;
			switch (field)
			{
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
			    
			    
			    case "isNew" :
			    {
			        if (!cond)
			        {
			            // null is stored as null; any other value goes through Runtime.toBool.
			            this._isNew = (value == null) ? default(bool?) : ((bool?)haxe.lang.Runtime.toBool(value));
			            if (this.isNewChanged != null)
			            {
			                this.isNewChanged(this._isNew);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: isNew");
			        }
			        
			        break;
			    }
			    
			    
			    case "stateId" :
			    {
			        if (!cond)
			        {
			            // No null branch: every value goes through Runtime.toString.
			            this._stateId = haxe.lang.Runtime.toString(value);
			            if (this.stateIdChanged != null)
			            {
			                this.stateIdChanged(this._stateId);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: stateId");
			        }
			        
			        break;
			    }
			    
			    
			    default :
			    {
			        // Putting the name back restores the stack so the caller can route the path
			        // elsewhere.
			        path.Push(field);
			        return false;
			    }
			    
			}
			
			// Reached only after a leaf field was set.
			return true;
		}
	}
}

/*
 * Holds one donation entry, built from a loosely typed object and kept current through Dispatch.
 * The constructor reads time and userId unconditionally and reads resources only when present. It
 * wraps resources in a DispatchingDictionary whose values are converted by a delegate. Dispatch
 * pops a field name off the path stack, assigns the value and raises the matching event for a
 * leaf, and forwards deeper paths into resources only.
 */
using elravan.clientapi;
using System;
using System.Collections.Generic;

namespace lanvetor.evtedor.clanData
{
	/// <summary>
	/// One donation to the clan: who gave which resources, when.
	/// </summary>
	public class DonateLog: IDispatcher
	{
		public event Action<DispatchingDictionary<string, int, int?>> resourcesChanged;

		/// <summary>
		/// Reports the time after it has been cast to a whole long.
		/// </summary>
		public event Action<long> timeChanged;

		public event Action<string> userIdChanged;

		public DispatchingDictionary<string, int, int?> resources
		{
			get
			{
				return this._get_resources();
			}
		}

		public long time
		{
			get
			{
				return this._get_time();
			}
		}

		public string userId
		{
			get
			{
				return this._get_userId();
			}
		}

		/// <summary>
		/// Null when the source object had no resources field, and after a null was dispatched for
		/// it.
		/// </summary>
		protected DispatchingDictionary<string, int, int?> _resources;

		protected long _time;

		protected string _userId;

		public DonateLog(object value)
		{
			if (haxe.root.Reflect.hasField(value, "resources"))
			{
				// The constructor uses the DonateLog_new_514__Fun delegate while Dispatch uses
				// DonateLog_Dispatch_514__Fun, so a change to value conversion has to cover both
				// classes.
				this._resources = new DispatchingDictionary<string, int, int?>((string k) => k, new DonateLog_new_514__Fun().Delegate, haxe.lang.Runtime.getField(value, "resources", 967890917, true));
			}
			// getField_f yields a double, and the cast to long drops any fraction toward zero; for
			// example, 1500.9 becomes 1500.
			this._time = (long)haxe.lang.Runtime.getField_f(value, "time", 1291635725, true);
			this._userId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "userId", 1106197254, true));
		}

		protected DispatchingDictionary<string, int, int?> _get_resources()
		{
			return this._resources;
		}

		protected long _get_time()
		{
			return this._time;
		}

		protected string _get_userId()
		{
			return this._userId;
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
			    case "resources" :
			    {
			        if (!cond)
			        {
			            // A leaf change builds a new dictionary, or stores null for a null value;
			            // after a null, a deeper path into resources throws.
			            this._resources = (value == null) ? null : new DispatchingDictionary<string, int, int?>((string k) => k, new DonateLog_Dispatch_514__Fun().Delegate, value);
			            if (this.resourcesChanged != null)
			            {
			                this.resourcesChanged(this._resources);
			            }
			            
			        }
			        else
			        {
			            if (this._resources == null)
			            {
			                throw new System.Exception("Invalid change dispatch: resources");
			            }
			            
			            return this._resources.Dispatch(path, value);
			        }
			        
			        break;
			    }
			    
			    
			    case "time" :
			    {
			        if (!cond)
			        {
			            this._time = (long)haxe.lang.Runtime.toDouble(value);
			            if (this.timeChanged != null)
			            {
			                this.timeChanged(this._time);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: time");
			        }
			        
			        break;
			    }
			    
			    
			    case "userId" :
			    {
			        if (!cond)
			        {
			            this._userId = haxe.lang.Runtime.toString(value);
			            if (this.userIdChanged != null)
			            {
			                this.userIdChanged(this._userId);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: userId");
			        }
			        
			        break;
			    }
			    
			    
			    default :
			    {
			        // Pushes the name back so the caller sees the stack unchanged.
			        path.Push(field);
			        return false;
			    }
			    
			}
			
			return true;
		}
	}
}

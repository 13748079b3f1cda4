/*
 * Holds one clan speed-up record, built from a dynamic object and then kept current by path-based
 * change dispatches. The constructor fills amount, target and type only when the source object has
 * them, so absent ones stay 0 or null. time and userId are read with no presence check. Outside
 * code can only read the values through the properties. Dispatch is the only way they change, and
 * each accepted change raises the matching event with the value just stored. Every field here is a
 * plain value, so a path that goes deeper than one name is refused.
 */
using elravan.clientapi;
using System;
using System.Collections.Generic;

namespace lanvetor.evtedor.clanData
{
	/// <summary>
	/// One speed-up a member paid for the clan: when, how much time it skipped (amount, ms), and what
	/// it sped up (type: Produce, MapItemBuilding, MapItemUpgrade, Perk; target: a map item def id or
	/// "tree/pack" of a perk).
	/// </summary>
	public class SpeedupLog: IDispatcher
	{
		/// <summary>
		/// Raised only from Dispatch, after _amount holds the new value; building the object raises
		/// none of these events, so a handler sees only later changes.
		/// </summary>
		public event Action<long> amountChanged;

		public event Action<string> targetChanged;

		public event Action<long> timeChanged;

		public event Action<string> typeChanged;

		public event Action<string> userIdChanged;

		/// <summary>
		/// Read-only from outside; each property goes through a protected _get_ method that returns
		/// the backing field as stored, and the value changes only in the constructor or Dispatch.
		/// </summary>
		public long amount
		{
			get
			{
				return this._get_amount();
			}
		}

		public string target
		{
			get
			{
				return this._get_target();
			}
		}

		public long time
		{
			get
			{
				return this._get_time();
			}
		}

		public string type
		{
			get
			{
				return this._get_type();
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
		/// Backing fields; those the constructor reads only when present keep their defaults (0 for
		/// the longs, null for the strings) if the source object lacks them.
		/// </summary>
		protected long _amount;

		protected string _target;

		protected long _time;

		protected string _type;

		protected string _userId;

		public SpeedupLog(object value)
		{
			if (haxe.root.Reflect.hasField(value, "amount"))
			{
				this._amount = (long)haxe.lang.Runtime.toDouble(haxe.lang.Runtime.getField(value, "amount", 1426264536, true));
			}
			if (haxe.root.Reflect.hasField(value, "target"))
			{
				this._target = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "target", 116192081, true));
			}
			// time is required: it is read without a hasField check, and the double from
			// getField_f is cast to long.
			this._time = (long)haxe.lang.Runtime.getField_f(value, "time", 1291635725, true);
			if (haxe.root.Reflect.hasField(value, "type"))
			{
				this._type = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "type", 1292432058, true));
			}
			// userId, like time, is read without a presence check.
			this._userId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "userId", 1106197254, true));
		}

		protected long _get_amount()
		{
			return this._amount;
		}

		protected string _get_target()
		{
			return this._target;
		}

		protected long _get_time()
		{
			return this._time;
		}

		protected string _get_type()
		{
			return this._type;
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
			// The top of the stack is the name meant for this object, and it is removed here;
			// Stack.Pop throws if the stack is empty, so a caller must push at least one name.
			string field = path.Pop();
			// True when names remain below the one just popped, meaning the change targets
			// something inside this field rather than the field itself.
			bool cond = path.Count > 0;
			switch (field)
			{
			    case "amount" :
			    {
			        if (!cond)
			        {
			            // Example: a stack holding only "amount" with value 3600000.0 leaves cond
			            // false, stores 3600000 and then calls amountChanged(3600000).
			            this._amount = (long)haxe.lang.Runtime.toDouble(value);
			            if (this.amountChanged != null)
			            {
			                this.amountChanged(this._amount);
			            }
			            
			        }
			        else
			        {
			            // amount has no nested dispatcher, so a longer path cannot be followed and
			            // the change is rejected with an exception rather than a false return.
			            throw new System.Exception("Invalid change dispatch: amount");
			        }
			        
			        break;
			    }
			    
			    
			    case "target" :
			    {
			        if (!cond)
			        {
			            this._target = haxe.lang.Runtime.toString(value);
			            if (this.targetChanged != null)
			            {
			                this.targetChanged(this._target);
			            }
			            
			        }
			        else
			        {
			            // Same rule as amount: a longer path under target throws.
			            throw new System.Exception("Invalid change dispatch: target");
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
			            // Same rule as amount: a longer path under time throws.
			            throw new System.Exception("Invalid change dispatch: time");
			        }
			        
			        break;
			    }
			    
			    
			    case "type" :
			    {
			        if (!cond)
			        {
			            this._type = haxe.lang.Runtime.toString(value);
			            if (this.typeChanged != null)
			            {
			                this.typeChanged(this._type);
			            }
			            
			        }
			        else
			        {
			            // Same rule as amount: a longer path under type throws.
			            throw new System.Exception("Invalid change dispatch: type");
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
			            // Same rule as amount: a longer path under userId throws.
			            throw new System.Exception("Invalid change dispatch: userId");
			        }
			        
			        break;
			    }
			    
			    
			    default :
			    {
			        // Putting the name back leaves the stack as the caller passed it, so the
			        // caller can try the same path elsewhere after the false return.
			        path.Push(field);
			        return false;
			    }
			    
			}
			
			// Reached only when a leaf field was set and its event raised; the longer-path cases
			// throw before getting here.
			return true;
		}
	}
}

/*
 * Keeps the free chest's claim count, index and time. The constructor fills them once from a
 * loosely typed object, and after that only Dispatch changes them, raising one event per field.
 * claimCount and time are nullable: they stay null when absent and become null when null is
 * dispatched. idx is a plain int that defaults to 0. None of the fields has inner fields, so every
 * path longer than one name throws.
 */
using elravan.clientapi;
using System;
using System.Collections.Generic;

namespace lanvetor.evtedor.gameData
{
	/// <summary>
	/// The regular free chest: which reward of the free chest settings comes next (idx), when it
	/// can be claimed and how many were claimed.
	/// </summary>
	public class RegularFreeChest: IDispatcher
	{
		/// <summary>
		/// Receives null, not 0, when claimCount was dispatched as null.
		/// </summary>
		public event Action<int?> claimCountChanged;

		public event Action<int> idxChanged;

		public event Action<double?> timeChanged;

		public int? claimCount
		{
			get
			{
				return this._get_claimCount();
			}
		}

		public int idx
		{
			get
			{
				return this._get_idx();
			}
		}

		public double? time
		{
			get
			{
				return this._get_time();
			}
		}

		protected int? _claimCount;

		/// <summary>
		/// 0 when the source object has no idx field; it has no null state.
		/// </summary>
		protected int _idx;

		/// <summary>
		/// null when the source has no time field or after a null dispatch.
		/// </summary>
		protected double? _time;

		public RegularFreeChest(object value)
		{
			if (haxe.root.Reflect.hasField(value, "claimCount"))
			{
				// The cast stores a present value; an absent field leaves the default null.
				this._claimCount = ((int?)haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "claimCount", 126264243, true)));
			}
			if (haxe.root.Reflect.hasField(value, "idx"))
			{
				this._idx = haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "idx", 5243965, true));
			}
			if (haxe.root.Reflect.hasField(value, "time"))
			{
				this._time = ((double?)haxe.lang.Runtime.toDouble(haxe.lang.Runtime.getField(value, "time", 1291635725, true)));
			}
		}

		protected int? _get_claimCount()
		{
			return this._claimCount;
		}

		protected int _get_idx()
		{
			return this._idx;
		}

		protected double? _get_time()
		{
			return this._time;
		}

		/// <summary>
		/// Pops one name: a leaf sets the field and raises its event; a deeper path goes on to the
		/// field's own Dispatch. An unknown name is pushed back and false returned.
		/// </summary>
		public virtual bool Dispatch(Stack<string> path, object value)
		{
			// With idx alone on the stack, the pop empties it, cond is false and the value is
			// stored. With another name under idx, cond is true and the call throws, since idx has
			// no inner fields.
			string field = path.Pop();
			bool cond = path.Count > 0;
			switch (field)
			{
			    case "claimCount" :
			    {
			        if (!cond)
			        {
			            // A null value is stored as null instead of being converted, so a cleared
			            // claim count stays distinct from a count of zero.
			            this._claimCount = (value == null) ? default(int?) : ((int?)haxe.lang.Runtime.toInt(value));
			            if (this.claimCountChanged != null)
			            {
			                this.claimCountChanged(this._claimCount);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: claimCount");
			        }
			        
			        break;
			    }
			    
			    
			    case "idx" :
			    {
			        if (!cond)
			        {
			            // idx has no null branch, so every value goes through Runtime.toInt.
			            this._idx = haxe.lang.Runtime.toInt(value);
			            if (this.idxChanged != null)
			            {
			                this.idxChanged(this._idx);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: idx");
			        }
			        
			        break;
			    }
			    
			    
			    case "time" :
			    {
			        if (!cond)
			        {
			            // Same null handling as claimCount: null clears the time.
			            this._time = (value == null) ? default(double?) : ((double?)haxe.lang.Runtime.toDouble(value));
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
			    
			    
			    default :
			    {
			        // The name goes back so the caller gets the stack unchanged, with false
			        // meaning the name belongs to no field here.
			        path.Push(field);
			        return false;
			    }
			    
			}
			
			// Reached only after one of the three leaf fields was set.
			return true;
		}
	}
}

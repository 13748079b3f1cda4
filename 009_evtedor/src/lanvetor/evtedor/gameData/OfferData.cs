/*
 * Holds an offer's start and end times and its list of pack names, taken from a dynamic object and
 * updated by Dispatch. Unlike the map item types, the times stay double with no cast. ToStrings
 * turns the pack list from a Haxe array into a string array, both in the constructor and when a
 * whole new list is dispatched. Single entries can't be changed by path.
 */
using elravan.clientapi;
using System;
using System.Collections.Generic;

namespace lanvetor.evtedor.gameData
{
	/// <summary>
	/// An offer running for the player: the packs it sells and its time span.
	/// </summary>
	public class OfferData: IDispatcher
	{
		public event Action<double> endTimeChanged;

		public event Action<string[]> packsChanged;

		public event Action<double> startTimeChanged;

		public double endTime
		{
			get
			{
				return this._get_endTime();
			}
		}

		public string[] packs
		{
			get
			{
				return this._get_packs();
			}
		}

		public double startTime
		{
			get
			{
				return this._get_startTime();
			}
		}

		protected double _endTime;

		protected string[] _packs;

		protected double _startTime;

		public OfferData(object value)
		{
			this._endTime = haxe.lang.Runtime.getField_f(value, "endTime", 790726024, true);
			// packs is always read and converted. The packs property hands out this same array,
			// not a copy.
			this._packs = ToStrings(haxe.lang.Runtime.getField(value, "packs", 1028269946, true));
			this._startTime = haxe.lang.Runtime.getField_f(value, "startTime", 99632527, true);
		}

		protected double _get_endTime()
		{
			return this._endTime;
		}

		protected string[] _get_packs()
		{
			return this._packs;
		}

		protected double _get_startTime()
		{
			return this._startTime;
		}

		/// <summary>
		/// Copies each element of a Haxe array, in order, into a new string array of the same
		/// length: an array holding two names gives a string[2] with them at 0 and 1. An empty
		/// array gives an empty string array. The value must be a haxe.root.Array, or the cast
		/// throws.
		/// </summary>
		protected static string[] ToStrings(object value)
		{
			haxe.root.Array source = (haxe.root.Array)value;
			string[] result = new string[source.length];
			for (int i = 0; i < source.length; i++)
			{
				result[i] = haxe.lang.Runtime.toString(source[i]);
			}
			
			return result;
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
			    case "endTime" :
			    {
			        if (!cond)
			        {
			            this._endTime = haxe.lang.Runtime.toDouble(value);
			            if (this.endTimeChanged != null)
			            {
			                this.endTimeChanged(this._endTime);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: endTime");
			        }
			        
			        break;
			    }
			    
			    
			    case "packs" :
			    {
			        if (!cond)
			        {
			            // A null packs value clears the list. Any other value replaces the whole
			            // old array, and packsChanged gets the new one.
			            this._packs = (value == null) ? null : ToStrings(value);
			            if (this.packsChanged != null)
			            {
			                this.packsChanged(this._packs);
			            }
			            
			        }
			        else
			        {
			            // Paths into packs, such as an index under it, are rejected here because
			            // the list is only ever replaced whole.
			            throw new System.Exception("Invalid change dispatch: packs");
			        }
			        
			        break;
			    }
			    
			    
			    case "startTime" :
			    {
			        if (!cond)
			        {
			            this._startTime = haxe.lang.Runtime.toDouble(value);
			            if (this.startTimeChanged != null)
			            {
			                this.startTimeChanged(this._startTime);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: startTime");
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

/*
 * Holds the state of one clan perk grade research, built from a loosely typed object and then
 * updated field by field. The constructor reads all four fields unconditionally. None of the
 * fields holds a nested object, so Dispatch accepts only one-name paths. It pops the name,
 * converts and stores the value, and then raises the matching event with the stored value.
 */
using elravan.clientapi;
using System;
using System.Collections.Generic;

namespace lanvetor.evtedor.clanData
{
	/// <summary>
	/// The clan perk grade being researched (tree, pack, grade) and when it is done.
	/// </summary>
	public class PerkGradeResearch: IDispatcher
	{
		/// <summary>
		/// Receives endTime after the long cast, so any fraction has already been dropped.
		/// </summary>
		public event Action<long> endTimeChanged;

		public event Action<int> gradeIndexChanged;

		public event Action<string> packIdChanged;

		public event Action<string> treeIdChanged;

		public long endTime
		{
			get
			{
				return this._get_endTime();
			}
		}

		public int gradeIndex
		{
			get
			{
				return this._get_gradeIndex();
			}
		}

		public string packId
		{
			get
			{
				return this._get_packId();
			}
		}

		public string treeId
		{
			get
			{
				return this._get_treeId();
			}
		}

		protected long _endTime;

		protected int _gradeIndex;

		protected string _packId;

		protected string _treeId;

		public PerkGradeResearch(object value)
		{
			// There are no hasField checks, so every field is read as given. endTime arrives as a
			// double, and the cast to long truncates it; for example, 1699.7 becomes 1699.
			this._endTime = (long)haxe.lang.Runtime.getField_f(value, "endTime", 790726024, true);
			// Here gradeIndex goes through getField_f and an int cast, so 2.9 becomes 2. Dispatch
			// converts it with toInt instead.
			this._gradeIndex = (int)haxe.lang.Runtime.getField_f(value, "gradeIndex", 1799625403, true);
			this._packId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "packId", 1670922004, true));
			this._treeId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "treeId", 1210281177, true));
		}

		protected long _get_endTime()
		{
			return this._endTime;
		}

		protected int _get_gradeIndex()
		{
			return this._gradeIndex;
		}

		protected string _get_packId()
		{
			return this._packId;
		}

		protected string _get_treeId()
		{
			return this._treeId;
		}

		/// <summary>
		/// Pops one name: a leaf sets the field and raises its event; a deeper path goes on to the
		/// field's own Dispatch. An unknown name is pushed back and false returned.
		/// </summary>
		public virtual bool Dispatch(Stack<string> path, object value)
		{
			string field = path.Pop();
			// Any name left below the popped one means a path into a field that has no parts, and
			// that throws for every known field.
			bool cond = path.Count > 0;
			switch (field)
			{
			    case "endTime" :
			    {
			        if (!cond)
			        {
			            // Converted the same way as in the constructor: first to a double, then
			            // truncated to a long.
			            this._endTime = (long)haxe.lang.Runtime.toDouble(value);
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
			    
			    
			    case "gradeIndex" :
			    {
			        if (!cond)
			        {
			            // Unlike the constructor's cast, this goes through toInt.
			            this._gradeIndex = haxe.lang.Runtime.toInt(value);
			            if (this.gradeIndexChanged != null)
			            {
			                this.gradeIndexChanged(this._gradeIndex);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: gradeIndex");
			        }
			        
			        break;
			    }
			    
			    
			    case "packId" :
			    {
			        if (!cond)
			        {
			            this._packId = haxe.lang.Runtime.toString(value);
			            if (this.packIdChanged != null)
			            {
			                this.packIdChanged(this._packId);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: packId");
			        }
			        
			        break;
			    }
			    
			    
			    case "treeId" :
			    {
			        if (!cond)
			        {
			            this._treeId = haxe.lang.Runtime.toString(value);
			            if (this.treeIdChanged != null)
			            {
			                this.treeIdChanged(this._treeId);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: treeId");
			        }
			        
			        break;
			    }
			    
			    
			    default :
			    {
			        // An unknown name is pushed back and false returned, leaving the stack as it
			        // was.
			        path.Push(field);
			        return false;
			    }
			    
			}
			
			// True only after a leaf field was stored and its event raised.
			return true;
		}
	}
}

/*
 * Holds one battle result from a service message and keeps it in step with later changes. The
 * constructor reads whichever fields the initial value contains. Dispatch then applies each change
 * given as a stack of field names. A name with nothing below it replaces that field and raises its
 * event. A longer path is handed to the nested BattleReport or dictionary. Read-only properties
 * expose the current values to listeners.
 */
using elravan.clientapi;
using System;
using System.Collections.Generic;

namespace evtedor.lanvetor.stateTypes
{
	/// <summary>
	/// The result of a battle fought on the player's base: whether it was defended, the damage per
	/// map item, the resources and rating lost, and its report.
	/// </summary>
	public class BattleResultServiceData: IDispatcher
	{
		/// <summary>
		/// These events are raised only by Dispatch when a whole field is replaced, never by the
		/// constructor or by nested changes.
		/// </summary>
		public event Action<global::lanvetor.evtedor.gameData.BattleReport> battleReportChanged;

		public event Action<DispatchingDictionary<int, int, int?>> damageChanged;

		public event Action<bool> defendedChanged;

		public event Action<int?> lostRatingChanged;

		public event Action<DispatchingDictionary<string, int, int?>> lostResourcesChanged;

		public global::lanvetor.evtedor.gameData.BattleReport battleReport
		{
			get
			{
				return this._get_battleReport();
			}
		}

		public DispatchingDictionary<int, int, int?> damage
		{
			get
			{
				return this._get_damage();
			}
		}

		public bool defended
		{
			get
			{
				return this._get_defended();
			}
		}

		public int? lostRating
		{
			get
			{
				return this._get_lostRating();
			}
		}

		public DispatchingDictionary<string, int, int?> lostResources
		{
			get
			{
				return this._get_lostResources();
			}
		}

		/// <summary>
		/// Optional fields stay null when the initial value lacks them; their properties then
		/// return null until a Dispatch sets them.
		/// </summary>
		protected global::lanvetor.evtedor.gameData.BattleReport _battleReport;

		protected DispatchingDictionary<int, int, int?> _damage;

		protected bool _defended;

		protected int? _lostRating;

		protected DispatchingDictionary<string, int, int?> _lostResources;

		public BattleResultServiceData(object value)
		{
			if (haxe.root.Reflect.hasField(value, "battleReport"))
			{
				this._battleReport = new global::lanvetor.evtedor.gameData.BattleReport(haxe.lang.Runtime.getField(value, "battleReport", 2064199692, true));
			}
			if (haxe.root.Reflect.hasField(value, "damage"))
			{
				// The two generated function objects supply the key and value converters for the
				// int-keyed damage dictionary.
				this._damage = new DispatchingDictionary<int, int, int?>(new BattleResultServiceData_new_521__Fun_0().Delegate, new BattleResultServiceData_new_521__Fun().Delegate, haxe.lang.Runtime.getField(value, "damage", 501518447, true));
			}
			// defended is read without a presence check, unlike the optional fields around it.
			this._defended = haxe.lang.Runtime.toBool(haxe.lang.Runtime.getField(value, "defended", 2022540565, true));
			if (haxe.root.Reflect.hasField(value, "lostRating"))
			{
				this._lostRating = ((int?)haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "lostRating", 261674273, true)));
			}
			if (haxe.root.Reflect.hasField(value, "lostResources"))
			{
				// lostResources keeps its keys as strings and converts each value with toInt.
				this._lostResources = new DispatchingDictionary<string, int, int?>((string k) => k, (object v) => haxe.lang.Runtime.toInt(v), haxe.lang.Runtime.getField(value, "lostResources", 1348579681, true));
			}
		}

		protected global::lanvetor.evtedor.gameData.BattleReport _get_battleReport()
		{
			return this._battleReport;
		}

		protected DispatchingDictionary<int, int, int?> _get_damage()
		{
			return this._damage;
		}

		protected bool _get_defended()
		{
			return this._defended;
		}

		protected int? _get_lostRating()
		{
			return this._lostRating;
		}

		protected DispatchingDictionary<string, int, int?> _get_lostResources()
		{
			return this._lostResources;
		}

		/// <summary>
		/// Pops one name: a leaf sets the field and raises its event; a deeper path goes on to the
		/// field's own Dispatch. An unknown name is pushed back and false returned.
		/// </summary>
		public virtual bool Dispatch(Stack<string> path, object value)
		{
			string field = path.Pop();
			// cond is true when names remain below the popped one, meaning the change targets
			// something inside this field. For example, "lostResources" on top of a resource name
			// is forwarded to the dictionary with that name left on the stack.
			bool cond = path.Count > 0;
			switch (field)
			{
			    case "battleReport" :
			    {
			        if (!cond)
			        {
			            // A null value clears the report. Any other value builds a new
			            // BattleReport, replacing the old object instead of updating it.
			            this._battleReport = (value == null) ? null : new global::lanvetor.evtedor.gameData.BattleReport(value);
			            if (this.battleReportChanged != null)
			            {
			                this.battleReportChanged(this._battleReport);
			            }
			            
			        }
			        else
			        {
			            // A nested change into a field that is still null has no object to forward
			            // to, so it throws.
			            if (this._battleReport == null)
			            {
			                throw new System.Exception("Invalid change dispatch: battleReport");
			            }
			            
			            // The nested result is returned directly, so battleReportChanged does not
			            // fire for changes inside the report.
			            return this._battleReport.Dispatch(path, value);
			        }
			        
			        break;
			    }
			    
			    
			    case "damage" :
			    {
			        if (!cond)
			        {
			            this._damage = (value == null) ? null : new DispatchingDictionary<int, int, int?>(new BattleResultServiceData_Dispatch_521__Fun_0().Delegate, new BattleResultServiceData_Dispatch_521__Fun().Delegate, value);
			            if (this.damageChanged != null)
			            {
			                this.damageChanged(this._damage);
			            }
			            
			        }
			        else
			        {
			            if (this._damage == null)
			            {
			                throw new System.Exception("Invalid change dispatch: damage");
			            }
			            
			            return this._damage.Dispatch(path, value);
			        }
			        
			        break;
			    }
			    
			    
			    case "defended" :
			    {
			        if (!cond)
			        {
			            this._defended = haxe.lang.Runtime.toBool(value);
			            if (this.defendedChanged != null)
			            {
			                this.defendedChanged(this._defended);
			            }
			            
			        }
			        else
			        {
			            // defended and lostRating are scalars, so any deeper path for them throws.
			            throw new System.Exception("Invalid change dispatch: defended");
			        }
			        
			        break;
			    }
			    
			    
			    case "lostRating" :
			    {
			        if (!cond)
			        {
			            this._lostRating = (value == null) ? default(int?) : ((int?)haxe.lang.Runtime.toInt(value));
			            if (this.lostRatingChanged != null)
			            {
			                this.lostRatingChanged(this._lostRating);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: lostRating");
			        }
			        
			        break;
			    }
			    
			    
			    case "lostResources" :
			    {
			        if (!cond)
			        {
			            this._lostResources = (value == null) ? null : new DispatchingDictionary<string, int, int?>((string k) => k, (object v) => haxe.lang.Runtime.toInt(v), value);
			            if (this.lostResourcesChanged != null)
			            {
			                this.lostResourcesChanged(this._lostResources);
			            }
			            
			        }
			        else
			        {
			            if (this._lostResources == null)
			            {
			                throw new System.Exception("Invalid change dispatch: lostResources");
			            }
			            
			            return this._lostResources.Dispatch(path, value);
			        }
			        
			        break;
			    }
			    
			    
			    default :
			    {
			        // Pushing the name back leaves the caller's stack as it was, so another
			        // dispatcher can try the same path.
			        path.Push(field);
			        return false;
			    }
			    
			}
			
			// Reached only after a leaf field was replaced and its event raised.
			return true;
		}
	}
}

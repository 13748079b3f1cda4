/*
 * Holds the offer for all players and the player's own offer, each built from a loose state object
 * and each possibly absent. Dispatch takes a path of field names, top name first: a path ending at
 * "global" or "local" replaces that offer and raises its event, while a longer path is handed to
 * that offer's own Dispatch.
 */
using elravan.clientapi;
using System;
using System.Collections.Generic;

namespace lanvetor.evtedor.gameData
{
	/// <summary>
	/// The offers running for the player: the offer for all players and the player's own one.
	/// </summary>
	public class OffersData: IDispatcher
	{
		public event Action<OfferData> globalChanged;

		public event Action<LocalOfferData> localChanged;

		public OfferData global
		{
			get
			{
				return this._get_global();
			}
		}

		public LocalOfferData local
		{
			get
			{
				return this._get_local();
			}
		}

		protected OfferData _global;

		protected LocalOfferData _local;

		public OffersData(object value)
		{
			// A missing field leaves the offer null, just as a null value does later in Dispatch.
			if (haxe.root.Reflect.hasField(value, "global"))
			{
				this._global = new OfferData(haxe.lang.Runtime.getField(value, "global", 665989475, true));
			}
			if (haxe.root.Reflect.hasField(value, "local"))
			{
				this._local = new LocalOfferData(haxe.lang.Runtime.getField(value, "local", 2029046123, true));
			}
		}

		protected OfferData _get_global()
		{
			return this._global;
		}

		protected LocalOfferData _get_local()
		{
			return this._local;
		}

		/// <summary>
		/// Pops one name: a leaf sets the field and raises its event; a deeper path goes on to the
		/// field's own Dispatch. An unknown name is pushed back and false returned.
		/// </summary>
		public virtual bool Dispatch(Stack<string> path, object value)
		{
			string field = path.Pop();
			// True when names remain below this one, so the change is inside the offer rather than
			// a replacement of it.
			bool cond = path.Count > 0;
			switch (field)
			{
			    case "global" :
			    {
			        if (!cond)
			        {
			            // The whole offer object is replaced, so globalChanged gets the new
			            // instance or null.
			            this._global = (value == null) ? null : new OfferData(value);
			            if (this.globalChanged != null)
			            {
			                this.globalChanged(this._global);
			            }
			            
			        }
			        else
			        {
			            // A nested change cannot create a missing offer; it throws instead.
			            if (this._global == null)
			            {
			                throw new System.Exception("Invalid change dispatch: global");
			            }
			            
			            return this._global.Dispatch(path, value);
			        }
			        
			        break;
			    }
			    
			    
			    case "local" :
			    {
			        if (!cond)
			        {
			            this._local = (value == null) ? null : new LocalOfferData(value);
			            if (this.localChanged != null)
			            {
			                this.localChanged(this._local);
			            }
			            
			        }
			        else
			        {
			            if (this._local == null)
			            {
			                throw new System.Exception("Invalid change dispatch: local");
			            }
			            
			            return this._local.Dispatch(path, value);
			        }
			        
			        break;
			    }
			    
			    
			    default :
			    {
			        // Pushing the name back leaves the path whole, so a caller, such as an
			        // override that tries the base class first, can match it against its own
			        // fields.
			        path.Push(field);
			        return false;
			    }
			    
			}
			
			return true;
		}
	}
}

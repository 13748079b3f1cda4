/*
 * Holds the player's profile fields and resource amounts, read from a dynamic object and then
 * updated by Dispatch. Every profile field is optional and nullable, so a key missing from the raw
 * value leaves its field null rather than zero or false. Resources live in a DispatchingDictionary
 * that is always built from the raw value. Dispatch replaces the dictionary whole for a path
 * ending at resources and forwards longer paths into it, so single entries change without raising
 * resourcesChanged. Each accepted change stores the value first and then raises the matching
 * event.
 */
using elravan.clientapi;
using System;
using System.Collections.Generic;

namespace lanvetor.evtedor.gameData
{
	/// <summary>
	/// The player's profile: name, flag, experience, rating and resources.
	/// </summary>
	public class Player: IDispatcher
	{
		/// <summary>
		/// The events carry nullable types, so a handler can receive null when a null value clears
		/// a field.
		/// </summary>
		public event Action<int?> clanDonateExpChanged;

		public event Action<int?> energyChanged;

		public event Action<int?> expChanged;

		public event Action<string> flagIdChanged;

		public event Action<bool?> isAdminChanged;

		public event Action<string> nameChanged;

		public event Action<int?> ratingChanged;

		public event Action<string> regionChanged;

		public event Action<DispatchingDictionary<string, int, int?>> resourcesChanged;

		public int? clanDonateExp
		{
			get
			{
				return this._get_clanDonateExp();
			}
		}

		public int? energy
		{
			get
			{
				return this._get_energy();
			}
		}

		public int? exp
		{
			get
			{
				return this._get_exp();
			}
		}

		public string flagId
		{
			get
			{
				return this._get_flagId();
			}
		}

		public bool? isAdmin
		{
			get
			{
				return this._get_isAdmin();
			}
		}

		public string name
		{
			get
			{
				return this._get_name();
			}
		}

		public int? rating
		{
			get
			{
				return this._get_rating();
			}
		}

		public string region
		{
			get
			{
				return this._get_region();
			}
		}

		public DispatchingDictionary<string, int, int?> resources
		{
			get
			{
				return this._get_resources();
			}
		}

		/// <summary>
		/// Nullable fields let null mean "never sent" or "cleared", which stays distinct from a
		/// real 0 or false.
		/// </summary>
		protected int? _clanDonateExp;

		protected int? _energy;

		protected int? _exp;

		protected string _flagId;

		protected bool? _isAdmin;

		protected string _name;

		protected int? _rating;

		protected string _region;

		protected DispatchingDictionary<string, int, int?> _resources;

		public Player(object value)
		{
			// Each hasField check leaves its field null when the key is absent. A raw value with
			// only name and resources sets those two and leaves the rest null.
			if (haxe.root.Reflect.hasField(value, "clanDonateExp"))
			{
				// toInt converts the dynamic number before it is stored as int?.
				this._clanDonateExp = ((int?)haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "clanDonateExp", 868347832, true)));
			}
			if (haxe.root.Reflect.hasField(value, "energy"))
			{
				this._energy = ((int?)haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "energy", 2067310792, true)));
			}
			if (haxe.root.Reflect.hasField(value, "exp"))
			{
				this._exp = ((int?)haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "exp", 5049501, true)));
			}
			if (haxe.root.Reflect.hasField(value, "flagId"))
			{
				this._flagId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "flagId", 941199015, true));
			}
			if (haxe.root.Reflect.hasField(value, "isAdmin"))
			{
				// isAdmin goes through toBool in the same way and is stored as bool?.
				this._isAdmin = ((bool?)haxe.lang.Runtime.toBool(haxe.lang.Runtime.getField(value, "isAdmin", 953176133, true)));
			}
			if (haxe.root.Reflect.hasField(value, "name"))
			{
				this._name = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "name", 1224700491, true));
			}
			if (haxe.root.Reflect.hasField(value, "rating"))
			{
				this._rating = ((int?)haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "rating", 998913053, true)));
			}
			if (haxe.root.Reflect.hasField(value, "region"))
			{
				this._region = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "region", 9224436, true));
			}
			// resources is read with no hasField check. The dictionary gets an identity key
			// function, (string k) => k, the delegate from Player_new_514__Fun, and the raw
			// resources value.
			this._resources = new DispatchingDictionary<string, int, int?>((string k) => k, new Player_new_514__Fun().Delegate, haxe.lang.Runtime.getField(value, "resources", 967890917, true));
		}

		protected int? _get_clanDonateExp()
		{
			return this._clanDonateExp;
		}

		protected int? _get_energy()
		{
			return this._energy;
		}

		protected int? _get_exp()
		{
			return this._exp;
		}

		protected string _get_flagId()
		{
			return this._flagId;
		}

		protected bool? _get_isAdmin()
		{
			return this._isAdmin;
		}

		protected string _get_name()
		{
			return this._name;
		}

		protected int? _get_rating()
		{
			return this._rating;
		}

		protected string _get_region()
		{
			return this._region;
		}

		protected DispatchingDictionary<string, int, int?> _get_resources()
		{
			return this._resources;
		}

		/// <summary>
		/// Pops one name: a leaf sets the field and raises its event; a deeper path goes on to the
		/// field's own Dispatch. An unknown name is pushed back and false returned.
		/// </summary>
		public virtual bool Dispatch(Stack<string> path, object value)
		{
			string field = path.Pop();
			// cond is true when names remain below the popped one. Take a stack with "resources"
			// on top and a key name under it. This call pops "resources", finds cond true and
			// hands the rest of the stack to _resources.Dispatch.
			bool cond = path.Count > 0;
			switch (field)
			{
			    case "clanDonateExp" :
			    {
			        if (!cond)
			        {
			            // A null value is stored as null instead of being converted, so a field
			            // can be cleared. The other int? cases work the same way.
			            this._clanDonateExp = (value == null) ? default(int?) : ((int?)haxe.lang.Runtime.toInt(value));
			            if (this.clanDonateExpChanged != null)
			            {
			                this.clanDonateExpChanged(this._clanDonateExp);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: clanDonateExp");
			        }
			        
			        break;
			    }
			    
			    
			    case "energy" :
			    {
			        if (!cond)
			        {
			            this._energy = (value == null) ? default(int?) : ((int?)haxe.lang.Runtime.toInt(value));
			            if (this.energyChanged != null)
			            {
			                this.energyChanged(this._energy);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: energy");
			        }
			        
			        break;
			    }
			    
			    
			    case "exp" :
			    {
			        if (!cond)
			        {
			            this._exp = (value == null) ? default(int?) : ((int?)haxe.lang.Runtime.toInt(value));
			            if (this.expChanged != null)
			            {
			                this.expChanged(this._exp);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: exp");
			        }
			        
			        break;
			    }
			    
			    
			    case "flagId" :
			    {
			        if (!cond)
			        {
			            this._flagId = haxe.lang.Runtime.toString(value);
			            if (this.flagIdChanged != null)
			            {
			                this.flagIdChanged(this._flagId);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: flagId");
			        }
			        
			        break;
			    }
			    
			    
			    case "isAdmin" :
			    {
			        if (!cond)
			        {
			            // Null clears isAdmin; any other value is stored as the result of toBool.
			            this._isAdmin = (value == null) ? default(bool?) : ((bool?)haxe.lang.Runtime.toBool(value));
			            if (this.isAdminChanged != null)
			            {
			                this.isAdminChanged(this._isAdmin);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: isAdmin");
			        }
			        
			        break;
			    }
			    
			    
			    case "name" :
			    {
			        if (!cond)
			        {
			            // Strings are stored from Runtime.toString, with no null branch of their
			            // own.
			            this._name = haxe.lang.Runtime.toString(value);
			            if (this.nameChanged != null)
			            {
			                this.nameChanged(this._name);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: name");
			        }
			        
			        break;
			    }
			    
			    
			    case "rating" :
			    {
			        if (!cond)
			        {
			            this._rating = (value == null) ? default(int?) : ((int?)haxe.lang.Runtime.toInt(value));
			            if (this.ratingChanged != null)
			            {
			                this.ratingChanged(this._rating);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: rating");
			        }
			        
			        break;
			    }
			    
			    
			    case "region" :
			    {
			        if (!cond)
			        {
			            this._region = haxe.lang.Runtime.toString(value);
			            if (this.regionChanged != null)
			            {
			                this.regionChanged(this._region);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: region");
			        }
			        
			        break;
			    }
			    
			    
			    case "resources" :
			    {
			        if (!cond)
			        {
			            // A whole new resources value builds a new dictionary with the
			            // Player_Dispatch_514__Fun delegate, and null clears it. resourcesChanged
			            // gets the new dictionary. Later keyed updates go to the new dictionary,
			            // so a handler still holding the old one no longer sees them.
			            this._resources = (value == null) ? null : new DispatchingDictionary<string, int, int?>((string k) => k, new Player_Dispatch_514__Fun().Delegate, value);
			            if (this.resourcesChanged != null)
			            {
			                this.resourcesChanged(this._resources);
			            }
			            
			        }
			        else
			        {
			            // Forwarding needs an existing dictionary. After a null value clears
			            // resources, a keyed path throws until a whole value arrives.
			            if (this._resources == null)
			            {
			                throw new System.Exception("Invalid change dispatch: resources");
			            }
			            
			            // The dictionary's result is passed up unchanged, and resourcesChanged is
			            // not raised for keyed changes.
			            return this._resources.Dispatch(path, value);
			        }
			        
			        break;
			    }
			    
			    
			    default :
			    {
			        // Putting the name back leaves the stack as it was received, so the caller can
			        // route the path elsewhere after false.
			        path.Push(field);
			        return false;
			    }
			    
			}
			
			// Reached only when a flat field or the whole dictionary was set.
			return true;
		}
	}
}

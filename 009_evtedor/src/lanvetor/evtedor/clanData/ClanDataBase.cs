/*
 * Holds the clan fields that every clan view shares. They are filled once from a server object and
 * then updated by Dispatch, which pops one field name from a path stack. A leaf name replaces the
 * field and raises its change event, while a longer path is passed to the nested map, war, member
 * or hero dictionary. An unknown name is pushed back and false is returned, which lets ClanData
 * try its own fields with the same stack.
 */
using elravan.clientapi;
using System;
using System.Collections.Generic;

namespace lanvetor.evtedor.clanData
{
	/// <summary>
	/// A clan as the server shows it to anyone (clan info, clan lists and tops): its profile, members,
	/// heroes, clan map, level exp, rating and war. ClanData, the player's own clan, adds the rest.
	/// </summary>
	public class ClanDataBase: IDispatcher
	{
		/// <summary>
		/// Each event fires from Dispatch after its field has been assigned and receives the new
		/// value; none fires during construction.
		/// </summary>
		public event Action<int> carrierLocationChanged;

		public event Action<string> descriptionChanged;

		public event Action<int> expChanged;

		/// <summary>
		/// Raised only when the whole heroes dictionary is replaced; a change under one hero key
		/// goes through the dictionary's Dispatch and does not raise it.
		/// </summary>
		public event Action<DispatchingDictionary<string, lanvetor.evtedor.gameData.Hero, lanvetor.evtedor.gameData.Hero>> heroesChanged;

		public event Action<string> idChanged;

		public event Action<int> logoChanged;

		public event Action<lanvetor.evtedor.gameData.MapData> mapChanged;

		/// <summary>
		/// Raised only when the whole members dictionary is replaced; a change to one member is
		/// passed into the existing dictionary instead.
		/// </summary>
		public event Action<DispatchingDictionary<string, ClanMember, ClanMember>> membersChanged;

		public event Action<int> minLevelChanged;

		public event Action<int> minRatingChanged;

		public event Action<string> nameChanged;

		public event Action<bool> openChanged;

		public event Action<int> ratingChanged;

		public event Action<ClanWarData> warChanged;

		public event Action<int> warsTotalChanged;

		public event Action<int> warsWonChanged;

		/// <summary>
		/// The number properties read 0 when the server object lacked the field, since the
		/// constructor then leaves the backing field at its default.
		/// </summary>
		public int carrierLocation
		{
			get
			{
				return this._get_carrierLocation();
			}
		}

		public string description
		{
			get
			{
				return this._get_description();
			}
		}

		public int exp
		{
			get
			{
				return this._get_exp();
			}
		}

		/// <summary>
		/// Null until heroes arrive from the constructor or a Dispatch; nested changes while it is
		/// null throw.
		/// </summary>
		public DispatchingDictionary<string, lanvetor.evtedor.gameData.Hero, lanvetor.evtedor.gameData.Hero> heroes
		{
			get
			{
				return this._get_heroes();
			}
		}

		/// <summary>
		/// id is always set by the constructor, which reads it without checking that it is present.
		/// </summary>
		public string id
		{
			get
			{
				return this._get_id();
			}
		}

		public int logo
		{
			get
			{
				return this._get_logo();
			}
		}

		/// <summary>
		/// Null when the server object had no map or a Dispatch set it to null.
		/// </summary>
		public lanvetor.evtedor.gameData.MapData map
		{
			get
			{
				return this._get_map();
			}
		}

		public DispatchingDictionary<string, ClanMember, ClanMember> members
		{
			get
			{
				return this._get_members();
			}
		}

		public int minLevel
		{
			get
			{
				return this._get_minLevel();
			}
		}

		public int minRating
		{
			get
			{
				return this._get_minRating();
			}
		}

		public string name
		{
			get
			{
				return this._get_name();
			}
		}

		/// <summary>
		/// False both when the server sent false and when the field was absent, because the
		/// constructor leaves the default in place.
		/// </summary>
		public bool open
		{
			get
			{
				return this._get_open();
			}
		}

		public int rating
		{
			get
			{
				return this._get_rating();
			}
		}

		public ClanWarData war
		{
			get
			{
				return this._get_war();
			}
		}

		public int warsTotal
		{
			get
			{
				return this._get_warsTotal();
			}
		}

		public int warsWon
		{
			get
			{
				return this._get_warsWon();
			}
		}

		/// <summary>
		/// Only the constructor and Dispatch write these backing fields; subclasses read them
		/// through the protected getters.
		/// </summary>
		protected int _carrierLocation;

		protected string _description;

		protected int _exp;

		protected DispatchingDictionary<string, lanvetor.evtedor.gameData.Hero, lanvetor.evtedor.gameData.Hero> _heroes;

		protected string _id;

		protected int _logo;

		protected lanvetor.evtedor.gameData.MapData _map;

		protected DispatchingDictionary<string, ClanMember, ClanMember> _members;

		protected int _minLevel;

		protected int _minRating;

		protected string _name;

		protected bool _open;

		protected int _rating;

		protected ClanWarData _war;

		protected int _warsTotal;

		protected int _warsWon;

		/// <summary>
		/// Copies each field that the value has, leaving absent ones at their defaults. Numbers go
		/// through toInt, text through toString and open through toBool, while the nested objects
		/// are wrapped in their own types.
		/// </summary>
		public ClanDataBase(object value)
		{
			if (haxe.root.Reflect.hasField(value, "carrierLocation"))
			{
				this._carrierLocation = haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "carrierLocation", 520505421, true));
			}
			if (haxe.root.Reflect.hasField(value, "description"))
			{
				this._description = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "description", 1595738364, true));
			}
			if (haxe.root.Reflect.hasField(value, "exp"))
			{
				this._exp = haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "exp", 5049501, true));
			}
			if (haxe.root.Reflect.hasField(value, "heroes"))
			{
				// Keys are kept as given, and each value becomes a Hero; Dispatch rebuilds the
				// dictionary with the same two functions.
				this._heroes = new DispatchingDictionary<string, lanvetor.evtedor.gameData.Hero, lanvetor.evtedor.gameData.Hero>((string k) => k, (object v) => new lanvetor.evtedor.gameData.Hero(v), haxe.lang.Runtime.getField(value, "heroes", 138740456, true));
			}
			// Unlike the other fields, id is read with no hasField check, so the constructor
			// expects every server object to carry it.
			this._id = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "id", 23515, true));
			if (haxe.root.Reflect.hasField(value, "logo"))
			{
				this._logo = haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "logo", 1203216235, true));
			}
			if (haxe.root.Reflect.hasField(value, "map"))
			{
				// The map is wrapped in MapData only when present, which is why Dispatch must
				// check it for null before passing changes into it.
				this._map = new lanvetor.evtedor.gameData.MapData(haxe.lang.Runtime.getField(value, "map", 5442204, true));
			}
			if (haxe.root.Reflect.hasField(value, "members"))
			{
				// Each member value becomes a ClanMember under its original key, the same
				// conversion that Dispatch uses when it replaces the dictionary.
				this._members = new DispatchingDictionary<string, ClanMember, ClanMember>((string k) => k, (object v) => new ClanMember(v), haxe.lang.Runtime.getField(value, "members", 443559129, true));
			}
			if (haxe.root.Reflect.hasField(value, "minLevel"))
			{
				this._minLevel = haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "minLevel", 1771733650, true));
			}
			if (haxe.root.Reflect.hasField(value, "minRating"))
			{
				this._minRating = haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "minRating", 349320015, true));
			}
			if (haxe.root.Reflect.hasField(value, "name"))
			{
				this._name = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "name", 1224700491, true));
			}
			// toBool turns the server value into the open flag.
			if (haxe.root.Reflect.hasField(value, "open"))
			{
				this._open = haxe.lang.Runtime.toBool(haxe.lang.Runtime.getField(value, "open", 1236534218, true));
			}
			if (haxe.root.Reflect.hasField(value, "rating"))
			{
				this._rating = haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "rating", 998913053, true));
			}
			if (haxe.root.Reflect.hasField(value, "war"))
			{
				this._war = new ClanWarData(haxe.lang.Runtime.getField(value, "war", 5939496, true));
			}
			if (haxe.root.Reflect.hasField(value, "warsTotal"))
			{
				this._warsTotal = haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "warsTotal", 1632514425, true));
			}
			if (haxe.root.Reflect.hasField(value, "warsWon"))
			{
				this._warsWon = haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "warsWon", 218907595, true));
			}
		}

		/// <summary>
		/// The public properties read through these protected getters, which return the backing
		/// fields unchanged.
		/// </summary>
		protected int _get_carrierLocation()
		{
			return this._carrierLocation;
		}

		protected string _get_description()
		{
			return this._description;
		}

		protected int _get_exp()
		{
			return this._exp;
		}

		protected DispatchingDictionary<string, lanvetor.evtedor.gameData.Hero, lanvetor.evtedor.gameData.Hero> _get_heroes()
		{
			return this._heroes;
		}

		protected string _get_id()
		{
			return this._id;
		}

		protected int _get_logo()
		{
			return this._logo;
		}

		protected lanvetor.evtedor.gameData.MapData _get_map()
		{
			return this._map;
		}

		protected DispatchingDictionary<string, ClanMember, ClanMember> _get_members()
		{
			return this._members;
		}

		protected int _get_minLevel()
		{
			return this._minLevel;
		}

		protected int _get_minRating()
		{
			return this._minRating;
		}

		protected string _get_name()
		{
			return this._name;
		}

		protected bool _get_open()
		{
			return this._open;
		}

		protected int _get_rating()
		{
			return this._rating;
		}

		protected ClanWarData _get_war()
		{
			return this._war;
		}

		protected int _get_warsTotal()
		{
			return this._warsTotal;
		}

		protected int _get_warsWon()
		{
			return this._warsWon;
		}

		/// <summary>
		/// Pops one name: a leaf sets the field and raises its event; a deeper path goes on to the
		/// field's own Dispatch. An unknown name is pushed back and false returned.
		/// </summary>
		public virtual bool Dispatch(Stack<string> path, object value)
		{
			// The top of the stack is the outermost field name; deeper names such as a dictionary
			// key lie beneath it.
			string field = path.Pop();
			// For example, a stack holding members, then a member key, then a field name pops
			// members and leaves two names. cond is then true, so the change goes into the members
			// dictionary.
			bool cond = path.Count > 0;
			switch (field)
			{
			    case "carrierLocation" :
			    {
			        if (!cond)
			        {
			            // Number fields have no null branch; every value passes through toInt.
			            this._carrierLocation = haxe.lang.Runtime.toInt(value);
			            if (this.carrierLocationChanged != null)
			            {
			                this.carrierLocationChanged(this._carrierLocation);
			            }
			            
			        }
			        else
			        {
			            // A path longer than the name cannot apply to a number, so it is rejected.
			            throw new System.Exception("Invalid change dispatch: carrierLocation");
			        }
			        
			        break;
			    }
			    
			    
			    case "description" :
			    {
			        if (!cond)
			        {
			            this._description = haxe.lang.Runtime.toString(value);
			            if (this.descriptionChanged != null)
			            {
			                this.descriptionChanged(this._description);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: description");
			        }
			        
			        break;
			    }
			    
			    
			    case "exp" :
			    {
			        if (!cond)
			        {
			            this._exp = haxe.lang.Runtime.toInt(value);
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
			    
			    
			    case "heroes" :
			    {
			        if (!cond)
			        {
			            // A null value clears heroes; any other value rebuilds the whole
			            // dictionary and raises heroesChanged.
			            this._heroes = (value == null) ? null : new DispatchingDictionary<string, lanvetor.evtedor.gameData.Hero, lanvetor.evtedor.gameData.Hero>((string k) => k, (object v) => new lanvetor.evtedor.gameData.Hero(v), value);
			            if (this.heroesChanged != null)
			            {
			                this.heroesChanged(this._heroes);
			            }
			            
			        }
			        else
			        {
			            if (this._heroes == null)
			            {
			                throw new System.Exception("Invalid change dispatch: heroes");
			            }
			            
			            // Passes the remaining names, starting at the hero key, to the
			            // dictionary's Dispatch and returns its result.
			            return this._heroes.Dispatch(path, value);
			        }
			        
			        break;
			    }
			    
			    
			    case "id" :
			    {
			        if (!cond)
			        {
			            // id can be replaced like any other leaf field, and idChanged then reports
			            // the new value.
			            this._id = haxe.lang.Runtime.toString(value);
			            if (this.idChanged != null)
			            {
			                this.idChanged(this._id);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: id");
			        }
			        
			        break;
			    }
			    
			    
			    case "logo" :
			    {
			        if (!cond)
			        {
			            this._logo = haxe.lang.Runtime.toInt(value);
			            if (this.logoChanged != null)
			            {
			                this.logoChanged(this._logo);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: logo");
			        }
			        
			        break;
			    }
			    
			    
			    case "map" :
			    {
			        if (!cond)
			        {
			            // Replacing the whole map builds a new MapData, so any references to the
			            // old one stop receiving changes.
			            this._map = (value == null) ? null : new lanvetor.evtedor.gameData.MapData(value);
			            if (this.mapChanged != null)
			            {
			                this.mapChanged(this._map);
			            }
			            
			        }
			        else
			        {
			            if (this._map == null)
			            {
			                throw new System.Exception("Invalid change dispatch: map");
			            }
			            
			            // With the map present, the rest of the path goes to its own Dispatch,
			            // whose result becomes this method's result.
			            return this._map.Dispatch(path, value);
			        }
			        
			        break;
			    }
			    
			    
			    case "members" :
			    {
			        if (!cond)
			        {
			            // A null value clears members; otherwise the dictionary is rebuilt from
			            // the value as in the constructor.
			            this._members = (value == null) ? null : new DispatchingDictionary<string, ClanMember, ClanMember>((string k) => k, (object v) => new ClanMember(v), value);
			            if (this.membersChanged != null)
			            {
			                this.membersChanged(this._members);
			            }
			            
			        }
			        else
			        {
			            if (this._members == null)
			            {
			                throw new System.Exception("Invalid change dispatch: members");
			            }
			            
			            // A change to one member's entry goes through the dictionary's Dispatch,
			            // and membersChanged is not raised.
			            return this._members.Dispatch(path, value);
			        }
			        
			        break;
			    }
			    
			    
			    case "minLevel" :
			    {
			        if (!cond)
			        {
			            this._minLevel = haxe.lang.Runtime.toInt(value);
			            if (this.minLevelChanged != null)
			            {
			                this.minLevelChanged(this._minLevel);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: minLevel");
			        }
			        
			        break;
			    }
			    
			    
			    case "minRating" :
			    {
			        if (!cond)
			        {
			            this._minRating = haxe.lang.Runtime.toInt(value);
			            if (this.minRatingChanged != null)
			            {
			                this.minRatingChanged(this._minRating);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: minRating");
			        }
			        
			        break;
			    }
			    
			    
			    case "name" :
			    {
			        if (!cond)
			        {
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
			    
			    
			    case "open" :
			    {
			        if (!cond)
			        {
			            // The flag is replaced through toBool, and the event receives the
			            // converted value.
			            this._open = haxe.lang.Runtime.toBool(value);
			            if (this.openChanged != null)
			            {
			                this.openChanged(this._open);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: open");
			        }
			        
			        break;
			    }
			    
			    
			    case "rating" :
			    {
			        if (!cond)
			        {
			            this._rating = haxe.lang.Runtime.toInt(value);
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
			    
			    
			    case "war" :
			    {
			        if (!cond)
			        {
			            // A null war clears the field; any other value wraps it in a new
			            // ClanWarData.
			            this._war = (value == null) ? null : new ClanWarData(value);
			            if (this.warChanged != null)
			            {
			                this.warChanged(this._war);
			            }
			            
			        }
			        else
			        {
			            if (this._war == null)
			            {
			                throw new System.Exception("Invalid change dispatch: war");
			            }
			            
			            // A deeper change to the war needs an existing ClanWarData and otherwise
			            // throws.
			            return this._war.Dispatch(path, value);
			        }
			        
			        break;
			    }
			    
			    
			    case "warsTotal" :
			    {
			        if (!cond)
			        {
			            this._warsTotal = haxe.lang.Runtime.toInt(value);
			            if (this.warsTotalChanged != null)
			            {
			                this.warsTotalChanged(this._warsTotal);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: warsTotal");
			        }
			        
			        break;
			    }
			    
			    
			    case "warsWon" :
			    {
			        if (!cond)
			        {
			            this._warsWon = haxe.lang.Runtime.toInt(value);
			            if (this.warsWonChanged != null)
			            {
			                this.warsWonChanged(this._warsWon);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: warsWon");
			        }
			        
			        break;
			    }
			    
			    
			    default :
			    {
			        // Pushing the name back lets a subclass such as ClanData pop it again and
			        // check its own fields.
			        path.Push(field);
			        return false;
			    }
			    
			}
			
			// Only the leaf cases reach this line; the nested cases return their child's result
			// directly.
			return true;
		}
	}
}

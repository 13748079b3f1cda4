/*
 * Holds the live state of a clan war, built from a loosely typed object and kept current by change
 * paths. The constructor reads each named field and converts it to an int, double, bool or string.
 * It wraps the two keyed collections, dead heroes and members, in DispatchingDictionary instances
 * whose values are converted as they arrive; members become ClanWarMember objects. Later updates
 * come through Dispatch, which pops the top name off a path stack and either replaces that field
 * and raises its event, or hands the rest of the stack to one of the two dictionaries. Each event
 * fires only after its field already holds the new value.
 */
using elravan.clientapi;
using System;
using System.Collections.Generic;

namespace lanvetor.evtedor.clanData
{
	/// <summary>
	/// A clan's running war: the enemy clan, the stage and when it ends, each member's attacks and
	/// damage, the heroes lost, the points multiplier and the carriers' state.
	/// </summary>
	public class ClanWarData: IDispatcher
	{
		/// <summary>
		/// Raised with the new dictionary, or null, only when Dispatch replaces deadHeroes whole;
		/// changes passed down into the dictionary do not raise it.
		/// </summary>
		public event Action<DispatchingDictionary<string, double, double?>> deadHeroesChanged;

		public event Action<int> enemyCarrierHealthChanged;

		public event Action<string> enemyClanIdChanged;

		/// <summary>
		/// Like deadHeroesChanged, this fires only when the whole members dictionary is replaced,
		/// never for a change routed into a single member.
		/// </summary>
		public event Action<DispatchingDictionary<string, ClanWarMember, ClanWarMember>> membersChanged;

		public event Action<double> multiplierChanged;

		public event Action<bool> ownCarrierDestroyedChanged;

		public event Action<string> stageChanged;

		public event Action<double> stageEndTimeChanged;

		public event Action<string> uniqueIdChanged;

		/// <summary>
		/// Null when the source object had no deadHeroes field and none has been dispatched since,
		/// or after a null was dispatched for it.
		/// </summary>
		public DispatchingDictionary<string, double, double?> deadHeroes
		{
			get
			{
				return this._get_deadHeroes();
			}
		}

		public int enemyCarrierHealth
		{
			get
			{
				return this._get_enemyCarrierHealth();
			}
		}

		public string enemyClanId
		{
			get
			{
				return this._get_enemyClanId();
			}
		}

		public DispatchingDictionary<string, ClanWarMember, ClanWarMember> members
		{
			get
			{
				return this._get_members();
			}
		}

		/// <summary>
		/// Reads 0 when the source object lacked the field, so a missing multiplier cannot be told
		/// apart from a zero one.
		/// </summary>
		public double multiplier
		{
			get
			{
				return this._get_multiplier();
			}
		}

		public bool ownCarrierDestroyed
		{
			get
			{
				return this._get_ownCarrierDestroyed();
			}
		}

		public string stage
		{
			get
			{
				return this._get_stage();
			}
		}

		public double stageEndTime
		{
			get
			{
				return this._get_stageEndTime();
			}
		}

		public string uniqueId
		{
			get
			{
				return this._get_uniqueId();
			}
		}

		/// <summary>
		/// These fields are protected, so a subclass that writes them directly changes state
		/// without raising the matching event.
		/// </summary>
		protected DispatchingDictionary<string, double, double?> _deadHeroes;

		protected int _enemyCarrierHealth;

		protected string _enemyClanId;

		protected DispatchingDictionary<string, ClanWarMember, ClanWarMember> _members;

		protected double _multiplier;

		protected bool _ownCarrierDestroyed;

		protected string _stage;

		protected double _stageEndTime;

		protected string _uniqueId;

		public ClanWarData(object value)
		{
			// deadHeroes, enemyCarrierHealth, multiplier and ownCarrierDestroyed are optional.
			// When one is missing, its field keeps its default: null, 0, 0.0 or false.
			if (haxe.root.Reflect.hasField(value, "deadHeroes"))
			{
				this._deadHeroes = new DispatchingDictionary<string, double, double?>((string k) => k, (object v) => haxe.lang.Runtime.toDouble(v), haxe.lang.Runtime.getField(value, "deadHeroes", 2108577964, true));
			}
			if (haxe.root.Reflect.hasField(value, "enemyCarrierHealth"))
			{
				this._enemyCarrierHealth = haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "enemyCarrierHealth", 175390028, true));
			}
			// enemyClanId, members, stage, stageEndTime and uniqueId are read without a hasField
			// check, so the object is expected to carry them.
			this._enemyClanId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "enemyClanId", 1824470457, true));
			// members is always wrapped, and each raw value becomes a ClanWarMember through that
			// class's constructor, so a member's optional fields follow that class's defaults.
			this._members = new DispatchingDictionary<string, ClanWarMember, ClanWarMember>((string k) => k, (object v) => new ClanWarMember(v), haxe.lang.Runtime.getField(value, "members", 443559129, true));
			if (haxe.root.Reflect.hasField(value, "multiplier"))
			{
				this._multiplier = haxe.lang.Runtime.toDouble(haxe.lang.Runtime.getField(value, "multiplier", 18409345, true));
			}
			if (haxe.root.Reflect.hasField(value, "ownCarrierDestroyed"))
			{
				this._ownCarrierDestroyed = haxe.lang.Runtime.toBool(haxe.lang.Runtime.getField(value, "ownCarrierDestroyed", 1579490599, true));
			}
			this._stage = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "stage", 67857086, true));
			// getField_f reads the value directly as a double, with no separate conversion step.
			this._stageEndTime = haxe.lang.Runtime.getField_f(value, "stageEndTime", 913913450, true);
			this._uniqueId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "uniqueId", 1537898828, true));
		}

		protected DispatchingDictionary<string, double, double?> _get_deadHeroes()
		{
			return this._deadHeroes;
		}

		protected int _get_enemyCarrierHealth()
		{
			return this._enemyCarrierHealth;
		}

		protected string _get_enemyClanId()
		{
			return this._enemyClanId;
		}

		protected DispatchingDictionary<string, ClanWarMember, ClanWarMember> _get_members()
		{
			return this._members;
		}

		protected double _get_multiplier()
		{
			return this._multiplier;
		}

		protected bool _get_ownCarrierDestroyed()
		{
			return this._ownCarrierDestroyed;
		}

		protected string _get_stage()
		{
			return this._stage;
		}

		protected double _get_stageEndTime()
		{
			return this._stageEndTime;
		}

		protected string _get_uniqueId()
		{
			return this._uniqueId;
		}

		/// <summary>
		/// Pops one name: a leaf sets the field and raises its event; a deeper path goes on to the
		/// field's own Dispatch. An unknown name is pushed back and false returned.
		/// </summary>
		public virtual bool Dispatch(Stack<string> path, object value)
		{
			// The top of the stack names a field of this object, and whatever stays below it is
			// the path inside that field. For example, a stack holding only "stage" sets _stage
			// and raises stageChanged. A stack of "members", then a member key, then "warDamage"
			// pops "members", finds two names left and passes the stack on to _members.Dispatch.
			string field = path.Pop();
			// cond is true when the change targets something inside the field rather than the
			// field itself.
			bool cond = path.Count > 0;
			switch (field)
			{
			    case "deadHeroes" :
			    {
			        if (!cond)
			        {
			            // A leaf change replaces the whole dictionary with a new instance, and
			            // handlers attached to the previous instance stay on that old object. A
			            // null value leaves deadHeroes null.
			            this._deadHeroes = (value == null) ? null : new DispatchingDictionary<string, double, double?>((string k) => k, (object v) => haxe.lang.Runtime.toDouble(v), value);
			            if (this.deadHeroesChanged != null)
			            {
			                this.deadHeroesChanged(this._deadHeroes);
			            }
			            
			        }
			        else
			        {
			            // A deeper path needs an existing dictionary; when deadHeroes is null or
			            // was never set, this throws instead.
			            if (this._deadHeroes == null)
			            {
			                throw new System.Exception("Invalid change dispatch: deadHeroes");
			            }
			            
			            // Returns the dictionary's own result, so false can come back up from a
			            // nested level.
			            return this._deadHeroes.Dispatch(path, value);
			        }
			        
			        break;
			    }
			    
			    
			    case "enemyCarrierHealth" :
			    {
			        if (!cond)
			        {
			            this._enemyCarrierHealth = haxe.lang.Runtime.toInt(value);
			            if (this.enemyCarrierHealthChanged != null)
			            {
			                this.enemyCarrierHealthChanged(this._enemyCarrierHealth);
			            }
			            
			        }
			        else
			        {
			            // A scalar field has nothing below it, so any remaining path name is an
			            // error.
			            throw new System.Exception("Invalid change dispatch: enemyCarrierHealth");
			        }
			        
			        break;
			    }
			    
			    
			    case "enemyClanId" :
			    {
			        if (!cond)
			        {
			            this._enemyClanId = haxe.lang.Runtime.toString(value);
			            if (this.enemyClanIdChanged != null)
			            {
			                this.enemyClanIdChanged(this._enemyClanId);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: enemyClanId");
			        }
			        
			        break;
			    }
			    
			    
			    case "members" :
			    {
			        if (!cond)
			        {
			            // Works like deadHeroes: the dictionary is replaced whole, a null value is
			            // kept as null, and each value becomes a ClanWarMember.
			            this._members = (value == null) ? null : new DispatchingDictionary<string, ClanWarMember, ClanWarMember>((string k) => k, (object v) => new ClanWarMember(v), value);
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
			            
			            // The stack now holds the member key and anything below it, and the
			            // dictionary's result is returned as is.
			            return this._members.Dispatch(path, value);
			        }
			        
			        break;
			    }
			    
			    
			    case "multiplier" :
			    {
			        if (!cond)
			        {
			            this._multiplier = haxe.lang.Runtime.toDouble(value);
			            if (this.multiplierChanged != null)
			            {
			                this.multiplierChanged(this._multiplier);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: multiplier");
			        }
			        
			        break;
			    }
			    
			    
			    case "ownCarrierDestroyed" :
			    {
			        if (!cond)
			        {
			            this._ownCarrierDestroyed = haxe.lang.Runtime.toBool(value);
			            if (this.ownCarrierDestroyedChanged != null)
			            {
			                this.ownCarrierDestroyedChanged(this._ownCarrierDestroyed);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: ownCarrierDestroyed");
			        }
			        
			        break;
			    }
			    
			    
			    case "stage" :
			    {
			        if (!cond)
			        {
			            this._stage = haxe.lang.Runtime.toString(value);
			            if (this.stageChanged != null)
			            {
			                this.stageChanged(this._stage);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: stage");
			        }
			        
			        break;
			    }
			    
			    
			    case "stageEndTime" :
			    {
			        if (!cond)
			        {
			            this._stageEndTime = haxe.lang.Runtime.toDouble(value);
			            if (this.stageEndTimeChanged != null)
			            {
			                this.stageEndTimeChanged(this._stageEndTime);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: stageEndTime");
			        }
			        
			        break;
			    }
			    
			    
			    case "uniqueId" :
			    {
			        if (!cond)
			        {
			            this._uniqueId = haxe.lang.Runtime.toString(value);
			            if (this.uniqueIdChanged != null)
			            {
			                this.uniqueIdChanged(this._uniqueId);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: uniqueId");
			        }
			        
			        break;
			    }
			    
			    
			    default :
			    {
			        // Puts the popped name back so the stack is unchanged and the caller can offer
			        // the same path to another IDispatcher.
			        path.Push(field);
			        return false;
			    }
			    
			}
			
			// Reached only after a leaf assignment; nested changes return from inside the switch.
			return true;
		}
	}
}

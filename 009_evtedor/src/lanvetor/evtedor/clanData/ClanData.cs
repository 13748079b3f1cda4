/*
 * Holds the state of the player's own clan beyond what ClanDataBase keeps. It is built once from a
 * server object and then kept current by Dispatch calls, each carrying a stack of field names and
 * a new value. Dispatch first lets ClanDataBase try the top name, and only when that returns false
 * does this class look the name up among its own fields. A leaf change replaces the field and
 * raises its matching event; a longer path is handed on to the nested object, dictionary or array
 * element. Subscribers read state through read-only properties that go through protected getters.
 */
using elravan.clientapi;
using System;
using System.Collections.Generic;

namespace lanvetor.evtedor.clanData
{
	/// <summary>
	/// The client's copy of the player's own clan: on top of what any clan shows (ClanDataBase), its
	/// bank and limits, donate and speed-up logs, factory, perk research and war invitations.
	/// The server's clan changes reach it through Dispatch.
	/// </summary>
	public class ClanData: ClanDataBase, IDispatcher
	{
		/// <summary>
		/// Each event fires from Dispatch right after its field is replaced and carries the new
		/// value, so handlers already see the updated object; the constructor raises none of them.
		/// </summary>
		public event Action<double?> clanDonateCooldownChanged;

		public event Action<DonateLog[]> donateLogsChanged;

		public event Action<double?> factoryTickTimeoutChanged;

		public event Action<double?> findingEnemyChanged;

		public event Action<double?> lastFactoryTimeChanged;

		/// <summary>
		/// Raised only when the whole lastWarResultInfo is replaced; changes passed into the
		/// existing object by a longer path do not raise it here.
		/// </summary>
		public event Action<lanvetor.evtedor.gameData.ClanWarResultServiceData> lastWarResultInfoChanged;

		public event Action<PerkGradeResearch> perkGradeResearchChanged;

		/// <summary>
		/// Raised only when the whole dictionary is replaced; a change to a single key goes through
		/// the dictionary's own Dispatch and does not raise this event.
		/// </summary>
		public event Action<DispatchingDictionary<string, int, int?>> resourceLimitsChanged;

		public event Action<DispatchingDictionary<string, int, int?>> resourcesChanged;

		public event Action<ClanWarInvitation> sentWarInvitationChanged;

		/// <summary>
		/// Unlike the dictionary events, this one also fires when a single element is set by index,
		/// and it passes the current array.
		/// </summary>
		public event Action<SpeedupLog[]> speedupLogsChanged;

		public event Action<DispatchingDictionary<string, int, int?>> unusedRewardChanged;

		/// <summary>
		/// Carries a plain int, so unlike the nullable number events it cannot report a cleared
		/// value.
		/// </summary>
		public event Action<int> versionChanged;

		public event Action<ClanWarInvitation> warInvitationChanged;

		/// <summary>
		/// The value is null when the constructor's input lacked the field, or after Dispatch
		/// received a null value for it.
		/// </summary>
		public double? clanDonateCooldown
		{
			get
			{
				return this._get_clanDonateCooldown();
			}
		}

		/// <summary>
		/// Returns the live array. An index set past its end makes Dispatch swap in a resized copy,
		/// so a reference held from before that no longer sees later changes.
		/// </summary>
		public DonateLog[] donateLogs
		{
			get
			{
				return this._get_donateLogs();
			}
		}

		public double? factoryTickTimeout
		{
			get
			{
				return this._get_factoryTickTimeout();
			}
		}

		public double? findingEnemy
		{
			get
			{
				return this._get_findingEnemy();
			}
		}

		public double? lastFactoryTime
		{
			get
			{
				return this._get_lastFactoryTime();
			}
		}

		public lanvetor.evtedor.gameData.ClanWarResultServiceData lastWarResultInfo
		{
			get
			{
				return this._get_lastWarResultInfo();
			}
		}

		public PerkGradeResearch perkGradeResearch
		{
			get
			{
				return this._get_perkGradeResearch();
			}
		}

		/// <summary>
		/// Stays null until the server object or a Dispatch supplies resourceLimits; a nested
		/// change arriving while it is null throws.
		/// </summary>
		public DispatchingDictionary<string, int, int?> resourceLimits
		{
			get
			{
				return this._get_resourceLimits();
			}
		}

		public DispatchingDictionary<string, int, int?> resources
		{
			get
			{
				return this._get_resources();
			}
		}

		public ClanWarInvitation sentWarInvitation
		{
			get
			{
				return this._get_sentWarInvitation();
			}
		}

		public SpeedupLog[] speedupLogs
		{
			get
			{
				return this._get_speedupLogs();
			}
		}

		public DispatchingDictionary<string, int, int?> unusedReward
		{
			get
			{
				return this._get_unusedReward();
			}
		}

		/// <summary>
		/// This is the only field of this class that the constructor reads without first checking
		/// that it is present.
		/// </summary>
		public int version
		{
			get
			{
				return this._get_version();
			}
		}

		public ClanWarInvitation warInvitation
		{
			get
			{
				return this._get_warInvitation();
			}
		}

		/// <summary>
		/// The backing fields keep their defaults (null or 0) for every key the constructor's value
		/// lacks; only Dispatch and the constructor write them.
		/// </summary>
		protected double? _clanDonateCooldown;

		protected DonateLog[] _donateLogs;

		protected double? _factoryTickTimeout;

		protected double? _findingEnemy;

		protected double? _lastFactoryTime;

		protected lanvetor.evtedor.gameData.ClanWarResultServiceData _lastWarResultInfo;

		protected PerkGradeResearch _perkGradeResearch;

		protected DispatchingDictionary<string, int, int?> _resourceLimits;

		protected DispatchingDictionary<string, int, int?> _resources;

		protected ClanWarInvitation _sentWarInvitation;

		protected SpeedupLog[] _speedupLogs;

		protected DispatchingDictionary<string, int, int?> _unusedReward;

		protected int _version;

		protected ClanWarInvitation _warInvitation;

		/// <summary>
		/// The base constructor runs first and reads the shared fields. This constructor then
		/// copies each of its own fields that the value has, wrapping nested objects in their own
		/// types and arrays in typed arrays.
		/// </summary>
		public ClanData(object value): base(value)
		{
			if (haxe.root.Reflect.hasField(value, "clanDonateCooldown"))
			{
				this._clanDonateCooldown = ((double?)haxe.lang.Runtime.toDouble(haxe.lang.Runtime.getField(value, "clanDonateCooldown", 272189104, true)));
			}
			if (haxe.root.Reflect.hasField(value, "donateLogs"))
			{
				this._donateLogs = ToArray_donateLogs(haxe.lang.Runtime.getField(value, "donateLogs", 612475006, true));
			}
			if (haxe.root.Reflect.hasField(value, "factoryTickTimeout"))
			{
				this._factoryTickTimeout = ((double?)haxe.lang.Runtime.toDouble(haxe.lang.Runtime.getField(value, "factoryTickTimeout", 1366413338, true)));
			}
			if (haxe.root.Reflect.hasField(value, "findingEnemy"))
			{
				this._findingEnemy = ((double?)haxe.lang.Runtime.toDouble(haxe.lang.Runtime.getField(value, "findingEnemy", 438350655, true)));
			}
			if (haxe.root.Reflect.hasField(value, "lastFactoryTime"))
			{
				this._lastFactoryTime = ((double?)haxe.lang.Runtime.toDouble(haxe.lang.Runtime.getField(value, "lastFactoryTime", 1427759937, true)));
			}
			if (haxe.root.Reflect.hasField(value, "lastWarResultInfo"))
			{
				this._lastWarResultInfo = new lanvetor.evtedor.gameData.ClanWarResultServiceData(haxe.lang.Runtime.getField(value, "lastWarResultInfo", 173649661, true));
			}
			if (haxe.root.Reflect.hasField(value, "perkGradeResearch"))
			{
				this._perkGradeResearch = new PerkGradeResearch(haxe.lang.Runtime.getField(value, "perkGradeResearch", 2122359172, true));
			}
			if (haxe.root.Reflect.hasField(value, "resourceLimits"))
			{
				// resourceLimits and resources are built with the same value converter delegate,
				// both here and in Dispatch, so both dictionaries hold values of the same kind.
				this._resourceLimits = new DispatchingDictionary<string, int, int?>((string k) => k, new ClanData_Dispatch_514__Fun_8().Delegate, haxe.lang.Runtime.getField(value, "resourceLimits", 404853830, true));
			}
			if (haxe.root.Reflect.hasField(value, "resources"))
			{
				this._resources = new DispatchingDictionary<string, int, int?>((string k) => k, new ClanData_Dispatch_514__Fun_8().Delegate, haxe.lang.Runtime.getField(value, "resources", 967890917, true));
			}
			if (haxe.root.Reflect.hasField(value, "sentWarInvitation"))
			{
				this._sentWarInvitation = new ClanWarInvitation(haxe.lang.Runtime.getField(value, "sentWarInvitation", 301299945, true));
			}
			if (haxe.root.Reflect.hasField(value, "speedupLogs"))
			{
				this._speedupLogs = ToArray_speedupLogs(haxe.lang.Runtime.getField(value, "speedupLogs", 70873649, true));
			}
			if (haxe.root.Reflect.hasField(value, "unusedReward"))
			{
				// unusedReward converts its values with toInt rather than the shared converter
				// that resourceLimits and resources use.
				this._unusedReward = new DispatchingDictionary<string, int, int?>((string k) => k, (object v) => haxe.lang.Runtime.toInt(v), haxe.lang.Runtime.getField(value, "unusedReward", 528620837, true));
			}
			// getField_f reads version as a number with no hasField check, unlike every other
			// field read here.
			this._version = (int)haxe.lang.Runtime.getField_f(value, "version", 2096228120, true);
			if (haxe.root.Reflect.hasField(value, "warInvitation"))
			{
				this._warInvitation = new ClanWarInvitation(haxe.lang.Runtime.getField(value, "warInvitation", 634727777, true));
			}
		}

		/// <summary>
		/// The public properties read through these protected getters; each one returns its backing
		/// field unchanged.
		/// </summary>
		protected double? _get_clanDonateCooldown()
		{
			return this._clanDonateCooldown;
		}

		protected DonateLog[] _get_donateLogs()
		{
			return this._donateLogs;
		}

		protected double? _get_factoryTickTimeout()
		{
			return this._factoryTickTimeout;
		}

		protected double? _get_findingEnemy()
		{
			return this._findingEnemy;
		}

		protected double? _get_lastFactoryTime()
		{
			return this._lastFactoryTime;
		}

		protected lanvetor.evtedor.gameData.ClanWarResultServiceData _get_lastWarResultInfo()
		{
			return this._lastWarResultInfo;
		}

		protected PerkGradeResearch _get_perkGradeResearch()
		{
			return this._perkGradeResearch;
		}

		protected DispatchingDictionary<string, int, int?> _get_resourceLimits()
		{
			return this._resourceLimits;
		}

		protected DispatchingDictionary<string, int, int?> _get_resources()
		{
			return this._resources;
		}

		protected ClanWarInvitation _get_sentWarInvitation()
		{
			return this._sentWarInvitation;
		}

		protected SpeedupLog[] _get_speedupLogs()
		{
			return this._speedupLogs;
		}

		protected DispatchingDictionary<string, int, int?> _get_unusedReward()
		{
			return this._unusedReward;
		}

		protected int _get_version()
		{
			return this._version;
		}

		protected ClanWarInvitation _get_warInvitation()
		{
			return this._warInvitation;
		}

		/// <summary>
		/// Casts the value to haxe.root.Array, so any other type fails the cast. Each element is
		/// wrapped in a DonateLog, order is kept, and an empty source gives an empty array.
		/// </summary>
		protected static DonateLog[] ToArray_donateLogs(object value)
		{
			haxe.root.Array source = (haxe.root.Array)value;
			DonateLog[] result = new DonateLog[source.length];
			for (int i = 0; i < source.length; i++)
			{
				result[i] = new DonateLog(source[i]);
			}
			
			return result;
		}

		/// <summary>
		/// Works like ToArray_donateLogs, but builds SpeedupLog elements; for example, a
		/// three-element source gives a three-element array in the same order.
		/// </summary>
		protected static SpeedupLog[] ToArray_speedupLogs(object value)
		{
			haxe.root.Array source = (haxe.root.Array)value;
			SpeedupLog[] result = new SpeedupLog[source.length];
			for (int i = 0; i < source.length; i++)
			{
				result[i] = new SpeedupLog(source[i]);
			}
			
			return result;
		}

		/// <summary>
		/// Pops one name: a leaf sets the field and raises its event; a deeper path goes on to the
		/// field's own Dispatch. An unknown name is pushed back and false returned.
		/// The base class's fields are tried first.
		/// </summary>
		public override bool Dispatch(Stack<string> path, object value)
		{
			// The base Dispatch pushes an unknown name back before returning false, so the stack
			// is intact when this method pops it again.
			if (base.Dispatch(path, value))
			{
				return true;
			}
			
			// cond is true when names remain below the popped one, meaning the change targets
			// something inside this field rather than the field itself.
			string field = path.Pop();
			bool cond = path.Count > 0;
			switch (field)
			{
			    case "clanDonateCooldown" :
			    {
			        if (!cond)
			        {
			            this._clanDonateCooldown = (value == null) ? default(double?) : ((double?)haxe.lang.Runtime.toDouble(value));
			            if (this.clanDonateCooldownChanged != null)
			            {
			                this.clanDonateCooldownChanged(this._clanDonateCooldown);
			            }
			            
			        }
			        else
			        {
			            // A number has nothing inside it, so a deeper path under this name is
			            // rejected.
			            throw new System.Exception("Invalid change dispatch: clanDonateCooldown");
			        }
			        
			        break;
			    }
			    
			    
			    case "donateLogs" :
			    {
			        if (!cond)
			        {
			            this._donateLogs = (value == null) ? null : ToArray_donateLogs(value);
			            if (this.donateLogsChanged != null)
			            {
			                this.donateLogsChanged(this._donateLogs);
			            }
			            
			        }
			        else
			        {
			            // The next name is read as an array index; a name that is not an integer
			            // makes int.Parse throw.
			            int index = int.Parse(path.Pop());
			            if (path.Count > 0)
			            {
			                // With still more names below the index, the change goes into the
			                // existing element, and the array is not resized.
			                return this._donateLogs[index].Dispatch(path, value);
			            }
			            
			            // A new last element grows the array by one.
			            if (index >= this._donateLogs.Length)
			            {
			                // For example, index 5 on a three-element array resizes it to six,
			                // leaving slots 3 and 4 null.
			                Array.Resize(ref this._donateLogs, index + 1);
			            }
			            
			            // The element is replaced by a fresh DonateLog built from the value, and
			            // the event then receives the whole array.
			            this._donateLogs[index] = new DonateLog(value);
			            if (this.donateLogsChanged != null)
			            {
			                this.donateLogsChanged(this._donateLogs);
			            }
			            
			            // Returns here directly, because the switch's closing return is only
			            // reached by the leaf cases.
			            return true;
			        }
			        
			        break;
			    }
			    
			    
			    case "factoryTickTimeout" :
			    {
			        if (!cond)
			        {
			            this._factoryTickTimeout = (value == null) ? default(double?) : ((double?)haxe.lang.Runtime.toDouble(value));
			            if (this.factoryTickTimeoutChanged != null)
			            {
			                this.factoryTickTimeoutChanged(this._factoryTickTimeout);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: factoryTickTimeout");
			        }
			        
			        break;
			    }
			    
			    
			    case "findingEnemy" :
			    {
			        if (!cond)
			        {
			            this._findingEnemy = (value == null) ? default(double?) : ((double?)haxe.lang.Runtime.toDouble(value));
			            if (this.findingEnemyChanged != null)
			            {
			                this.findingEnemyChanged(this._findingEnemy);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: findingEnemy");
			        }
			        
			        break;
			    }
			    
			    
			    case "lastFactoryTime" :
			    {
			        if (!cond)
			        {
			            this._lastFactoryTime = (value == null) ? default(double?) : ((double?)haxe.lang.Runtime.toDouble(value));
			            if (this.lastFactoryTimeChanged != null)
			            {
			                this.lastFactoryTimeChanged(this._lastFactoryTime);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: lastFactoryTime");
			        }
			        
			        break;
			    }
			    
			    
			    case "lastWarResultInfo" :
			    {
			        if (!cond)
			        {
			            this._lastWarResultInfo = (value == null) ? null : new lanvetor.evtedor.gameData.ClanWarResultServiceData(value);
			            if (this.lastWarResultInfoChanged != null)
			            {
			                this.lastWarResultInfoChanged(this._lastWarResultInfo);
			            }
			            
			        }
			        else
			        {
			            // A nested change needs an existing object to pass into, so it throws
			            // while the field is null.
			            if (this._lastWarResultInfo == null)
			            {
			                throw new System.Exception("Invalid change dispatch: lastWarResultInfo");
			            }
			            
			            return this._lastWarResultInfo.Dispatch(path, value);
			        }
			        
			        break;
			    }
			    
			    
			    case "perkGradeResearch" :
			    {
			        if (!cond)
			        {
			            this._perkGradeResearch = (value == null) ? null : new PerkGradeResearch(value);
			            if (this.perkGradeResearchChanged != null)
			            {
			                this.perkGradeResearchChanged(this._perkGradeResearch);
			            }
			            
			        }
			        else
			        {
			            if (this._perkGradeResearch == null)
			            {
			                throw new System.Exception("Invalid change dispatch: perkGradeResearch");
			            }
			            
			            return this._perkGradeResearch.Dispatch(path, value);
			        }
			        
			        break;
			    }
			    
			    
			    case "resourceLimits" :
			    {
			        if (!cond)
			        {
			            // On replacement the dictionary is rebuilt from the value with the same
			            // converter the constructor uses; a null value clears it.
			            this._resourceLimits = (value == null) ? null : new DispatchingDictionary<string, int, int?>((string k) => k, new ClanData_Dispatch_514__Fun_8().Delegate, value);
			            if (this.resourceLimitsChanged != null)
			            {
			                this.resourceLimitsChanged(this._resourceLimits);
			            }
			            
			        }
			        else
			        {
			            if (this._resourceLimits == null)
			            {
			                throw new System.Exception("Invalid change dispatch: resourceLimits");
			            }
			            
			            // The rest of the path, now starting at the key, goes to the dictionary's
			            // own Dispatch, and its result is returned.
			            return this._resourceLimits.Dispatch(path, value);
			        }
			        
			        break;
			    }
			    
			    
			    case "resources" :
			    {
			        if (!cond)
			        {
			            this._resources = (value == null) ? null : new DispatchingDictionary<string, int, int?>((string k) => k, new ClanData_Dispatch_514__Fun_8().Delegate, value);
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
			    
			    
			    case "sentWarInvitation" :
			    {
			        if (!cond)
			        {
			            this._sentWarInvitation = (value == null) ? null : new ClanWarInvitation(value);
			            if (this.sentWarInvitationChanged != null)
			            {
			                this.sentWarInvitationChanged(this._sentWarInvitation);
			            }
			            
			        }
			        else
			        {
			            if (this._sentWarInvitation == null)
			            {
			                throw new System.Exception("Invalid change dispatch: sentWarInvitation");
			            }
			            
			            return this._sentWarInvitation.Dispatch(path, value);
			        }
			        
			        break;
			    }
			    
			    
			    case "speedupLogs" :
			    {
			        if (!cond)
			        {
			            this._speedupLogs = (value == null) ? null : ToArray_speedupLogs(value);
			            if (this.speedupLogsChanged != null)
			            {
			                this.speedupLogsChanged(this._speedupLogs);
			            }
			            
			        }
			        else
			        {
			            // Reads the index the same way as for donateLogs; a name that is not an
			            // integer throws.
			            int index = int.Parse(path.Pop());
			            if (path.Count > 0)
			            {
			                return this._speedupLogs[index].Dispatch(path, value);
			            }
			            
			            // A new last element grows the array by one.
			            if (index >= this._speedupLogs.Length)
			            {
			                // Grows the array to index + 1; any slots skipped between the old end
			                // and the index stay null.
			                Array.Resize(ref this._speedupLogs, index + 1);
			            }
			            
			            this._speedupLogs[index] = new SpeedupLog(value);
			            if (this.speedupLogsChanged != null)
			            {
			                this.speedupLogsChanged(this._speedupLogs);
			            }
			            
			            return true;
			        }
			        
			        break;
			    }
			    
			    
			    case "unusedReward" :
			    {
			        if (!cond)
			        {
			            // Rebuilt with toInt as the converter, matching the constructor.
			            this._unusedReward = (value == null) ? null : new DispatchingDictionary<string, int, int?>((string k) => k, (object v) => haxe.lang.Runtime.toInt(v), value);
			            if (this.unusedRewardChanged != null)
			            {
			                this.unusedRewardChanged(this._unusedReward);
			            }
			            
			        }
			        else
			        {
			            if (this._unusedReward == null)
			            {
			                throw new System.Exception("Invalid change dispatch: unusedReward");
			            }
			            
			            return this._unusedReward.Dispatch(path, value);
			        }
			        
			        break;
			    }
			    
			    
			    case "version" :
			    {
			        if (!cond)
			        {
			            // version is an int, so this case has no null branch and converts every
			            // value with toInt.
			            this._version = haxe.lang.Runtime.toInt(value);
			            if (this.versionChanged != null)
			            {
			                this.versionChanged(this._version);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: version");
			        }
			        
			        break;
			    }
			    
			    
			    case "warInvitation" :
			    {
			        if (!cond)
			        {
			            this._warInvitation = (value == null) ? null : new ClanWarInvitation(value);
			            if (this.warInvitationChanged != null)
			            {
			                this.warInvitationChanged(this._warInvitation);
			            }
			            
			        }
			        else
			        {
			            if (this._warInvitation == null)
			            {
			                throw new System.Exception("Invalid change dispatch: warInvitation");
			            }
			            
			            // As with the other nested fields, the rest of the path is passed on only
			            // when an invitation already exists.
			            return this._warInvitation.Dispatch(path, value);
			        }
			        
			        break;
			    }
			    
			    
			    default :
			    {
			        // Restores the name so that a caller sees the stack unchanged after this
			        // method returns false.
			        path.Push(field);
			        return false;
			    }
			    
			}
			
			// Every leaf assignment breaks out of the switch to reach this line and reports
			// success.
			return true;
		}
	}
}

using elravan.clientapi;
using System;
using System.Collections.Generic;

namespace lanvetor.evtedor.clanData
{
	/// <summary>
	/// The client's copy of the player's clan: its profile, resources, limits and clan map.
	/// The server's clan changes reach it through Dispatch.
	/// </summary>
	public class ClanData: IDispatcher
	{
		public event Action<double?> clanDonateCooldownChanged;

		public event Action<DonateLog[]> donateLogsChanged;

		public event Action<double?> factoryTickTimeoutChanged;

		public event Action<string> idChanged;

		public event Action<double?> lastFactoryTimeChanged;

		public event Action<string> logoChanged;

		public event Action<lanvetor.evtedor.gameData.MapData> mapChanged;

		public event Action<DispatchingDictionary<string, ClanMember, ClanMember>> membersChanged;

		public event Action<int?> minLevelChanged;

		public event Action<int?> minRatingChanged;

		public event Action<string> nameChanged;

		public event Action<bool?> openChanged;

		public event Action<PerkGradeResearch> perkGradeResearchChanged;

		public event Action<DispatchingDictionary<string, int, int?>> resourceLimitsChanged;

		public event Action<DispatchingDictionary<string, int, int?>> resourcesChanged;

		public event Action<SpeedupLog[]> speedupLogsChanged;

		public event Action<int> versionChanged;

		public double? clanDonateCooldown
		{
			get
			{
				return this._get_clanDonateCooldown();
			}
		}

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

		public string id
		{
			get
			{
				return this._get_id();
			}
		}

		public double? lastFactoryTime
		{
			get
			{
				return this._get_lastFactoryTime();
			}
		}

		public string logo
		{
			get
			{
				return this._get_logo();
			}
		}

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

		public int? minLevel
		{
			get
			{
				return this._get_minLevel();
			}
		}

		public int? minRating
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

		public bool? open
		{
			get
			{
				return this._get_open();
			}
		}

		public PerkGradeResearch perkGradeResearch
		{
			get
			{
				return this._get_perkGradeResearch();
			}
		}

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

		public SpeedupLog[] speedupLogs
		{
			get
			{
				return this._get_speedupLogs();
			}
		}

		public int version
		{
			get
			{
				return this._get_version();
			}
		}

		protected double? _clanDonateCooldown;

		protected DonateLog[] _donateLogs;

		protected double? _factoryTickTimeout;

		protected string _id;

		protected double? _lastFactoryTime;

		protected string _logo;

		protected lanvetor.evtedor.gameData.MapData _map;

		protected DispatchingDictionary<string, ClanMember, ClanMember> _members;

		protected int? _minLevel;

		protected int? _minRating;

		protected string _name;

		protected bool? _open;

		protected PerkGradeResearch _perkGradeResearch;

		protected DispatchingDictionary<string, int, int?> _resourceLimits;

		protected DispatchingDictionary<string, int, int?> _resources;

		protected SpeedupLog[] _speedupLogs;

		protected int _version;

		public ClanData(object value)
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
			this._id = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "id", 23515, true));
			if (haxe.root.Reflect.hasField(value, "lastFactoryTime"))
			{
				this._lastFactoryTime = ((double?)haxe.lang.Runtime.toDouble(haxe.lang.Runtime.getField(value, "lastFactoryTime", 1427759937, true)));
			}
			if (haxe.root.Reflect.hasField(value, "logo"))
			{
				this._logo = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "logo", 1203216235, true));
			}
			if (haxe.root.Reflect.hasField(value, "map"))
			{
				this._map = new lanvetor.evtedor.gameData.MapData(haxe.lang.Runtime.getField(value, "map", 5442204, true));
			}
			if (haxe.root.Reflect.hasField(value, "members"))
			{
				this._members = new DispatchingDictionary<string, ClanMember, ClanMember>((string k) => k, (object v) => new ClanMember(v), haxe.lang.Runtime.getField(value, "members", 443559129, true));
			}
			if (haxe.root.Reflect.hasField(value, "minLevel"))
			{
				this._minLevel = ((int?)haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "minLevel", 1771733650, true)));
			}
			if (haxe.root.Reflect.hasField(value, "minRating"))
			{
				this._minRating = ((int?)haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "minRating", 349320015, true)));
			}
			if (haxe.root.Reflect.hasField(value, "name"))
			{
				this._name = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "name", 1224700491, true));
			}
			if (haxe.root.Reflect.hasField(value, "open"))
			{
				this._open = ((bool?)haxe.lang.Runtime.toBool(haxe.lang.Runtime.getField(value, "open", 1236534218, true)));
			}
			if (haxe.root.Reflect.hasField(value, "perkGradeResearch"))
			{
				this._perkGradeResearch = new PerkGradeResearch(haxe.lang.Runtime.getField(value, "perkGradeResearch", 2122359172, true));
			}
			if (haxe.root.Reflect.hasField(value, "resourceLimits"))
			{
				this._resourceLimits = new DispatchingDictionary<string, int, int?>((string k) => k, new ClanData_Dispatch_514__Fun_8().Delegate, haxe.lang.Runtime.getField(value, "resourceLimits", 404853830, true));
			}
			if (haxe.root.Reflect.hasField(value, "resources"))
			{
				this._resources = new DispatchingDictionary<string, int, int?>((string k) => k, new ClanData_Dispatch_514__Fun_8().Delegate, haxe.lang.Runtime.getField(value, "resources", 967890917, true));
			}
			if (haxe.root.Reflect.hasField(value, "speedupLogs"))
			{
				this._speedupLogs = ToArray_speedupLogs(haxe.lang.Runtime.getField(value, "speedupLogs", 70873649, true));
			}
			this._version = (int)haxe.lang.Runtime.getField_f(value, "version", 2096228120, true);
		}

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

		protected string _get_id()
		{
			return this._id;
		}

		protected double? _get_lastFactoryTime()
		{
			return this._lastFactoryTime;
		}

		protected string _get_logo()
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

		protected int? _get_minLevel()
		{
			return this._minLevel;
		}

		protected int? _get_minRating()
		{
			return this._minRating;
		}

		protected string _get_name()
		{
			return this._name;
		}

		protected bool? _get_open()
		{
			return this._open;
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

		protected SpeedupLog[] _get_speedupLogs()
		{
			return this._speedupLogs;
		}

		protected int _get_version()
		{
			return this._version;
		}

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
		/// </summary>
		public virtual bool Dispatch(Stack<string> path, object value)
		{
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
			            int index = int.Parse(path.Pop());
			            if (path.Count > 0)
			            {
			                return this._donateLogs[index].Dispatch(path, value);
			            }
			            
			            // A new last element grows the array by one.
			            if (index >= this._donateLogs.Length)
			            {
			                Array.Resize(ref this._donateLogs, index + 1);
			            }
			            
			            this._donateLogs[index] = new DonateLog(value);
			            if (this.donateLogsChanged != null)
			            {
			                this.donateLogsChanged(this._donateLogs);
			            }
			            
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
			    
			    
			    case "id" :
			    {
			        if (!cond)
			        {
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
			    
			    
			    case "logo" :
			    {
			        if (!cond)
			        {
			            this._logo = haxe.lang.Runtime.toString(value);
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
			            
			            return this._map.Dispatch(path, value);
			        }
			        
			        break;
			    }
			    
			    
			    case "members" :
			    {
			        if (!cond)
			        {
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
			            
			            return this._members.Dispatch(path, value);
			        }
			        
			        break;
			    }
			    
			    
			    case "minLevel" :
			    {
			        if (!cond)
			        {
			            this._minLevel = (value == null) ? default(int?) : ((int?)haxe.lang.Runtime.toInt(value));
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
			            this._minRating = (value == null) ? default(int?) : ((int?)haxe.lang.Runtime.toInt(value));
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
			            this._open = (value == null) ? default(bool?) : ((bool?)haxe.lang.Runtime.toBool(value));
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
			            int index = int.Parse(path.Pop());
			            if (path.Count > 0)
			            {
			                return this._speedupLogs[index].Dispatch(path, value);
			            }
			            
			            // A new last element grows the array by one.
			            if (index >= this._speedupLogs.Length)
			            {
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
			    
			    
			    case "version" :
			    {
			        if (!cond)
			        {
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

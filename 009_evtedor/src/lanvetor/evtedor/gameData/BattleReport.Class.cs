/*
 * Holds one battle report, built from a dynamic object and then changed by path-based dispatches.
 * The constructor reads aggressorLevel, aggressorRating, canRevenge, success, time and type with
 * no presence check. It reads every other field only when present, leaving it null or 0 otherwise.
 * Dispatch pops the first name of a path. If that name is the whole path, the field is replaced
 * and its event is raised. If more names follow, the change is passed down to the nested
 * dispatcher for the two resource dictionaries, battleReward and both clanWarInfo fields. Those
 * forwarded changes raise no event here, and a longer path under any other field throws.
 */
using elravan.clientapi;
using System;
using System.Collections.Generic;

namespace lanvetor.evtedor.gameData
{
	/// <summary>
	/// A report of a battle fought on the player's base or by the player: who attacked what, how
	/// it went and what was lost or won.
	/// </summary>
	public class BattleReport: IDispatcher
	{
		/// <summary>
		/// Events are raised only from Dispatch, after the field holds its new value; the
		/// constructor raises none of them.
		/// </summary>
		public event Action<DispatchingDictionary<string, int, int?>> achieveResourcesChanged;

		public event Action<string> aggressorClanIdChanged;

		public event Action<string> aggressorIdChanged;

		public event Action<int> aggressorLevelChanged;

		public event Action<string> aggressorMapIdChanged;

		public event Action<string> aggressorNameChanged;

		public event Action<int> aggressorRatingChanged;

		public event Action<string> battleIdChanged;

		public event Action<bool> canRevengeChanged;

		/// <summary>
		/// Handlers of int? and bool? events get null when a dispatch clears the field with a null
		/// value.
		/// </summary>
		public event Action<int?> damageChanged;

		public event Action<int?> idChanged;

		public event Action<int?> lostRatingChanged;

		public event Action<DispatchingDictionary<string, int, int?>> lostResourcesChanged;

		public event Action<int?> pointsChanged;

		public event Action<int?> replayIdChanged;

		public event Action<bool?> shieldSaveChanged;

		public event Action<bool> successChanged;

		public event Action<bool?> successfullRevengeChanged;

		public event Action<string> targetCellIdChanged;

		public event Action<string> targetMapIdChanged;

		public event Action<string> targetTypeChanged;

		public event Action<double> timeChanged;

		public event Action<string> typeChanged;

		public event Action<string> victimNameChanged;

		public event Action<int?> aggressorExpChanged;

		public event Action<int?> aggressorLogoChanged;

		public event Action<int?> aggressorMembersCountChanged;

		/// <summary>
		/// Fires only when battleReward is replaced or cleared as a whole; changes forwarded inside
		/// it raise no event here.
		/// </summary>
		public event Action<BattleRewardAtStake> battleRewardChanged;

		/// <summary>
		/// clanWarInfo1 and clanWarInfo2 are separate fields with separate events, each built from
		/// its own source field.
		/// </summary>
		public event Action<ClanWarInfo> clanWarInfo1Changed;

		public event Action<ClanWarInfo> clanWarInfo2Changed;

		/// <summary>
		/// squads can only be replaced whole, so this event always carries the full new array or
		/// null.
		/// </summary>
		public event Action<SquadReport[]> squadsChanged;

		/// <summary>
		/// Read-only access; each property goes through a protected _get_ method that returns the
		/// backing field as stored.
		/// </summary>
		public DispatchingDictionary<string, int, int?> achieveResources
		{
			get
			{
				return this._get_achieveResources();
			}
		}

		public string aggressorClanId
		{
			get
			{
				return this._get_aggressorClanId();
			}
		}

		public string aggressorId
		{
			get
			{
				return this._get_aggressorId();
			}
		}

		public int aggressorLevel
		{
			get
			{
				return this._get_aggressorLevel();
			}
		}

		public string aggressorMapId
		{
			get
			{
				return this._get_aggressorMapId();
			}
		}

		public string aggressorName
		{
			get
			{
				return this._get_aggressorName();
			}
		}

		public int aggressorRating
		{
			get
			{
				return this._get_aggressorRating();
			}
		}

		public string battleId
		{
			get
			{
				return this._get_battleId();
			}
		}

		public bool canRevenge
		{
			get
			{
				return this._get_canRevenge();
			}
		}

		/// <summary>
		/// Nullable: null means the report carries no damage, which stays distinct from a damage of
		/// 0.
		/// </summary>
		public int? damage
		{
			get
			{
				return this._get_damage();
			}
		}

		public int? id
		{
			get
			{
				return this._get_id();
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

		public int? points
		{
			get
			{
				return this._get_points();
			}
		}

		public int? replayId
		{
			get
			{
				return this._get_replayId();
			}
		}

		public bool? shieldSave
		{
			get
			{
				return this._get_shieldSave();
			}
		}

		public bool success
		{
			get
			{
				return this._get_success();
			}
		}

		public bool? successfullRevenge
		{
			get
			{
				return this._get_successfullRevenge();
			}
		}

		public string targetCellId
		{
			get
			{
				return this._get_targetCellId();
			}
		}

		public string targetMapId
		{
			get
			{
				return this._get_targetMapId();
			}
		}

		public string targetType
		{
			get
			{
				return this._get_targetType();
			}
		}

		public double time
		{
			get
			{
				return this._get_time();
			}
		}

		public string type
		{
			get
			{
				return this._get_type();
			}
		}

		public string victimName
		{
			get
			{
				return this._get_victimName();
			}
		}

		public int? aggressorExp
		{
			get
			{
				return this._get_aggressorExp();
			}
		}

		public int? aggressorLogo
		{
			get
			{
				return this._get_aggressorLogo();
			}
		}

		public int? aggressorMembersCount
		{
			get
			{
				return this._get_aggressorMembersCount();
			}
		}

		public BattleRewardAtStake battleReward
		{
			get
			{
				return this._get_battleReward();
			}
		}

		public ClanWarInfo clanWarInfo1
		{
			get
			{
				return this._get_clanWarInfo1();
			}
		}

		public ClanWarInfo clanWarInfo2
		{
			get
			{
				return this._get_clanWarInfo2();
			}
		}

		public SquadReport[] squads
		{
			get
			{
				return this._get_squads();
			}
		}

		/// <summary>
		/// Backing fields; the optional ones keep null or 0 when the source lacks them, and only
		/// the constructor and Dispatch write them.
		/// </summary>
		protected DispatchingDictionary<string, int, int?> _achieveResources;

		protected string _aggressorClanId;

		protected string _aggressorId;

		/// <summary>
		/// Non-nullable and read without a presence check, as are _aggressorRating, _canRevenge,
		/// _success, _time and _type.
		/// </summary>
		protected int _aggressorLevel;

		protected string _aggressorMapId;

		protected string _aggressorName;

		protected int _aggressorRating;

		protected string _battleId;

		protected bool _canRevenge;

		/// <summary>
		/// The int? and bool? fields use null for "not in the source", so an absent value is never
		/// read back as 0 or false.
		/// </summary>
		protected int? _damage;

		protected int? _id;

		protected int? _lostRating;

		protected DispatchingDictionary<string, int, int?> _lostResources;

		protected int? _points;

		protected int? _replayId;

		protected bool? _shieldSave;

		protected bool _success;

		protected bool? _successfullRevenge;

		protected string _targetCellId;

		protected string _targetMapId;

		protected string _targetType;

		protected double _time;

		protected string _type;

		protected string _victimName;

		protected int? _aggressorExp;

		protected int? _aggressorLogo;

		protected int? _aggressorMembersCount;

		protected BattleRewardAtStake _battleReward;

		protected ClanWarInfo _clanWarInfo1;

		protected ClanWarInfo _clanWarInfo2;

		protected SquadReport[] _squads;

		public BattleReport(object value)
		{
			if (haxe.root.Reflect.hasField(value, "achieveResources"))
			{
				// Built with the identity key function (string k) => k and the delegate of
				// BattleReport_new_514__Fun_1, over the raw sub-object.
				this._achieveResources = new DispatchingDictionary<string, int, int?>((string k) => k, new BattleReport_new_514__Fun_1().Delegate, haxe.lang.Runtime.getField(value, "achieveResources", 1490839380, true));
			}
			if (haxe.root.Reflect.hasField(value, "aggressorClanId"))
			{
				this._aggressorClanId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "aggressorClanId", 628839208, true));
			}
			if (haxe.root.Reflect.hasField(value, "aggressorId"))
			{
				this._aggressorId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "aggressorId", 1839296050, true));
			}
			// Required: read with getField_f and no hasField check, and the double is cast to int.
			this._aggressorLevel = (int)haxe.lang.Runtime.getField_f(value, "aggressorLevel", 515560333, true);
			if (haxe.root.Reflect.hasField(value, "aggressorMapId"))
			{
				this._aggressorMapId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "aggressorMapId", 796387232, true));
			}
			if (haxe.root.Reflect.hasField(value, "aggressorName"))
			{
				this._aggressorName = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "aggressorName", 785057890, true));
			}
			this._aggressorRating = (int)haxe.lang.Runtime.getField_f(value, "aggressorRating", 1543028212, true);
			if (haxe.root.Reflect.hasField(value, "battleId"))
			{
				this._battleId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "battleId", 444777267, true));
			}
			// Required and converted with toBool; success is read the same way below.
			this._canRevenge = haxe.lang.Runtime.toBool(haxe.lang.Runtime.getField(value, "canRevenge", 1178368890, true));
			if (haxe.root.Reflect.hasField(value, "damage"))
			{
				// Converted with toInt and then wrapped as int?, so a field that is present always
				// gives a non-null value.
				this._damage = ((int?)haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "damage", 501518447, true)));
			}
			if (haxe.root.Reflect.hasField(value, "id"))
			{
				this._id = ((int?)haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "id", 23515, true)));
			}
			if (haxe.root.Reflect.hasField(value, "lostRating"))
			{
				this._lostRating = ((int?)haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "lostRating", 261674273, true)));
			}
			if (haxe.root.Reflect.hasField(value, "lostResources"))
			{
				// Built like achieveResources, but with the delegate of BattleReport_new_514__Fun.
				this._lostResources = new DispatchingDictionary<string, int, int?>((string k) => k, new BattleReport_new_514__Fun().Delegate, haxe.lang.Runtime.getField(value, "lostResources", 1348579681, true));
			}
			if (haxe.root.Reflect.hasField(value, "points"))
			{
				this._points = ((int?)haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "points", 1999508003, true)));
			}
			if (haxe.root.Reflect.hasField(value, "replayId"))
			{
				this._replayId = ((int?)haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "replayId", 405241570, true)));
			}
			if (haxe.root.Reflect.hasField(value, "shieldSave"))
			{
				this._shieldSave = ((bool?)haxe.lang.Runtime.toBool(haxe.lang.Runtime.getField(value, "shieldSave", 1794300998, true)));
			}
			// success is required and read like canRevenge.
			this._success = haxe.lang.Runtime.toBool(haxe.lang.Runtime.getField(value, "success", 944645571, true));
			if (haxe.root.Reflect.hasField(value, "successfullRevenge"))
			{
				this._successfullRevenge = ((bool?)haxe.lang.Runtime.toBool(haxe.lang.Runtime.getField(value, "successfullRevenge", 808238840, true)));
			}
			if (haxe.root.Reflect.hasField(value, "targetCellId"))
			{
				this._targetCellId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "targetCellId", 1090963534, true));
			}
			if (haxe.root.Reflect.hasField(value, "targetMapId"))
			{
				this._targetMapId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "targetMapId", 326631558, true));
			}
			if (haxe.root.Reflect.hasField(value, "targetType"))
			{
				this._targetType = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "targetType", 658083499, true));
			}
			// time is kept as a double and never cast to a whole number.
			this._time = haxe.lang.Runtime.getField_f(value, "time", 1291635725, true);
			// type is required; it is read without a presence check.
			this._type = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "type", 1292432058, true));
			if (haxe.root.Reflect.hasField(value, "victimName"))
			{
				this._victimName = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "victimName", 261226483, true));
			}
			if (haxe.root.Reflect.hasField(value, "aggressorExp"))
			{
				this._aggressorExp = ((int?)haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "aggressorExp", 2140931686, true)));
			}
			if (haxe.root.Reflect.hasField(value, "aggressorLogo"))
			{
				this._aggressorLogo = ((int?)haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "aggressorLogo", 763573634, true)));
			}
			if (haxe.root.Reflect.hasField(value, "aggressorMembersCount"))
			{
				this._aggressorMembersCount = ((int?)haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "aggressorMembersCount", 1953782349, true)));
			}
			if (haxe.root.Reflect.hasField(value, "battleReward"))
			{
				this._battleReward = new BattleRewardAtStake(haxe.lang.Runtime.getField(value, "battleReward", 2141130439, true));
			}
			if (haxe.root.Reflect.hasField(value, "clanWarInfo1"))
			{
				// clanWarInfo1 and clanWarInfo2 come from two different fields and are parsed into
				// two separate ClanWarInfo objects.
				this._clanWarInfo1 = new ClanWarInfo(haxe.lang.Runtime.getField(value, "clanWarInfo1", 1653125041, true));
			}
			if (haxe.root.Reflect.hasField(value, "clanWarInfo2"))
			{
				this._clanWarInfo2 = new ClanWarInfo(haxe.lang.Runtime.getField(value, "clanWarInfo2", 1653125042, true));
			}
			if (haxe.root.Reflect.hasField(value, "squads"))
			{
				// TypedArray.Of builds the array by calling the lambda on each raw element, giving
				// one SquadReport per element.
				this._squads = TypedArray.Of(haxe.lang.Runtime.getField(value, "squads", 1492251769, true), (object v) => new SquadReport(v));
			}
		}

		protected DispatchingDictionary<string, int, int?> _get_achieveResources()
		{
			return this._achieveResources;
		}

		protected string _get_aggressorClanId()
		{
			return this._aggressorClanId;
		}

		protected string _get_aggressorId()
		{
			return this._aggressorId;
		}

		protected int _get_aggressorLevel()
		{
			return this._aggressorLevel;
		}

		protected string _get_aggressorMapId()
		{
			return this._aggressorMapId;
		}

		protected string _get_aggressorName()
		{
			return this._aggressorName;
		}

		protected int _get_aggressorRating()
		{
			return this._aggressorRating;
		}

		protected string _get_battleId()
		{
			return this._battleId;
		}

		protected bool _get_canRevenge()
		{
			return this._canRevenge;
		}

		protected int? _get_damage()
		{
			return this._damage;
		}

		protected int? _get_id()
		{
			return this._id;
		}

		protected int? _get_lostRating()
		{
			return this._lostRating;
		}

		protected DispatchingDictionary<string, int, int?> _get_lostResources()
		{
			return this._lostResources;
		}

		protected int? _get_points()
		{
			return this._points;
		}

		protected int? _get_replayId()
		{
			return this._replayId;
		}

		protected bool? _get_shieldSave()
		{
			return this._shieldSave;
		}

		protected bool _get_success()
		{
			return this._success;
		}

		protected bool? _get_successfullRevenge()
		{
			return this._successfullRevenge;
		}

		protected string _get_targetCellId()
		{
			return this._targetCellId;
		}

		protected string _get_targetMapId()
		{
			return this._targetMapId;
		}

		protected string _get_targetType()
		{
			return this._targetType;
		}

		protected double _get_time()
		{
			return this._time;
		}

		protected string _get_type()
		{
			return this._type;
		}

		protected string _get_victimName()
		{
			return this._victimName;
		}

		protected int? _get_aggressorExp()
		{
			return this._aggressorExp;
		}

		protected int? _get_aggressorLogo()
		{
			return this._aggressorLogo;
		}

		protected int? _get_aggressorMembersCount()
		{
			return this._aggressorMembersCount;
		}

		protected BattleRewardAtStake _get_battleReward()
		{
			return this._battleReward;
		}

		protected ClanWarInfo _get_clanWarInfo1()
		{
			return this._clanWarInfo1;
		}

		protected ClanWarInfo _get_clanWarInfo2()
		{
			return this._clanWarInfo2;
		}

		protected SquadReport[] _get_squads()
		{
			return this._squads;
		}

		/// <summary>
		/// Pops one name: a leaf sets the field and raises its event; a deeper path goes on to the
		/// field's own Dispatch. An unknown name is pushed back and false returned.
		/// </summary>
		public virtual bool Dispatch(Stack<string> path, object value)
		{
			// The top name belongs to this object and is removed here; Stack.Pop throws on an
			// empty stack, so at least one name is needed.
			string field = path.Pop();
			// True when more names sit below the popped one, meaning the change targets something
			// inside this field.
			bool cond = path.Count > 0;
			switch (field)
			{
			    case "achieveResources" :
			    {
			        if (!cond)
			        {
			            // A null value clears the field; any other value builds a fresh dictionary
			            // with the delegate of BattleReport_Dispatch_514__Fun_1, so earlier
			            // references to the old dictionary no longer see updates.
			            this._achieveResources = (value == null) ? null : new DispatchingDictionary<string, int, int?>((string k) => k, new BattleReport_Dispatch_514__Fun_1().Delegate, value);
			            if (this.achieveResourcesChanged != null)
			            {
			                this.achieveResourcesChanged(this._achieveResources);
			            }
			            
			        }
			        else
			        {
			            // A change inside a dictionary that was never set, or was cleared, cannot
			            // be applied and throws.
			            if (this._achieveResources == null)
			            {
			                throw new System.Exception("Invalid change dispatch: achieveResources");
			            }
			            
			            // The rest of the stack is handed to the dictionary, and its result is
			            // returned at once, so the final true is skipped and no event is raised;
			            // "achieveResources" is not pushed back here, whatever the result.
			            return this._achieveResources.Dispatch(path, value);
			        }
			        
			        break;
			    }
			    
			    
			    case "aggressorClanId" :
			    {
			        if (!cond)
			        {
			            this._aggressorClanId = haxe.lang.Runtime.toString(value);
			            if (this.aggressorClanIdChanged != null)
			            {
			                this.aggressorClanIdChanged(this._aggressorClanId);
			            }
			            
			        }
			        else
			        {
			            // aggressorClanId is a plain string, so a longer path is refused with an
			            // exception.
			            throw new System.Exception("Invalid change dispatch: aggressorClanId");
			        }
			        
			        break;
			    }
			    
			    
			    case "aggressorId" :
			    {
			        if (!cond)
			        {
			            this._aggressorId = haxe.lang.Runtime.toString(value);
			            if (this.aggressorIdChanged != null)
			            {
			                this.aggressorIdChanged(this._aggressorId);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: aggressorId");
			        }
			        
			        break;
			    }
			    
			    
			    case "aggressorLevel" :
			    {
			        if (!cond)
			        {
			            // Non-nullable, so the value goes straight through toInt with no null
			            // branch, unlike damage below.
			            this._aggressorLevel = haxe.lang.Runtime.toInt(value);
			            if (this.aggressorLevelChanged != null)
			            {
			                this.aggressorLevelChanged(this._aggressorLevel);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: aggressorLevel");
			        }
			        
			        break;
			    }
			    
			    
			    case "aggressorMapId" :
			    {
			        if (!cond)
			        {
			            this._aggressorMapId = haxe.lang.Runtime.toString(value);
			            if (this.aggressorMapIdChanged != null)
			            {
			                this.aggressorMapIdChanged(this._aggressorMapId);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: aggressorMapId");
			        }
			        
			        break;
			    }
			    
			    
			    case "aggressorName" :
			    {
			        if (!cond)
			        {
			            this._aggressorName = haxe.lang.Runtime.toString(value);
			            if (this.aggressorNameChanged != null)
			            {
			                this.aggressorNameChanged(this._aggressorName);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: aggressorName");
			        }
			        
			        break;
			    }
			    
			    
			    case "aggressorRating" :
			    {
			        if (!cond)
			        {
			            // Handled like aggressorLevel: toInt with no null branch.
			            this._aggressorRating = haxe.lang.Runtime.toInt(value);
			            if (this.aggressorRatingChanged != null)
			            {
			                this.aggressorRatingChanged(this._aggressorRating);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: aggressorRating");
			        }
			        
			        break;
			    }
			    
			    
			    case "battleId" :
			    {
			        if (!cond)
			        {
			            this._battleId = haxe.lang.Runtime.toString(value);
			            if (this.battleIdChanged != null)
			            {
			                this.battleIdChanged(this._battleId);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: battleId");
			        }
			        
			        break;
			    }
			    
			    
			    case "canRevenge" :
			    {
			        if (!cond)
			        {
			            // Non-nullable bool: toBool is applied directly, with no null branch.
			            this._canRevenge = haxe.lang.Runtime.toBool(value);
			            if (this.canRevengeChanged != null)
			            {
			                this.canRevengeChanged(this._canRevenge);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: canRevenge");
			        }
			        
			        break;
			    }
			    
			    
			    case "damage" :
			    {
			        if (!cond)
			        {
			            // A null value stores null rather than a converted number; any other value
			            // goes through toInt. For example, a stack holding only "damage" with
			            // value 250 stores 250 and then calls damageChanged(250).
			            this._damage = (value == null) ? default(int?) : ((int?)haxe.lang.Runtime.toInt(value));
			            if (this.damageChanged != null)
			            {
			                this.damageChanged(this._damage);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: damage");
			        }
			        
			        break;
			    }
			    
			    
			    case "id" :
			    {
			        if (!cond)
			        {
			            // Same null rule as damage.
			            this._id = (value == null) ? default(int?) : ((int?)haxe.lang.Runtime.toInt(value));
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
			            // Same as achieveResources, but the new dictionary uses the delegate of
			            // BattleReport_Dispatch_514__Fun.
			            this._lostResources = (value == null) ? null : new DispatchingDictionary<string, int, int?>((string k) => k, new BattleReport_Dispatch_514__Fun().Delegate, value);
			            if (this.lostResourcesChanged != null)
			            {
			                this.lostResourcesChanged(this._lostResources);
			            }
			            
			        }
			        else
			        {
			            // A change inside lostResources needs the dictionary to exist, or it
			            // throws.
			            if (this._lostResources == null)
			            {
			                throw new System.Exception("Invalid change dispatch: lostResources");
			            }
			            
			            // Forwarded like achieveResources: the child's result is returned directly
			            // and no event is raised here.
			            return this._lostResources.Dispatch(path, value);
			        }
			        
			        break;
			    }
			    
			    
			    case "points" :
			    {
			        if (!cond)
			        {
			            this._points = (value == null) ? default(int?) : ((int?)haxe.lang.Runtime.toInt(value));
			            if (this.pointsChanged != null)
			            {
			                this.pointsChanged(this._points);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: points");
			        }
			        
			        break;
			    }
			    
			    
			    case "replayId" :
			    {
			        if (!cond)
			        {
			            this._replayId = (value == null) ? default(int?) : ((int?)haxe.lang.Runtime.toInt(value));
			            if (this.replayIdChanged != null)
			            {
			                this.replayIdChanged(this._replayId);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: replayId");
			        }
			        
			        break;
			    }
			    
			    
			    case "shieldSave" :
			    {
			        if (!cond)
			        {
			            // Nullable bool: null clears the field, and anything else goes through
			            // toBool.
			            this._shieldSave = (value == null) ? default(bool?) : ((bool?)haxe.lang.Runtime.toBool(value));
			            if (this.shieldSaveChanged != null)
			            {
			                this.shieldSaveChanged(this._shieldSave);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: shieldSave");
			        }
			        
			        break;
			    }
			    
			    
			    case "success" :
			    {
			        if (!cond)
			        {
			            this._success = haxe.lang.Runtime.toBool(value);
			            if (this.successChanged != null)
			            {
			                this.successChanged(this._success);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: success");
			        }
			        
			        break;
			    }
			    
			    
			    case "successfullRevenge" :
			    {
			        if (!cond)
			        {
			            // Same null rule as shieldSave.
			            this._successfullRevenge = (value == null) ? default(bool?) : ((bool?)haxe.lang.Runtime.toBool(value));
			            if (this.successfullRevengeChanged != null)
			            {
			                this.successfullRevengeChanged(this._successfullRevenge);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: successfullRevenge");
			        }
			        
			        break;
			    }
			    
			    
			    case "targetCellId" :
			    {
			        if (!cond)
			        {
			            this._targetCellId = haxe.lang.Runtime.toString(value);
			            if (this.targetCellIdChanged != null)
			            {
			                this.targetCellIdChanged(this._targetCellId);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: targetCellId");
			        }
			        
			        break;
			    }
			    
			    
			    case "targetMapId" :
			    {
			        if (!cond)
			        {
			            this._targetMapId = haxe.lang.Runtime.toString(value);
			            if (this.targetMapIdChanged != null)
			            {
			                this.targetMapIdChanged(this._targetMapId);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: targetMapId");
			        }
			        
			        break;
			    }
			    
			    
			    case "targetType" :
			    {
			        if (!cond)
			        {
			            this._targetType = haxe.lang.Runtime.toString(value);
			            if (this.targetTypeChanged != null)
			            {
			                this.targetTypeChanged(this._targetType);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: targetType");
			        }
			        
			        break;
			    }
			    
			    
			    case "time" :
			    {
			        if (!cond)
			        {
			            this._time = haxe.lang.Runtime.toDouble(value);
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
			    
			    
			    case "type" :
			    {
			        if (!cond)
			        {
			            this._type = haxe.lang.Runtime.toString(value);
			            if (this.typeChanged != null)
			            {
			                this.typeChanged(this._type);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: type");
			        }
			        
			        break;
			    }
			    
			    
			    case "victimName" :
			    {
			        if (!cond)
			        {
			            this._victimName = haxe.lang.Runtime.toString(value);
			            if (this.victimNameChanged != null)
			            {
			                this.victimNameChanged(this._victimName);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: victimName");
			        }
			        
			        break;
			    }
			    
			    
			    case "aggressorExp" :
			    {
			        if (!cond)
			        {
			            // Same null rule as damage.
			            this._aggressorExp = (value == null) ? default(int?) : ((int?)haxe.lang.Runtime.toInt(value));
			            if (this.aggressorExpChanged != null)
			            {
			                this.aggressorExpChanged(this._aggressorExp);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: aggressorExp");
			        }
			        
			        break;
			    }
			    
			    
			    case "aggressorLogo" :
			    {
			        if (!cond)
			        {
			            // Same null rule as damage.
			            this._aggressorLogo = (value == null) ? default(int?) : ((int?)haxe.lang.Runtime.toInt(value));
			            if (this.aggressorLogoChanged != null)
			            {
			                this.aggressorLogoChanged(this._aggressorLogo);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: aggressorLogo");
			        }
			        
			        break;
			    }
			    
			    
			    case "aggressorMembersCount" :
			    {
			        if (!cond)
			        {
			            // Same null rule as damage.
			            this._aggressorMembersCount = (value == null) ? default(int?) : ((int?)haxe.lang.Runtime.toInt(value));
			            if (this.aggressorMembersCountChanged != null)
			            {
			                this.aggressorMembersCountChanged(this._aggressorMembersCount);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: aggressorMembersCount");
			        }
			        
			        break;
			    }
			    
			    
			    case "battleReward" :
			    {
			        if (!cond)
			        {
			            // Replaced as a whole: null clears it, and anything else is parsed into a
			            // new BattleRewardAtStake.
			            this._battleReward = (value == null) ? null : new BattleRewardAtStake(value);
			            if (this.battleRewardChanged != null)
			            {
			                this.battleRewardChanged(this._battleReward);
			            }
			            
			        }
			        else
			        {
			            // A nested change needs an existing battleReward, or it throws.
			            if (this._battleReward == null)
			            {
			                throw new System.Exception("Invalid change dispatch: battleReward");
			            }
			            
			            // Example: with "battleReward" on top and one more name below, the top
			            // name is popped, cond is true, and the stack, now holding only that one
			            // name, goes to the reward's own Dispatch.
			            return this._battleReward.Dispatch(path, value);
			        }
			        
			        break;
			    }
			    
			    
			    case "clanWarInfo1" :
			    {
			        if (!cond)
			        {
			            // Replaced as a whole, like battleReward; null clears it.
			            this._clanWarInfo1 = (value == null) ? null : new ClanWarInfo(value);
			            if (this.clanWarInfo1Changed != null)
			            {
			                this.clanWarInfo1Changed(this._clanWarInfo1);
			            }
			            
			        }
			        else
			        {
			            if (this._clanWarInfo1 == null)
			            {
			                throw new System.Exception("Invalid change dispatch: clanWarInfo1");
			            }
			            
			            // Forwarded to the held ClanWarInfo, and its result is returned without
			            // raising clanWarInfo1Changed.
			            return this._clanWarInfo1.Dispatch(path, value);
			        }
			        
			        break;
			    }
			    
			    
			    case "clanWarInfo2" :
			    {
			        if (!cond)
			        {
			            this._clanWarInfo2 = (value == null) ? null : new ClanWarInfo(value);
			            if (this.clanWarInfo2Changed != null)
			            {
			                this.clanWarInfo2Changed(this._clanWarInfo2);
			            }
			            
			        }
			        else
			        {
			            if (this._clanWarInfo2 == null)
			            {
			                throw new System.Exception("Invalid change dispatch: clanWarInfo2");
			            }
			            
			            // Same forwarding as clanWarInfo1, but into the second ClanWarInfo.
			            return this._clanWarInfo2.Dispatch(path, value);
			        }
			        
			        break;
			    }
			    
			    
			    case "squads" :
			    {
			        if (!cond)
			        {
			            // The whole array is rebuilt with TypedArray.Of, one new SquadReport per
			            // element, or set to null.
			            this._squads = (value == null) ? null : TypedArray.Of(value, (object v) => new SquadReport(v));
			            if (this.squadsChanged != null)
			            {
			                this.squadsChanged(this._squads);
			            }
			            
			        }
			        else
			        {
			            // There is no per-element path into squads, so any longer path throws and
			            // a single squad cannot be changed alone.
			            throw new System.Exception("Invalid change dispatch: squads");
			        }
			        
			        break;
			    }
			    
			    
			    default :
			    {
			        // Pushing the name back leaves the stack unchanged for the caller, which can
			        // then route the path elsewhere.
			        path.Push(field);
			        return false;
			    }
			    
			}
			
			// Reached only after a leaf field was set and its event raised; forwarded changes
			// return earlier with the child's result.
			return true;
		}
	}
}

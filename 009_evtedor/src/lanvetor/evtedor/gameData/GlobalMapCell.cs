/*
 * Holds the state of one global-map cell, built from a loosely typed source object and kept
 * current by path-based change updates. The constructor copies each known field through the haxe
 * runtime. It always reads cellId, reads the other fields only when present, and wraps
 * battleReward in a BattleRewardAtStake. After that, Dispatch is the only way values change: it
 * pops a field name off a path stack, replaces the matching backing field and raises that field's
 * change event, or hands a deeper path to the nested battleReward. Read-only properties expose the
 * backing fields through protected getters, so readers and listeners see the same state.
 */
using elravan.clientapi;
using System;
using System.Collections.Generic;

namespace lanvetor.evtedor.gameData
{
	public class GlobalMapCell: IDispatcher
	{
		private static Dictionary<string, int> fieldIds;

		/// <summary>
		/// Each change event is raised by Dispatch just after its backing field is replaced, and it
		/// carries the new value. It is raised on every matching update, even when the new value
		/// equals the old one, and is skipped only when no handler is attached.
		/// </summary>
		public event Action<double?> timeChanged;

		public event Action<double?> takeoverTimeChanged;

		public event Action<int?> takenCountChanged;

		public event Action<string> playerMapIdChanged;

		public event Action<string> playerIdChanged;

		public event Action<string> playerClanIdChanged;

		public event Action<string> npcMapIdChanged;

		public event Action<string> nameChanged;

		public event Action<int?> levelChanged;

		public event Action<double?> lastTributeTimeChanged;

		public event Action<string> flagIdChanged;

		public event Action<string> cellIdChanged;

		public event Action<BattleRewardAtStake> battleRewardChanged;

		public event Action<int?> attackAttemptCounterChanged;

		/// <summary>
		/// Each property returns its backing field through a protected getter, so it shows the
		/// latest value written by the constructor or by Dispatch; there are no setters.
		/// </summary>
		public double? time
		{
			get
			{
				return this._get_time();
			}
		}

		public double? takeoverTime
		{
			get
			{
				return this._get_takeoverTime();
			}
		}

		public int? takenCount
		{
			get
			{
				return this._get_takenCount();
			}
		}

		public string playerMapId
		{
			get
			{
				return this._get_playerMapId();
			}
		}

		public string playerId
		{
			get
			{
				return this._get_playerId();
			}
		}

		public string playerClanId
		{
			get
			{
				return this._get_playerClanId();
			}
		}

		public string npcMapId
		{
			get
			{
				return this._get_npcMapId();
			}
		}

		public string name
		{
			get
			{
				return this._get_name();
			}
		}

		public int? level
		{
			get
			{
				return this._get_level();
			}
		}

		public double? lastTributeTime
		{
			get
			{
				return this._get_lastTributeTime();
			}
		}

		public string flagId
		{
			get
			{
				return this._get_flagId();
			}
		}

		public string cellId
		{
			get
			{
				return this._get_cellId();
			}
		}

		public BattleRewardAtStake battleReward
		{
			get
			{
				return this._get_battleReward();
			}
		}

		public int? attackAttemptCounter
		{
			get
			{
				return this._get_attackAttemptCounter();
			}
		}

		/// <summary>
		/// A nullable backing field stays null when the source object lacks that field or a later
		/// update sends null, so null here means no value rather than zero.
		/// </summary>
		protected int? _attackAttemptCounter;

		protected BattleRewardAtStake _battleReward;

		protected string _cellId;

		protected string _flagId;

		protected double? _lastTributeTime;

		protected int? _level;

		protected string _name;

		protected string _npcMapId;

		protected string _playerClanId;

		protected string _playerId;

		protected string _playerMapId;

		protected int? _takenCount;

		protected double? _takeoverTime;

		protected double? _time;

		/// <summary>
		/// Builds the cell by reading fields from a dynamic object by name. No events fire here,
		/// because no handler can be attached before construction finishes.
		/// </summary>
		public GlobalMapCell(object value)
		{
			// An optional field is read only when hasField finds it; otherwise the backing field
			// stays null and no conversion is attempted.
			if (haxe.root.Reflect.hasField(value, "attackAttemptCounter"))
			{
				this._attackAttemptCounter = ((int?)haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "attackAttemptCounter", 18388823, true)));
			}
			if (haxe.root.Reflect.hasField(value, "battleReward"))
			{
				// A present battleReward is wrapped in its own BattleRewardAtStake, and that
				// object later receives nested updates from Dispatch.
				this._battleReward = new BattleRewardAtStake(haxe.lang.Runtime.getField(value, "battleReward", 2141130439, true));
			}
			// cellId is read with no hasField check, so it is the one field here that the
			// constructor treats as always present in the source.
			this._cellId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "cellId", 75664925, true));
			if (haxe.root.Reflect.hasField(value, "flagId"))
			{
				this._flagId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "flagId", 941199015, true));
			}
			if (haxe.root.Reflect.hasField(value, "lastTributeTime"))
			{
				this._lastTributeTime = ((double?)haxe.lang.Runtime.toDouble(haxe.lang.Runtime.getField(value, "lastTributeTime", 1418071462, true)));
			}
			if (haxe.root.Reflect.hasField(value, "level"))
			{
				this._level = ((int?)haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "level", 1919096196, true)));
			}
			if (haxe.root.Reflect.hasField(value, "name"))
			{
				this._name = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "name", 1224700491, true));
			}
			if (haxe.root.Reflect.hasField(value, "npcMapId"))
			{
				this._npcMapId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "npcMapId", 1890799606, true));
			}
			if (haxe.root.Reflect.hasField(value, "playerClanId"))
			{
				this._playerClanId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "playerClanId", 16672658, true));
			}
			if (haxe.root.Reflect.hasField(value, "playerId"))
			{
				this._playerId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "playerId", 1213433244, true));
			}
			if (haxe.root.Reflect.hasField(value, "playerMapId"))
			{
				this._playerMapId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "playerMapId", 167693942, true));
			}
			if (haxe.root.Reflect.hasField(value, "takenCount"))
			{
				this._takenCount = ((int?)haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "takenCount", 941034760, true)));
			}
			if (haxe.root.Reflect.hasField(value, "takeoverTime"))
			{
				this._takeoverTime = ((double?)haxe.lang.Runtime.toDouble(haxe.lang.Runtime.getField(value, "takeoverTime", 1823906504, true)));
			}
			if (haxe.root.Reflect.hasField(value, "time"))
			{
				this._time = ((double?)haxe.lang.Runtime.toDouble(haxe.lang.Runtime.getField(value, "time", 1291635725, true)));
			}
		}

		/// <summary>
		/// The protected getters return the backing fields directly, and the public properties read
		/// through nothing else.
		/// </summary>
		protected int? _get_attackAttemptCounter()
		{
			return this._attackAttemptCounter;
		}

		protected BattleRewardAtStake _get_battleReward()
		{
			return this._battleReward;
		}

		protected string _get_cellId()
		{
			return this._cellId;
		}

		protected string _get_flagId()
		{
			return this._flagId;
		}

		protected double? _get_lastTributeTime()
		{
			return this._lastTributeTime;
		}

		protected int? _get_level()
		{
			return this._level;
		}

		protected string _get_name()
		{
			return this._name;
		}

		protected string _get_npcMapId()
		{
			return this._npcMapId;
		}

		protected string _get_playerClanId()
		{
			return this._playerClanId;
		}

		protected string _get_playerId()
		{
			return this._playerId;
		}

		protected string _get_playerMapId()
		{
			return this._playerMapId;
		}

		protected int? _get_takenCount()
		{
			return this._takenCount;
		}

		protected double? _get_takeoverTime()
		{
			return this._takeoverTime;
		}

		protected double? _get_time()
		{
			return this._time;
		}

		/// <summary>
		/// Applies one change described by a path stack whose top is a field name of this cell. It
		/// returns true when this object applied the change or forwarded it, and false when the
		/// name is unknown. For example, a stack holding only "level" with value 5 pops "level",
		/// finds nothing left, sets _level to 5 and raises levelChanged(5). A stack with
		/// "battleReward" on top of one more name pops "battleReward" and passes the remaining name
		/// on.
		/// </summary>
		public virtual bool Dispatch(System.Collections.Generic.Stack<string> path, object value)
		{
			// Pop removes this object's field name, so a nested object sees only the names below
			// it.
			string field = path.Pop();
			// cond is true when more names remain below the popped one, meaning the change targets
			// something inside this field rather than the field itself.
			bool cond = path.Count > 0;
			switch (field)
			{
			    case "attackAttemptCounter" :
			    {
			        if (!cond)
			        {
			            // A null value clears the counter to no value; any other value goes
			            // through the runtime toInt conversion.
			            this._attackAttemptCounter = (value == null) ? default(Nullable<int>) : ((int?) haxe.lang.Runtime.toInt(value));
			            // The handler runs after the assignment, so a handler that reads
			            // attackAttemptCounter sees the new value.
			            if (this.attackAttemptCounterChanged != null)
			            {
			                this.attackAttemptCounterChanged(this._attackAttemptCounter);
			            }
			            
			        }
			        else
			        {
			            // A scalar field has no children, so a longer path naming it is rejected
			            // with an exception instead of being ignored.
			            throw new System.Exception("Invalid change dispatch: attackAttemptCounter");
			        }
			        
			        break;
			    }
			    
			    
			    case "battleReward" :
			    {
			        if (!cond)
			        {
			            // A whole-object update replaces the BattleRewardAtStake with a fresh one
			            // built from value, or clears it on null. Later nested updates reach only
			            // the new instance.
			            this._battleReward = ((value == null) ? ((BattleRewardAtStake) null) : new BattleRewardAtStake(value));
			            if (this.battleRewardChanged != null)
			            {
			                this.battleRewardChanged(this._battleReward);
			            }
			            
			        }
			        else
			        {
			            // A deeper path goes to the current battleReward with the remaining names
			            // still on the stack, and battleRewardChanged is not raised for such
			            // nested changes.
			            this.battleReward.Dispatch(path, value);
			        }
			        
			        break;
			    }
			    
			    
			    case "cellId" :
			    {
			        if (!cond)
			        {
			            // cellId is converted without the null branch that the optional string
			            // fields use, so a null value goes straight to the runtime toString.
			            this._cellId = haxe.lang.Runtime.toString(value);
			            if (this.cellIdChanged != null)
			            {
			                this.cellIdChanged(this._cellId);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: cellId");
			        }
			        
			        break;
			    }
			    
			    
			    case "flagId" :
			    {
			        if (!cond)
			        {
			            this._flagId = ((value == null) ? ((string) null) : haxe.lang.Runtime.toString(value));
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
			    
			    
			    case "lastTributeTime" :
			    {
			        if (!cond)
			        {
			            this._lastTributeTime = (value == null) ? default(Nullable<double>) : ((double?) haxe.lang.Runtime.toDouble(value));
			            if (this.lastTributeTimeChanged != null)
			            {
			                this.lastTributeTimeChanged(this._lastTributeTime);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: lastTributeTime");
			        }
			        
			        break;
			    }
			    
			    
			    case "level" :
			    {
			        if (!cond)
			        {
			            // Unlike Hero.level, the cell's level is nullable and is cleared when the
			            // update sends null.
			            this._level = (value == null) ? default(Nullable<int>) : ((int?) haxe.lang.Runtime.toInt(value));
			            if (this.levelChanged != null)
			            {
			                this.levelChanged(this._level);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: level");
			        }
			        
			        break;
			    }
			    
			    
			    case "name" :
			    {
			        if (!cond)
			        {
			            this._name = ((value == null) ? ((string) null) : haxe.lang.Runtime.toString(value));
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
			    
			    
			    case "npcMapId" :
			    {
			        if (!cond)
			        {
			            this._npcMapId = ((value == null) ? ((string) null) : haxe.lang.Runtime.toString(value));
			            if (this.npcMapIdChanged != null)
			            {
			                this.npcMapIdChanged(this._npcMapId);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: npcMapId");
			        }
			        
			        break;
			    }
			    
			    
			    case "playerClanId" :
			    {
			        if (!cond)
			        {
			            this._playerClanId = ((value == null) ? ((string) null) : haxe.lang.Runtime.toString(value));
			            if (this.playerClanIdChanged != null)
			            {
			                this.playerClanIdChanged(this._playerClanId);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: playerClanId");
			        }
			        
			        break;
			    }
			    
			    
			    case "playerId" :
			    {
			        if (!cond)
			        {
			            this._playerId = ((value == null) ? ((string) null) : haxe.lang.Runtime.toString(value));
			            if (this.playerIdChanged != null)
			            {
			                this.playerIdChanged(this._playerId);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: playerId");
			        }
			        
			        break;
			    }
			    
			    
			    case "playerMapId" :
			    {
			        if (!cond)
			        {
			            this._playerMapId = ((value == null) ? ((string) null) : haxe.lang.Runtime.toString(value));
			            if (this.playerMapIdChanged != null)
			            {
			                this.playerMapIdChanged(this._playerMapId);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: playerMapId");
			        }
			        
			        break;
			    }
			    
			    
			    case "takenCount" :
			    {
			        if (!cond)
			        {
			            this._takenCount = (value == null) ? default(Nullable<int>) : ((int?) haxe.lang.Runtime.toInt(value));
			            if (this.takenCountChanged != null)
			            {
			                this.takenCountChanged(this._takenCount);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: takenCount");
			        }
			        
			        break;
			    }
			    
			    
			    case "takeoverTime" :
			    {
			        if (!cond)
			        {
			            this._takeoverTime = (value == null) ? default(Nullable<double>) : ((double?) haxe.lang.Runtime.toDouble(value));
			            if (this.takeoverTimeChanged != null)
			            {
			                this.takeoverTimeChanged(this._takeoverTime);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: takeoverTime");
			        }
			        
			        break;
			    }
			    
			    
			    case "time" :
			    {
			        if (!cond)
			        {
			            this._time = (value == null) ? default(Nullable<double>) : ((double?) haxe.lang.Runtime.toDouble(value));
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
			    
			    
			    
			    default:
			    {
			        // An unknown name is pushed back so the stack is as the caller passed it,
			        // which lets an overriding Dispatch or another handler try the same path.
			        path.Push(field);
			        return false;
			    }
			    
			}
			
			// Reached only after a matching case has applied the change or forwarded it to the
			// nested object.
			return true;
		}
	}
}

/*
 * Tracks one daily quest's progress and reward state, built from a loosely typed source and then
 * kept current by path-based changes. The constructor reads count, difficulty, requiredCount,
 * rewardId and rewardLevelIndex with no presence check. It reads reward, rewardReceived, seen and
 * time only when the source has them; otherwise they keep their defaults of null, null, false and
 * 0. Dispatch sets one field per call from the top name of the path and raises that field's event
 * afterwards. The reward is rebuilt as a DailyQuestRewardLevelData from the raw value instead of
 * being kept raw. No field here holds nested data, so a change aimed below any of them throws.
 */
using elravan.clientapi;
using System;
using System.Collections.Generic;

namespace lanvetor.evtedor.gameData
{
	/// <summary>
	/// A daily quest the player has: how far it is (count of requiredCount), whether it was seen
	/// and its reward received, and the reward it gives (from dailyQuestRewards[rewardId], the level
	/// at rewardLevelIndex, for its difficulty).
	/// </summary>
	public class DailyQuestState: IDispatcher
	{
		/// <summary>
		/// These events fire only from Dispatch, after their field is written; building the object
		/// raises none of them, so code that needs the starting values must read the properties.
		/// </summary>
		public event Action<int> countChanged;

		public event Action<string> difficultyChanged;

		public event Action<int> requiredCountChanged;

		public event Action<lanvetor.evtedor.defData.DailyQuestRewardLevelData> rewardChanged;

		public event Action<string> rewardIdChanged;

		public event Action<int> rewardLevelIndexChanged;

		public event Action<bool?> rewardReceivedChanged;

		public event Action<bool> seenChanged;

		public event Action<double> timeChanged;

		public int count
		{
			get
			{
				return this._get_count();
			}
		}

		public string difficulty
		{
			get
			{
				return this._get_difficulty();
			}
		}

		public int requiredCount
		{
			get
			{
				return this._get_requiredCount();
			}
		}

		public lanvetor.evtedor.defData.DailyQuestRewardLevelData reward
		{
			get
			{
				return this._get_reward();
			}
		}

		public string rewardId
		{
			get
			{
				return this._get_rewardId();
			}
		}

		public int rewardLevelIndex
		{
			get
			{
				return this._get_rewardLevelIndex();
			}
		}

		public bool? rewardReceived
		{
			get
			{
				return this._get_rewardReceived();
			}
		}

		public bool seen
		{
			get
			{
				return this._get_seen();
			}
		}

		public double time
		{
			get
			{
				return this._get_time();
			}
		}

		protected int _count;

		protected string _difficulty;

		protected int _requiredCount;

		protected lanvetor.evtedor.defData.DailyQuestRewardLevelData _reward;

		protected string _rewardId;

		protected int _rewardLevelIndex;

		/// <summary>
		/// Null here means the source gave no rewardReceived or a change cleared it.
		/// </summary>
		protected bool? _rewardReceived;

		/// <summary>
		/// A plain bool: it is false when the source lacks the field, and it can never report null.
		/// </summary>
		protected bool _seen;

		/// <summary>
		/// Stays 0 when the source has no time field.
		/// </summary>
		protected double _time;

		public DailyQuestState(object value)
		{
			// getField_f yields a double, and the int cast truncates toward zero, so a source
			// count of 2.9 would be stored as 2. Unlike the optional fields further down, there is
			// no hasField check.
			this._count = (int)haxe.lang.Runtime.getField_f(value, "count", 1248019663, true);
			this._difficulty = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "difficulty", 1200508475, true));
			this._requiredCount = (int)haxe.lang.Runtime.getField_f(value, "requiredCount", 52939504, true);
			if (haxe.root.Reflect.hasField(value, "reward"))
			{
				// The reward is wrapped at once in a DailyQuestRewardLevelData built from the raw
				// source object; without the field it stays null.
				this._reward = new lanvetor.evtedor.defData.DailyQuestRewardLevelData(haxe.lang.Runtime.getField(value, "reward", 186260335, true));
			}
			this._rewardId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "rewardId", 443241770, true));
			this._rewardLevelIndex = (int)haxe.lang.Runtime.getField_f(value, "rewardLevelIndex", 431609661, true);
			if (haxe.root.Reflect.hasField(value, "rewardReceived"))
			{
				this._rewardReceived = ((bool?)haxe.lang.Runtime.toBool(haxe.lang.Runtime.getField(value, "rewardReceived", 1586013104, true)));
			}
			if (haxe.root.Reflect.hasField(value, "seen"))
			{
				this._seen = haxe.lang.Runtime.toBool(haxe.lang.Runtime.getField(value, "seen", 1280345467, true));
			}
			if (haxe.root.Reflect.hasField(value, "time"))
			{
				this._time = haxe.lang.Runtime.toDouble(haxe.lang.Runtime.getField(value, "time", 1291635725, true));
			}
		}

		protected int _get_count()
		{
			return this._count;
		}

		protected string _get_difficulty()
		{
			return this._difficulty;
		}

		protected int _get_requiredCount()
		{
			return this._requiredCount;
		}

		protected lanvetor.evtedor.defData.DailyQuestRewardLevelData _get_reward()
		{
			return this._reward;
		}

		protected string _get_rewardId()
		{
			return this._rewardId;
		}

		protected int _get_rewardLevelIndex()
		{
			return this._rewardLevelIndex;
		}

		protected bool? _get_rewardReceived()
		{
			return this._rewardReceived;
		}

		protected bool _get_seen()
		{
			return this._seen;
		}

		protected double _get_time()
		{
			return this._time;
		}

		/// <summary>
		/// Pops one name: a leaf sets the field and raises its event; a deeper path goes on to the
		/// field's own Dispatch. An unknown name is pushed back and false returned.
		/// </summary>
		public virtual bool Dispatch(Stack<string> path, object value)
		{
			// Pop takes the outermost name; cond marks that more names remain beneath it.
			string field = path.Pop();
			bool cond = path.Count > 0;
			switch (field)
			{
			    case "count" :
			    {
			        // Example: path ["count"] with value 3 sets _count to 3, raises
			        // countChanged(3) and returns true. Path ["count", "x"] throws instead,
			        // because count has no inner fields.
			        if (!cond)
			        {
			            this._count = haxe.lang.Runtime.toInt(value);
			            if (this.countChanged != null)
			            {
			                this.countChanged(this._count);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: count");
			        }
			        
			        break;
			    }
			    
			    
			    case "difficulty" :
			    {
			        if (!cond)
			        {
			            // difficulty and rewardId are stored as strings after toString, with no
			            // check against any known set of values.
			            this._difficulty = haxe.lang.Runtime.toString(value);
			            if (this.difficultyChanged != null)
			            {
			                this.difficultyChanged(this._difficulty);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: difficulty");
			        }
			        
			        break;
			    }
			    
			    
			    case "requiredCount" :
			    {
			        if (!cond)
			        {
			            this._requiredCount = haxe.lang.Runtime.toInt(value);
			            if (this.requiredCountChanged != null)
			            {
			                this.requiredCountChanged(this._requiredCount);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: requiredCount");
			        }
			        
			        break;
			    }
			    
			    
			    case "reward" :
			    {
			        if (!cond)
			        {
			            // A change replaces the reward with a new wrapper built from the raw
			            // value, so a handler that still holds the old DailyQuestRewardLevelData
			            // keeps the old data. A null value clears the reward without building
			            // anything.
			            this._reward = (value == null) ? null : new lanvetor.evtedor.defData.DailyQuestRewardLevelData(value);
			            if (this.rewardChanged != null)
			            {
			                this.rewardChanged(this._reward);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: reward");
			        }
			        
			        break;
			    }
			    
			    
			    case "rewardId" :
			    {
			        if (!cond)
			        {
			            this._rewardId = haxe.lang.Runtime.toString(value);
			            if (this.rewardIdChanged != null)
			            {
			                this.rewardIdChanged(this._rewardId);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: rewardId");
			        }
			        
			        break;
			    }
			    
			    
			    case "rewardLevelIndex" :
			    {
			        if (!cond)
			        {
			            this._rewardLevelIndex = haxe.lang.Runtime.toInt(value);
			            if (this.rewardLevelIndexChanged != null)
			            {
			                this.rewardLevelIndexChanged(this._rewardLevelIndex);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: rewardLevelIndex");
			        }
			        
			        break;
			    }
			    
			    
			    case "rewardReceived" :
			    {
			        if (!cond)
			        {
			            // Null is kept as null here rather than passed to toBool, so clearing
			            // rewardReceived reports null, not false.
			            this._rewardReceived = (value == null) ? default(bool?) : ((bool?)haxe.lang.Runtime.toBool(value));
			            if (this.rewardReceivedChanged != null)
			            {
			                this.rewardReceivedChanged(this._rewardReceived);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: rewardReceived");
			        }
			        
			        break;
			    }
			    
			    
			    case "seen" :
			    {
			        if (!cond)
			        {
			            // Unlike rewardReceived, there is no null branch: the value always passes
			            // through toBool before it is stored.
			            this._seen = haxe.lang.Runtime.toBool(value);
			            if (this.seenChanged != null)
			            {
			                this.seenChanged(this._seen);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: seen");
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
			    
			    
			    default :
			    {
			        // Pushing the name back returns the stack to the state it arrived in, so the
			        // caller can try the same name elsewhere.
			        path.Push(field);
			        return false;
			    }
			    
			}
			
			return true;
		}
	}
}

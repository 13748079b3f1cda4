/*
 * Holds one hero's state, read from a loosely typed source object and updated by path-based
 * changes. The constructor always reads exp, level and heroId and reads the other fields only when
 * present. exp and level are plain ints; the rest are nullable numbers or strings. Dispatch pops a
 * field name, replaces the matching backing field and raises its change event with the new value.
 * For an unknown name it pushes the name back and returns false. Every field here is a leaf, so a
 * path that continues past any of them throws.
 */
using elravan.clientapi;
using System;
using System.Collections.Generic;

namespace lanvetor.evtedor.gameData
{
	public class Hero: IDispatcher
	{
		private static Dictionary<string, int> fieldIds;

		public event Action<double?> placeTimeChanged;

		public event Action<int?> mapItemIdChanged;

		public event Action<string> mapIdChanged;

		/// <summary>
		/// levelChanged and expChanged carry plain ints because those fields always hold a value;
		/// the other events may carry null.
		/// </summary>
		public event Action<int> levelChanged;

		public event Action<string> heroIdChanged;

		public event Action<int?> fusionCounterChanged;

		public event Action<int> expChanged;

		public event Action<double?> deathEndTimeChanged;

		public double? placeTime
		{
			get
			{
				return this._get_placeTime();
			}
		}

		public int? mapItemId
		{
			get
			{
				return this._get_mapItemId();
			}
		}

		public string mapId
		{
			get
			{
				return this._get_mapId();
			}
		}

		public int level
		{
			get
			{
				return this._get_level();
			}
		}

		public string heroId
		{
			get
			{
				return this._get_heroId();
			}
		}

		public int? fusionCounter
		{
			get
			{
				return this._get_fusionCounter();
			}
		}

		public int exp
		{
			get
			{
				return this._get_exp();
			}
		}

		public double? deathEndTime
		{
			get
			{
				return this._get_deathEndTime();
			}
		}

		/// <summary>
		/// A nullable field stays null when the source lacks it or an update sends null; exp and
		/// level have no such empty state.
		/// </summary>
		protected double? _deathEndTime;

		protected int _exp;

		protected int? _fusionCounter;

		protected string _heroId;

		protected int _level;

		protected string _mapId;

		protected int? _mapItemId;

		protected double? _placeTime;

		public Hero(object value)
		{
			if (haxe.root.Reflect.hasField(value, "deathEndTime"))
			{
				this._deathEndTime = ((double?)haxe.lang.Runtime.toDouble(haxe.lang.Runtime.getField(value, "deathEndTime", 823340212, true)));
			}
			// getField_f fetches exp as a double, and the cast truncates toward zero, so 12.9
			// becomes 12. No hasField check comes before this read.
			this._exp = (int)haxe.lang.Runtime.getField_f(value, "exp", 5049501, true);
			if (haxe.root.Reflect.hasField(value, "fusionCounter"))
			{
				this._fusionCounter = ((int?)haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "fusionCounter", 245947224, true)));
			}
			// heroId is read unconditionally, like exp and level.
			this._heroId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "heroId", 138734197, true));
			// level goes through the same double-to-int truncation as exp.
			this._level = (int)haxe.lang.Runtime.getField_f(value, "level", 1919096196, true);
			if (haxe.root.Reflect.hasField(value, "mapId"))
			{
				this._mapId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "mapId", 52439447, true));
			}
			if (haxe.root.Reflect.hasField(value, "mapItemId"))
			{
				this._mapItemId = ((int?)haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "mapItemId", 1810434954, true)));
			}
			if (haxe.root.Reflect.hasField(value, "placeTime"))
			{
				this._placeTime = ((double?)haxe.lang.Runtime.toDouble(haxe.lang.Runtime.getField(value, "placeTime", 556489844, true)));
			}
		}

		protected double? _get_deathEndTime()
		{
			return this._deathEndTime;
		}

		protected int _get_exp()
		{
			return this._exp;
		}

		protected int? _get_fusionCounter()
		{
			return this._fusionCounter;
		}

		protected string _get_heroId()
		{
			return this._heroId;
		}

		protected int _get_level()
		{
			return this._level;
		}

		protected string _get_mapId()
		{
			return this._mapId;
		}

		protected int? _get_mapItemId()
		{
			return this._mapItemId;
		}

		protected double? _get_placeTime()
		{
			return this._placeTime;
		}

		/// <summary>
		/// Applies one change addressed by a path stack whose top is a field name of this hero. It
		/// returns true once the change is applied, and false, with the name pushed back, when the
		/// name is unknown. For example, a stack holding only "exp" with value 340 pops "exp",
		/// finds the stack empty, stores 340 and raises expChanged(340).
		/// </summary>
		public virtual bool Dispatch(System.Collections.Generic.Stack<string> path, object value)
		{
			string field = path.Pop();
			// cond is true when names remain below the popped one, which every case here rejects
			// by throwing.
			bool cond = path.Count > 0;
			switch (field)
			{
			    case "deathEndTime" :
			    {
			        if (!cond)
			        {
			            this._deathEndTime = (value == null) ? default(Nullable<double>) : ((double?) haxe.lang.Runtime.toDouble(value));
			            if (this.deathEndTimeChanged != null)
			            {
			                this.deathEndTimeChanged(this._deathEndTime);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: deathEndTime");
			        }
			        
			        break;
			    }
			    
			    
			    case "exp" :
			    {
			        if (!cond)
			        {
			            // exp has no null branch; the value always goes through toInt, since the
			            // field cannot be empty.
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
			    
			    
			    case "fusionCounter" :
			    {
			        if (!cond)
			        {
			            this._fusionCounter = (value == null) ? default(Nullable<int>) : ((int?) haxe.lang.Runtime.toInt(value));
			            if (this.fusionCounterChanged != null)
			            {
			                this.fusionCounterChanged(this._fusionCounter);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: fusionCounter");
			        }
			        
			        break;
			    }
			    
			    
			    case "heroId" :
			    {
			        if (!cond)
			        {
			            // heroId is converted without the null check that the optional mapId uses.
			            this._heroId = haxe.lang.Runtime.toString(value);
			            if (this.heroIdChanged != null)
			            {
			                this.heroIdChanged(this._heroId);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: heroId");
			        }
			        
			        break;
			    }
			    
			    
			    case "level" :
			    {
			        if (!cond)
			        {
			            this._level = haxe.lang.Runtime.toInt(value);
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
			    
			    
			    case "mapId" :
			    {
			        if (!cond)
			        {
			            // mapId is optional, so a null value clears it instead of being converted.
			            this._mapId = ((value == null) ? ((string) null) : haxe.lang.Runtime.toString(value));
			            if (this.mapIdChanged != null)
			            {
			                this.mapIdChanged(this._mapId);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: mapId");
			        }
			        
			        break;
			    }
			    
			    
			    case "mapItemId" :
			    {
			        if (!cond)
			        {
			            this._mapItemId = (value == null) ? default(Nullable<int>) : ((int?) haxe.lang.Runtime.toInt(value));
			            if (this.mapItemIdChanged != null)
			            {
			                this.mapItemIdChanged(this._mapItemId);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: mapItemId");
			        }
			        
			        break;
			    }
			    
			    
			    case "placeTime" :
			    {
			        if (!cond)
			        {
			            this._placeTime = (value == null) ? default(Nullable<double>) : ((double?) haxe.lang.Runtime.toDouble(value));
			            if (this.placeTimeChanged != null)
			            {
			                this.placeTimeChanged(this._placeTime);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: placeTime");
			        }
			        
			        break;
			    }
			    
			    
			    
			    default:
			    {
			        // Pushing the name back leaves the stack unchanged for whichever caller
			        // handles the false result.
			        path.Push(field);
			        return false;
			    }
			    
			}
			
			return true;
		}
	}
}

/*
 * Mirrors pieces of a battle-reward and mine-service state as typed C# objects built from dynamic
 * Haxe values, and applies later changes to them field by field. Each state class reads its
 * initial fields in the constructor, then takes updates through Dispatch: a stack of path segments
 * whose top names a field, plus the new value; the field is overwritten and its change event
 * fires. The function objects turn one dynamic argument into either a string key or a
 * BattleReward_heroExp_value. A listener interface for opened map cells closes the file.
 */
namespace evtedor.lanvetor.stateTypes
{
	/// <summary>
	/// Callable that turns one argument into a string key; if the dynamic argument is
	/// Runtime.undefined, the numeric argument is used instead, so a key can arrive as either a
	/// number or an object.
	/// </summary>
	public class BattleReward_new_521__Fun_2 : global::haxe.lang.Function
	{
		
		public BattleReward_new_521__Fun_2() : base(1, 0)
		{
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
		{
			// A numeric key is formatted by Runtime.toString, so a caller passing only the float
			// gets that number's text form as the key.
			string k = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ( global::haxe.lang.Runtime.toString(( (object) (__fn_float1) ))) : (global::haxe.lang.Runtime.toString(__fn_dyn1)) );
			return this.Delegate(k);
		}
		
		
		public string Delegate(string k)
		{
			return k;
		}
		
		
		public static global::evtedor.lanvetor.stateTypes.BattleReward_new_521__Fun_2 __hx_current;
		
	}
}


namespace evtedor.lanvetor.stateTypes
{
	public class BattleReward_new_521__Fun_1 : global::haxe.lang.Function
	{
		
		public BattleReward_new_521__Fun_1() : base(1, 0)
		{
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
		{
			// When the dynamic argument is undefined, the boxed double is passed on, so
			// BattleReward_heroExp_value then receives a number rather than an object with fields.
			object v = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ( ((object) (__fn_float1) )) : (__fn_dyn1) );
			return this.Delegate(v);
		}
		
		
		public global::evtedor.lanvetor.stateTypes.BattleReward_heroExp_value Delegate(object v)
		{
			return new global::evtedor.lanvetor.stateTypes.BattleReward_heroExp_value(((object) (v) ));
		}
		
		
		public static global::evtedor.lanvetor.stateTypes.BattleReward_new_521__Fun_1 __hx_current;
		
	}
}


namespace evtedor.lanvetor.stateTypes
{
	/// <summary>
	/// Same key conversion as BattleReward_new_521__Fun_2: the numeric argument is stringified when
	/// the dynamic one is undefined, otherwise the dynamic value is converted to a string.
	/// </summary>
	public class BattleReward_new_521__Fun_0 : global::haxe.lang.Function
	{
		
		public BattleReward_new_521__Fun_0() : base(1, 0)
		{
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
		{
			string k1 = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ( global::haxe.lang.Runtime.toString(( (object) (__fn_float1) ))) : (global::haxe.lang.Runtime.toString(__fn_dyn1)) );
			return this.Delegate(k1);
		}
		
		
		public string Delegate(string k1)
		{
			return k1;
		}
		
		
		public static global::evtedor.lanvetor.stateTypes.BattleReward_new_521__Fun_0 __hx_current;
		
	}
}


namespace evtedor.lanvetor.stateTypes
{
	using System;

	/// <summary>
	/// Holds a chest reward's id and count, set from a dynamic object and kept current through
	/// Dispatch, which raises idChanged or countChanged after each write.
	/// </summary>
	public class BattleReward_chest : global::elravan.clientapi.IDispatcher
	{
		
		public BattleReward_chest(object value)
		{
			unchecked
			{
				// getField_f yields a double, and the cast truncates it toward zero, so a count of
				// 3.7 is stored as 3.
				this._count = ((int) (global::haxe.lang.Runtime.getField_f(value, "count", 1248019663, true)) );
				this._id = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "id", 23515, true));
			}
		}
		
		
		public event global::System.Action<string> idChanged;
		
		
		public string id
		{
			get
			{
				return this._get_id();
			}
		}
		
		
		public event global::System.Action<int> countChanged;
		
		
		public int count
		{
			get
			{
				return this._get_count();
			}
		}
		
		
		protected int _count;
		
		protected string _id;
		
		protected int _get_count()
		{
			return this._count;
		}
		
		
		protected string _get_id()
		{
			return this._id;
		}
		
		
		/// <summary>
		/// Pops one segment and handles it only when it is the last one, since both fields are
		/// plain values with nothing beneath them. Returns true when the field was written, false
		/// when the name is unknown. An empty stack makes Pop throw InvalidOperationException, so
		/// callers must pass at least one segment.
		/// </summary>
		public virtual bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value)
		{
			unchecked
			{
				string tmp = path.Pop();
				// Any segment still left after the pop means the path reaches into the field,
				// which a scalar cannot serve.
				bool cont = path.Count > 0;
				switch (((string) (tmp) ))
				{
					case "count":
					{
						if (! cont)
						{
							this._count = ((int) (global::haxe.lang.Runtime.toInt(value)) );
							// The event fires after the field is written and with no comparison to
							// the old value, so a handler reading count sees the new value, even
							// if it did not change.
							if (this.countChanged != null)
							{
								this.countChanged(this._count);
							}
						}
						else
						{
							throw new global::System.Exception("Invalid change dispatch: count");
						}
						
						break;
					}
					
					
					case "id":
					{
						if (! cont)
						{
							this._id = global::haxe.lang.Runtime.toString(value);
							if (this.idChanged != null)
							{
								this.idChanged(this._id);
							}
						}
						else
						{
							throw new global::System.Exception("Invalid change dispatch: id");
						}
						
						break;
					}
					
					
					default:
					{
						// Restoring the popped segment leaves the stack as it was given, so the
						// caller can route the same path elsewhere after the false result.
						path.Push(tmp);
						return false;
					}
					
				}
				
				return true;
			}
		}
		
		
		private static global::System.Collections.Generic.Dictionary<string, int> dl;
		
	}
}


namespace evtedor.lanvetor.stateTypes
{
	using System;

	/// <summary>
	/// Holds a hero's experience result: the gained exp, a maxLevel flag and an optional newLevel,
	/// each with its own change event.
	/// </summary>
	public class BattleReward_heroExp_value : global::elravan.clientapi.IDispatcher
	{
		
		public BattleReward_heroExp_value(object value)
		{
			unchecked
			{
				this._exp = ((int) (global::haxe.lang.Runtime.getField_f(value, "exp", 5049501, true)) );
				this._maxLevel = global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(value, "maxLevel", 478177344, true));
				// newLevel is optional: when the source object lacks it, the field stays null
				// rather than defaulting to 0.
				if (global::haxe.root.Reflect.hasField(value, "newLevel"))
				{
					this._newLevel = ((global::System.Nullable<int>) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "newLevel", 363682052, true))) );
				}
				
			}
		}
		
		
		public event global::System.Action<global::System.Nullable<int>> newLevelChanged;
		
		
		public global::System.Nullable<int> newLevel
		{
			get
			{
				return this._get_newLevel();
			}
		}
		
		
		public event global::System.Action<bool> maxLevelChanged;
		
		
		public bool maxLevel
		{
			get
			{
				return this._get_maxLevel();
			}
		}
		
		
		public event global::System.Action<int> expChanged;
		
		
		public int exp
		{
			get
			{
				return this._get_exp();
			}
		}
		
		
		protected int _exp;
		
		protected bool _maxLevel;
		
		protected global::System.Nullable<int> _newLevel;
		
		protected int _get_exp()
		{
			return this._exp;
		}
		
		
		protected bool _get_maxLevel()
		{
			return this._maxLevel;
		}
		
		
		protected global::System.Nullable<int> _get_newLevel()
		{
			return this._newLevel;
		}
		
		
		public virtual bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value)
		{
			unchecked
			{
				string tmp = path.Pop();
				bool cont = path.Count > 0;
				switch (((string) (tmp) ))
				{
					case "exp":
					{
						if (! cont)
						{
							this._exp = ((int) (global::haxe.lang.Runtime.toInt(value)) );
							if (this.expChanged != null)
							{
								this.expChanged(this._exp);
							}
						}
						else
						{
							throw new global::System.Exception("Invalid change dispatch: exp");
						}
						
						break;
					}
					
					
					case "maxLevel":
					{
						if (! cont)
						{
							this._maxLevel = global::haxe.lang.Runtime.toBool(value);
							if (this.maxLevelChanged != null)
							{
								this.maxLevelChanged(this._maxLevel);
							}
						}
						else
						{
							throw new global::System.Exception("Invalid change dispatch: maxLevel");
						}
						
						break;
					}
					
					
					case "newLevel":
					{
						if (! cont)
						{
							// A null value clears newLevel back to no value; any other value is
							// converted to an int, so the Nullable can be emptied again after
							// being set.
							this._newLevel = (( value == null )) ? default(global::System.Nullable<int>) : ((int) (global::haxe.lang.Runtime.toInt(value)) );
							if (this.newLevelChanged != null)
							{
								this.newLevelChanged(this._newLevel);
							}
						}
						else
						{
							throw new global::System.Exception("Invalid change dispatch: newLevel");
						}
						
						break;
					}
					
					
					default:
					{
						path.Push(tmp);
						return false;
					}
					
				}
				
				return true;
			}
		}
		
		
		private static global::System.Collections.Generic.Dictionary<string, int> dm;
		
	}
}


namespace evtedor.lanvetor.stateTypes
{
	using System;

	/// <summary>
	/// Wraps a single time value from a mine-capture service and pushes updates to it through
	/// Dispatch and timeChanged.
	/// </summary>
	public class CaptureMineServiceData : global::elravan.clientapi.IDispatcher
	{
		
		public CaptureMineServiceData(object value)
		{
			unchecked
			{
				// Time stays a double with no integer cast, unlike the counts above, so fractional
				// values are kept.
				this._time = global::haxe.lang.Runtime.getField_f(value, "time", 1291635725, true);
			}
		}
		
		
		public event global::System.Action<double> timeChanged;
		
		
		public double time
		{
			get
			{
				return this._get_time();
			}
		}
		
		
		protected double _time;
		
		protected double _get_time()
		{
			return this._time;
		}
		
		
		public virtual bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value)
		{
			string tmp = path.Pop();
			bool cont = path.Count > 0;
			switch (((string) (tmp) ))
			{
				case "time":
				{
					if (! cont)
					{
						this._time = global::haxe.lang.Runtime.toDouble(value);
						if (this.timeChanged != null)
						{
							this.timeChanged(this._time);
						}
					}
					else
					{
						throw new global::System.Exception("Invalid change dispatch: time");
					}
					
					break;
				}
				
				
				default:
				{
					path.Push(tmp);
					return false;
				}
				
			}
			
			return true;
		}
		
		
		private static global::System.Collections.Generic.Dictionary<string, int> dn;
		
	}
}


namespace evtedor.lanvetor.stateTypes
{
	using System;
	
	/// <summary>
	/// Carries no fields; the constructor ignores its argument.
	/// </summary>
	public class UpgradeMineServiceData : global::elravan.clientapi.IDispatcher
	{
		
		public UpgradeMineServiceData(object value)
		{
			unchecked
			{
			}
		}
		
		
		public virtual bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value)
		{
			// With no fields to match, every path is rejected and the stack is left untouched.
			return false;
		}
		
	}
}


namespace evtedor.modules
{
	using System;
	
	/// <summary>
	/// Receives the id of each map cell reported as opened.
	/// </summary>
	public interface IGlobalMapChangeListener : global::haxe.lang.IHxObject
	{
		
		void cellOpened(string cellId);
		
	}
}

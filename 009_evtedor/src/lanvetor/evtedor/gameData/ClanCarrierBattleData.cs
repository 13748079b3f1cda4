/*
 * Tracks one clan carrier battle as five values, all read at construction and then kept in step by
 * Dispatch. The constructor reads every field without checking it exists, and level is read as a
 * number and cast to int. Dispatch takes a stack of field names. When only one name is left, it
 * replaces that value and raises its event after the store. Every field here is a leaf, so a
 * longer path throws. defs and state are held as strings and passed on without being parsed.
 */
using elravan.clientapi;
using System;
using System.Collections.Generic;

namespace lanvetor.evtedor.gameData
{
	/// <summary>
	/// The battle the player is in against a clan's carrier: the clan, its level, the war stage and
	/// the battle's serialized defs and state.
	/// </summary>
	public class ClanCarrierBattleData: IDispatcher
	{
		public event Action<string> attackStageChanged;

		public event Action<string> clanIdChanged;

		public event Action<string> defsChanged;

		public event Action<int> levelChanged;

		public event Action<string> stateChanged;

		public string attackStage
		{
			get
			{
				return this._get_attackStage();
			}
		}

		public string clanId
		{
			get
			{
				return this._get_clanId();
			}
		}

		public string defs
		{
			get
			{
				return this._get_defs();
			}
		}

		public int level
		{
			get
			{
				return this._get_level();
			}
		}

		public string state
		{
			get
			{
				return this._get_state();
			}
		}

		protected string _attackStage;

		protected string _clanId;

		protected string _defs;

		protected int _level;

		protected string _state;

		/// <summary>
		/// Each field is read without a presence check, so what a missing key yields depends on
		/// getField rather than on this class.
		/// </summary>
		public ClanCarrierBattleData(object value)
		{
			this._attackStage = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "attackStage", 733686230, true));
			this._clanId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "clanId", 84724049, true));
			this._defs = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "defs", 1114002190, true));
			// The cast to int drops any fractional part of the number read for level; for example,
			// 3.7 would become 3.
			this._level = (int)haxe.lang.Runtime.getField_f(value, "level", 1919096196, true);
			this._state = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "state", 67859985, true));
		}

		protected string _get_attackStage()
		{
			return this._attackStage;
		}

		protected string _get_clanId()
		{
			return this._clanId;
		}

		protected string _get_defs()
		{
			return this._defs;
		}

		protected int _get_level()
		{
			return this._level;
		}

		protected string _get_state()
		{
			return this._state;
		}

		/// <summary>
		/// Pops one name: a leaf sets the field and raises its event; a deeper path goes on to the
		/// field's own Dispatch. An unknown name is pushed back and false returned.
		/// </summary>
		public virtual bool Dispatch(Stack<string> path, object value)
		{
			string field = path.Pop();
			// cond is fixed once the first name is taken: any name left under it means the change
			// aims inside a field, which none of these string and int fields allow.
			bool cond = path.Count > 0;
			switch (field)
			{
			    case "attackStage" :
			    {
			        if (!cond)
			        {
			            this._attackStage = haxe.lang.Runtime.toString(value);
			            if (this.attackStageChanged != null)
			            {
			                this.attackStageChanged(this._attackStage);
			            }
			            
			        }
			        else
			        {
			            // A nested path on a known leaf field is treated as an error rather than
			            // an unknown name, so it throws instead of returning false.
			            throw new System.Exception("Invalid change dispatch: attackStage");
			        }
			        
			        break;
			    }
			    
			    
			    case "clanId" :
			    {
			        if (!cond)
			        {
			            this._clanId = haxe.lang.Runtime.toString(value);
			            if (this.clanIdChanged != null)
			            {
			                this.clanIdChanged(this._clanId);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: clanId");
			        }
			        
			        break;
			    }
			    
			    
			    case "defs" :
			    {
			        if (!cond)
			        {
			            this._defs = haxe.lang.Runtime.toString(value);
			            if (this.defsChanged != null)
			            {
			                this.defsChanged(this._defs);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: defs");
			        }
			        
			        break;
			    }
			    
			    
			    case "level" :
			    {
			        if (!cond)
			        {
			            // Dispatch converts level with toInt, while the constructor reads it
			            // through getField_f and a cast.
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
			    
			    
			    case "state" :
			    {
			        if (!cond)
			        {
			            this._state = haxe.lang.Runtime.toString(value);
			            if (this.stateChanged != null)
			            {
			                this.stateChanged(this._state);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: state");
			        }
			        
			        break;
			    }
			    
			    
			    default :
			    {
			        // An unknown name goes back on the stack and false is returned, leaving the
			        // path whole for the caller.
			        path.Push(field);
			        return false;
			    }
			    
			}
			
			// Reaching here means a leaf field was set and its event raised, if any handler was
			// attached.
			return true;
		}
	}
}

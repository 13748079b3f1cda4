/*
 * Tracks one clan war battle against another member as four string values. The constructor reads
 * all four, and Dispatch updates them one at a time. Dispatch pops a field name from the path
 * stack; if that was the last name, it converts the value with toString, stores it, and raises
 * that field's event after the store. All four fields are leaves, so any longer path throws. A
 * name not handled here is put back on the stack and false is returned.
 */
using elravan.clientapi;
using System;
using System.Collections.Generic;

namespace lanvetor.evtedor.gameData
{
	/// <summary>
	/// The clan war battle the player is in against another clan's member: the enemy, the war
	/// stage and the battle's serialized defs and state.
	/// </summary>
	public class ClanMemberBattleData: IDispatcher
	{
		public event Action<string> attackStageChanged;

		public event Action<string> defsChanged;

		public event Action<string> enemyIdChanged;

		public event Action<string> stateChanged;

		public string attackStage
		{
			get
			{
				return this._get_attackStage();
			}
		}

		public string defs
		{
			get
			{
				return this._get_defs();
			}
		}

		public string enemyId
		{
			get
			{
				return this._get_enemyId();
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

		protected string _defs;

		protected string _enemyId;

		protected string _state;

		/// <summary>
		/// Every field is read unconditionally, with no presence check like the one used for
		/// optional fields.
		/// </summary>
		public ClanMemberBattleData(object value)
		{
			this._attackStage = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "attackStage", 733686230, true));
			this._defs = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "defs", 1114002190, true));
			this._enemyId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "enemyId", 1394242627, true));
			this._state = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "state", 67859985, true));
		}

		protected string _get_attackStage()
		{
			return this._attackStage;
		}

		protected string _get_defs()
		{
			return this._defs;
		}

		protected string _get_enemyId()
		{
			return this._enemyId;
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
			// Once one name is popped, any remaining name makes cond true and sends every known
			// field to its throw branch.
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
			            throw new System.Exception("Invalid change dispatch: attackStage");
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
			    
			    
			    case "enemyId" :
			    {
			        if (!cond)
			        {
			            // The id is stored before enemyIdChanged fires, so a handler reading
			            // enemyId sees the new value.
			            this._enemyId = haxe.lang.Runtime.toString(value);
			            if (this.enemyIdChanged != null)
			            {
			                this.enemyIdChanged(this._enemyId);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: enemyId");
			        }
			        
			        break;
			    }
			    
			    
			    case "state" :
			    {
			        if (!cond)
			        {
			            // state stays a plain string here; Dispatch stores and forwards it without
			            // looking inside.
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
			        // Restoring the popped name keeps the stack unchanged for the caller when this
			        // class does not own the field.
			        path.Push(field);
			        return false;
			    }
			    
			}
			
			// true tells the caller the change was handled here.
			return true;
		}
	}
}

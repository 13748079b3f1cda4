/*
 * Extends Squad with two nullable flags, deployed and unused, read from the source only if present
 * and later changed through Dispatch. A change path goes first to Squad's Dispatch and reaches the
 * flag cases here only when that call returns false. Each flag change then raises its own event
 * with the new value, which may be null.
 */
using elravan.clientapi;
using System;
using System.Collections.Generic;

namespace lanvetor.evtedor.gameData
{
	/// <summary>
	/// A squad of one clan war attack (PlayerData.clanWarSquads.attack.squad): a squad whose hero
	/// may already be sent (deployed) or left out of the attack (unused).
	/// </summary>
	public class ClanWarSquad: Squad, IDispatcher
	{
		public event Action<bool?> deployedChanged;

		public event Action<bool?> unusedChanged;

		public bool? deployed
		{
			get
			{
				return this._get_deployed();
			}
		}

		public bool? unused
		{
			get
			{
				return this._get_unused();
			}
		}

		/// <summary>
		/// Null means the source had no such field or a change cleared it; it is kept apart from
		/// false.
		/// </summary>
		protected bool? _deployed;

		protected bool? _unused;

		public ClanWarSquad(object value): base(value)
		{
			if (haxe.root.Reflect.hasField(value, "deployed"))
			{
				this._deployed = ((bool?)haxe.lang.Runtime.toBool(haxe.lang.Runtime.getField(value, "deployed", 10901062, true)));
			}
			if (haxe.root.Reflect.hasField(value, "unused"))
			{
				this._unused = ((bool?)haxe.lang.Runtime.toBool(haxe.lang.Runtime.getField(value, "unused", 1803720982, true)));
			}
		}

		protected bool? _get_deployed()
		{
			return this._deployed;
		}

		protected bool? _get_unused()
		{
			return this._unused;
		}

		/// <summary>
		/// The base's fields win; a name it doesn't know is tried here, with the stack restored.
		/// </summary>
		public override bool Dispatch(Stack<string> path, object value)
		{
			// The Pop below needs the base to have left the declined name on top of the stack;
			// otherwise the switch would read the wrong name.
			if (base.Dispatch(path, value))
			{
				return true;
			}
			
			string field = path.Pop();
			bool cond = path.Count > 0;
			switch (field)
			{
			    case "deployed" :
			    {
			        if (!cond)
			        {
			            // A null value stays null rather than going through toBool, so a listener
			            // can tell a cleared flag from a false one. Example: value true stores
			            // true and raises deployedChanged(true).
			            this._deployed = (value == null) ? default(bool?) : ((bool?)haxe.lang.Runtime.toBool(value));
			            if (this.deployedChanged != null)
			            {
			                this.deployedChanged(this._deployed);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: deployed");
			        }
			        
			        break;
			    }
			    
			    
			    case "unused" :
			    {
			        if (!cond)
			        {
			            // Same null rule as deployed: a null value clears the flag instead of
			            // making it false.
			            this._unused = (value == null) ? default(bool?) : ((bool?)haxe.lang.Runtime.toBool(value));
			            if (this.unusedChanged != null)
			            {
			                this.unusedChanged(this._unused);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: unused");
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

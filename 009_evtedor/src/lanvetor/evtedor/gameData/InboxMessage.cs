/*
 * Adds four optional fields to the base inbox message type: platform, versionStart, versionEnd and
 * a reward kept as the raw object from the source. The base constructor runs first on the same
 * source, then each field here is copied only if the source has it. Dispatch offers every change
 * path to the base first and handles only the names the base declines. For each of those it stores
 * the new value and then raises the matching event. Nothing here parses or compares the version
 * strings or looks inside the reward.
 */
using elravan.clientapi;
using System;
using System.Collections.Generic;

namespace lanvetor.evtedor.gameData
{
	/// <summary>
	/// A message in the player's inbox (PlayerData.inboxMessages), as the client state names it:
	/// the generated state family's InboxMessage, which holds its common fields and Dispatch, with
	/// the platform and client versions it is shown to and the gift it holds (resources, heroes,
	/// chests; kept as sent, until claimed).
	/// </summary>
	public class InboxMessage: global::evtedor.lanvetor.stateTypes.InboxMessage, IDispatcher
	{
		/// <summary>
		/// Each of these fires from Dispatch after its field is stored; the constructor raises none
		/// of them.
		/// </summary>
		public event Action<string> platformChanged;

		public event Action<object> rewardChanged;

		public event Action<string> versionEndChanged;

		public event Action<string> versionStartChanged;

		public string platform
		{
			get
			{
				return this._get_platform();
			}
		}

		public object reward
		{
			get
			{
				return this._get_reward();
			}
		}

		public string versionEnd
		{
			get
			{
				return this._get_versionEnd();
			}
		}

		public string versionStart
		{
			get
			{
				return this._get_versionStart();
			}
		}

		protected string _platform;

		/// <summary>
		/// Held with no conversion at all, so code that reads reward must know the object's shape
		/// itself.
		/// </summary>
		protected object _reward;

		protected string _versionEnd;

		protected string _versionStart;

		public InboxMessage(object value): base(value)
		{
			if (haxe.root.Reflect.hasField(value, "platform"))
			{
				this._platform = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "platform", 1744417459, true));
			}
			if (haxe.root.Reflect.hasField(value, "reward"))
			{
				this._reward = haxe.lang.Runtime.getField(value, "reward", 186260335, true);
			}
			if (haxe.root.Reflect.hasField(value, "versionEnd"))
			{
				this._versionEnd = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "versionEnd", 805983139, true));
			}
			if (haxe.root.Reflect.hasField(value, "versionStart"))
			{
				this._versionStart = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "versionStart", 429016618, true));
			}
		}

		protected string _get_platform()
		{
			return this._platform;
		}

		protected object _get_reward()
		{
			return this._reward;
		}

		protected string _get_versionEnd()
		{
			return this._versionEnd;
		}

		protected string _get_versionStart()
		{
			return this._versionStart;
		}

		/// <summary>
		/// The base's fields win; a name it doesn't know is tried here, with the stack restored.
		/// </summary>
		public override bool Dispatch(Stack<string> path, object value)
		{
			// The Pop below reads the name the base declined, which needs the base to have pushed
			// that name back before returning false.
			if (base.Dispatch(path, value))
			{
				return true;
			}
			
			string field = path.Pop();
			bool cond = path.Count > 0;
			switch (field)
			{
			    case "platform" :
			    {
			        if (!cond)
			        {
			            // platform and both version fields are converted with toString before they
			            // are stored; a longer path aimed at any of them throws, since none holds
			            // inner fields.
			            this._platform = haxe.lang.Runtime.toString(value);
			            if (this.platformChanged != null)
			            {
			                this.platformChanged(this._platform);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: platform");
			        }
			        
			        break;
			    }
			    
			    
			    case "reward" :
			    {
			        if (!cond)
			        {
			            // A reward change stores the value as given, null included, and passes
			            // that same object to rewardChanged.
			            this._reward = value;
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
			    
			    
			    case "versionEnd" :
			    {
			        if (!cond)
			        {
			            this._versionEnd = haxe.lang.Runtime.toString(value);
			            if (this.versionEndChanged != null)
			            {
			                this.versionEndChanged(this._versionEnd);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: versionEnd");
			        }
			        
			        break;
			    }
			    
			    
			    case "versionStart" :
			    {
			        if (!cond)
			        {
			            this._versionStart = haxe.lang.Runtime.toString(value);
			            if (this.versionStartChanged != null)
			            {
			                this.versionStartChanged(this._versionStart);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: versionStart");
			        }
			        
			        break;
			    }
			    
			    
			    default :
			    {
			        // Restores the stack so the caller sees it unchanged when false comes back.
			        path.Push(field);
			        return false;
			    }
			    
			}
			
			return true;
		}
	}
}

/*
 * Keeps the invite reward numbers already claimed as an int array, and the invited users as a
 * DispatchingDictionary keyed by string. Both are optional in the source and stay null when it
 * lacks them. Dispatch replaces either one whole when the path ends at its name. For users it also
 * forwards deeper paths into the dictionary, so a single entry can change without the rest being
 * rebuilt.
 */
using elravan.clientapi;
using System;
using System.Collections.Generic;

namespace lanvetor.evtedor.gameData
{
	/// <summary>
	/// The friends the player invited (users, by user id) and which invite rewards were claimed.
	/// </summary>
	public class InvitesData: IDispatcher
	{
		public event Action<int[]> claimedRewardsChanged;

		public event Action<DispatchingDictionary<string, int, int?>> usersChanged;

		public int[] claimedRewards
		{
			get
			{
				return this._get_claimedRewards();
			}
		}

		public DispatchingDictionary<string, int, int?> users
		{
			get
			{
				return this._get_users();
			}
		}

		protected int[] _claimedRewards;

		protected DispatchingDictionary<string, int, int?> _users;

		public InvitesData(object value)
		{
			if (haxe.root.Reflect.hasField(value, "claimedRewards"))
			{
				this._claimedRewards = ToInts(haxe.lang.Runtime.getField(value, "claimedRewards", 1689637001, true));
			}
			if (haxe.root.Reflect.hasField(value, "users"))
			{
				// Keys pass through unchanged; values are converted by the delegate object passed
				// second.
				this._users = new DispatchingDictionary<string, int, int?>((string k) => k, new InvitesData_new_514__Fun().Delegate, haxe.lang.Runtime.getField(value, "users", 707948488, true));
			}
		}

		protected int[] _get_claimedRewards()
		{
			return this._claimedRewards;
		}

		protected DispatchingDictionary<string, int, int?> _get_users()
		{
			return this._users;
		}

		/// <summary>
		/// Casts the value to a haxe Array and converts each element with toInt into a new int
		/// array of the same length. An empty array gives an empty int[], and a value that is not
		/// an Array makes the cast throw. Example: [1, 4] becomes {1, 4}.
		/// </summary>
		protected static int[] ToInts(object value)
		{
			haxe.root.Array source = (haxe.root.Array)value;
			int[] result = new int[source.length];
			for (int i = 0; i < source.length; i++)
			{
				result[i] = haxe.lang.Runtime.toInt(source[i]);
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
			    case "claimedRewards" :
			    {
			        if (!cond)
			        {
			            // claimedRewards has no per-element path: any change replaces the whole
			            // array, and a longer path throws below.
			            this._claimedRewards = (value == null) ? null : ToInts(value);
			            if (this.claimedRewardsChanged != null)
			            {
			                this.claimedRewardsChanged(this._claimedRewards);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: claimedRewards");
			        }
			        
			        break;
			    }
			    
			    
			    case "users" :
			    {
			        if (!cond)
			        {
			            this._users = (value == null) ? null : new DispatchingDictionary<string, int, int?>((string k) => k, new InvitesData_Dispatch_514__Fun().Delegate, value);
			            if (this.usersChanged != null)
			            {
			                this.usersChanged(this._users);
			            }
			            
			        }
			        else
			        {
			            // Forwarding needs an existing dictionary, so a change aimed inside users
			            // throws while users is null.
			            if (this._users == null)
			            {
			                throw new System.Exception("Invalid change dispatch: users");
			            }
			            
			            // The nested result is returned as is, with "users" already popped from
			            // the stack and not pushed back.
			            return this._users.Dispatch(path, value);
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

/*
 * Holds what one cell battle can win: rating, resources and rewardPack. All three are optional,
 * filled from a loosely typed object at construction and changed later by Dispatch, which reads a
 * path of field names off a stack. The constructor sets only the fields the source object has, so
 * any of the three can stay null. A leaf change replaces the stored value first and only then
 * raises the matching event, so listeners read the new state. A change that goes deeper than
 * resources is handed to its DispatchingDictionary, which must already exist.
 */
using elravan.clientapi;
using System;
using System.Collections.Generic;

namespace lanvetor.evtedor.gameData
{
	/// <summary>
	/// What a battle for a cell can win: rating, resources and a reward pack (a key of the defs'
	/// rewardPacks).
	/// </summary>
	public class BattleRewardAtStake: IDispatcher
	{
		public event Action<int?> ratingChanged;

		public event Action<DispatchingDictionary<string, int, int?>> resourcesChanged;

		public event Action<string> rewardPackChanged;

		public int? rating
		{
			get
			{
				return this._get_rating();
			}
		}

		public DispatchingDictionary<string, int, int?> resources
		{
			get
			{
				return this._get_resources();
			}
		}

		public string rewardPack
		{
			get
			{
				return this._get_rewardPack();
			}
		}

		protected int? _rating;

		protected DispatchingDictionary<string, int, int?> _resources;

		protected string _rewardPack;

		/// <summary>
		/// Each field is set only when the source has that key, so a missing key leaves rating,
		/// resources or rewardPack null; readers must check each one.
		/// </summary>
		public BattleRewardAtStake(object value)
		{
			if (haxe.root.Reflect.hasField(value, "rating"))
			{
				this._rating = ((int?)haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "rating", 998913053, true)));
			}
			if (haxe.root.Reflect.hasField(value, "resources"))
			{
				// Resource keys map through the identity lambda, and values are built through the
				// BattleRewardAtStake_Dispatch_514__Fun delegate; Dispatch builds the dictionary
				// the same way.
				this._resources = new DispatchingDictionary<string, int, int?>((string k) => k, new BattleRewardAtStake_Dispatch_514__Fun().Delegate, haxe.lang.Runtime.getField(value, "resources", 967890917, true));
			}
			if (haxe.root.Reflect.hasField(value, "rewardPack"))
			{
				this._rewardPack = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "rewardPack", 275317224, true));
			}
		}

		protected int? _get_rating()
		{
			return this._rating;
		}

		protected DispatchingDictionary<string, int, int?> _get_resources()
		{
			return this._resources;
		}

		protected string _get_rewardPack()
		{
			return this._rewardPack;
		}

		/// <summary>
		/// Pops one name: a leaf sets the field and raises its event; a deeper path goes on to the
		/// field's own Dispatch. An unknown name is pushed back and false returned.
		/// </summary>
		public virtual bool Dispatch(Stack<string> path, object value)
		{
			string field = path.Pop();
			// cond is true when a name remains under the one just popped, meaning the change aims
			// inside the field rather than at the field itself; with resources on top and a
			// resource key beneath it, cond is true.
			bool cond = path.Count > 0;
			switch (field)
			{
			    case "rating" :
			    {
			        if (!cond)
			        {
			            // A null value stores no rating; any other value is converted through
			            // toInt.
			            this._rating = (value == null) ? default(int?) : ((int?)haxe.lang.Runtime.toInt(value));
			            if (this.ratingChanged != null)
			            {
			                this.ratingChanged(this._rating);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: rating");
			        }
			        
			        break;
			    }
			    
			    
			    case "resources" :
			    {
			        if (!cond)
			        {
			            // A whole new object replaces the dictionary instance, so handlers
			            // subscribed to the old dictionary stop seeing updates; null removes it.
			            this._resources = (value == null) ? null : new DispatchingDictionary<string, int, int?>((string k) => k, new BattleRewardAtStake_Dispatch_514__Fun().Delegate, value);
			            if (this.resourcesChanged != null)
			            {
			                this.resourcesChanged(this._resources);
			            }
			            
			        }
			        else
			        {
			            // A nested change needs an existing dictionary to apply to; when resources
			            // was never set this throws instead of creating one.
			            if (this._resources == null)
			            {
			                throw new System.Exception("Invalid change dispatch: resources");
			            }
			            
			            // The dictionary's own result is returned directly, so resourcesChanged is
			            // not raised for nested edits.
			            return this._resources.Dispatch(path, value);
			        }
			        
			        break;
			    }
			    
			    
			    case "rewardPack" :
			    {
			        if (!cond)
			        {
			            this._rewardPack = haxe.lang.Runtime.toString(value);
			            if (this.rewardPackChanged != null)
			            {
			                this.rewardPackChanged(this._rewardPack);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: rewardPack");
			        }
			        
			        break;
			    }
			    
			    
			    default :
			    {
			        // Pushing the name back leaves the stack as the caller passed it, so the
			        // caller can offer the same path to another dispatcher.
			        path.Push(field);
			        return false;
			    }
			    
			}
			
			return true;
		}
	}
}

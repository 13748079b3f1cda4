/*
 * Holds one member's state in a clan war, built from a loosely typed object and then updated
 * through Dispatch in the same way as ClanWarData. The constructor reads userId unconditionally
 * and each other field only when it is present. attacksLeft becomes a DispatchingDictionary keyed
 * by the raw string keys, with values converted by the ClanWarMember_Dispatch_514__Fun delegate.
 * Dispatch pops one field name, assigns the value and raises the matching event for a leaf, and
 * forwards deeper paths only into attacksLeft.
 */
using elravan.clientapi;
using System;
using System.Collections.Generic;

namespace lanvetor.evtedor.clanData
{
	/// <summary>
	/// One player in a clan war: the attacks left in each stage, the damage done, and the defences won
	/// and lost.
	/// </summary>
	public class ClanWarMember: IDispatcher
	{
		public event Action<DispatchingDictionary<string, int, int?>> attacksLeftChanged;

		/// <summary>
		/// Carries an int? so handlers can receive null when the count is cleared.
		/// </summary>
		public event Action<int?> successfullDefenceCountChanged;

		public event Action<string> userIdChanged;

		public event Action<int> warDamageChanged;

		public event Action<int?> winsCountChanged;

		public event Action<int> orderIdChanged;

		public event Action<int> pointsChanged;

		public DispatchingDictionary<string, int, int?> attacksLeft
		{
			get
			{
				return this._get_attacksLeft();
			}
		}

		/// <summary>
		/// Null rather than zero when the source object lacked the field or a null was dispatched,
		/// so an unset count stays distinct from a count of 0.
		/// </summary>
		public int? successfullDefenceCount
		{
			get
			{
				return this._get_successfullDefenceCount();
			}
		}

		public string userId
		{
			get
			{
				return this._get_userId();
			}
		}

		/// <summary>
		/// Unlike the two nullable counts, warDamage, orderId and points read 0 when absent.
		/// </summary>
		public int warDamage
		{
			get
			{
				return this._get_warDamage();
			}
		}

		public int? winsCount
		{
			get
			{
				return this._get_winsCount();
			}
		}

		public int orderId
		{
			get
			{
				return this._get_orderId();
			}
		}

		public int points
		{
			get
			{
				return this._get_points();
			}
		}

		/// <summary>
		/// Null until the source object or a dispatched change supplies attacksLeft, and any deeper
		/// change into it throws while it is null.
		/// </summary>
		protected DispatchingDictionary<string, int, int?> _attacksLeft;

		protected int? _successfullDefenceCount;

		protected string _userId;

		protected int _warDamage;

		protected int? _winsCount;

		protected int _orderId;

		protected int _points;

		public ClanWarMember(object value)
		{
			// Every field except userId is optional. A missing one keeps its default: null for
			// attacksLeft and the two int? counts, 0 for the plain ints.
			if (haxe.root.Reflect.hasField(value, "attacksLeft"))
			{
				// The same delegate class is used here and in Dispatch, so values are converted
				// the same way whether they arrive at creation or later.
				this._attacksLeft = new DispatchingDictionary<string, int, int?>((string k) => k, new ClanWarMember_Dispatch_514__Fun().Delegate, haxe.lang.Runtime.getField(value, "attacksLeft", 2116041042, true));
			}
			if (haxe.root.Reflect.hasField(value, "successfullDefenceCount"))
			{
				// A present field goes through toInt, and the int result is then wrapped as int?.
				this._successfullDefenceCount = ((int?)haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "successfullDefenceCount", 1098865425, true)));
			}
			// userId is read without a hasField check, so the object is expected to carry it.
			this._userId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "userId", 1106197254, true));
			if (haxe.root.Reflect.hasField(value, "warDamage"))
			{
				this._warDamage = haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "warDamage", 291304375, true));
			}
			if (haxe.root.Reflect.hasField(value, "winsCount"))
			{
				this._winsCount = ((int?)haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "winsCount", 985454712, true)));
			}
			if (haxe.root.Reflect.hasField(value, "orderId"))
			{
				this._orderId = haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "orderId", 1940451337, true));
			}
			if (haxe.root.Reflect.hasField(value, "points"))
			{
				this._points = haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "points", 1999508003, true));
			}
		}

		protected DispatchingDictionary<string, int, int?> _get_attacksLeft()
		{
			return this._attacksLeft;
		}

		protected int? _get_successfullDefenceCount()
		{
			return this._successfullDefenceCount;
		}

		protected string _get_userId()
		{
			return this._userId;
		}

		protected int _get_warDamage()
		{
			return this._warDamage;
		}

		protected int? _get_winsCount()
		{
			return this._winsCount;
		}

		protected int _get_orderId()
		{
			return this._orderId;
		}

		protected int _get_points()
		{
			return this._points;
		}

		/// <summary>
		/// Pops one name: a leaf sets the field and raises its event; a deeper path goes on to the
		/// field's own Dispatch. An unknown name is pushed back and false returned.
		/// </summary>
		public virtual bool Dispatch(Stack<string> path, object value)
		{
			// For example, a stack holding only "points" with value 12 sets _points to 12 and
			// raises pointsChanged(12). A stack of "attacksLeft" then a key pops "attacksLeft" and
			// passes the key on to _attacksLeft.Dispatch.
			string field = path.Pop();
			bool cond = path.Count > 0;
			switch (field)
			{
			    case "attacksLeft" :
			    {
			        if (!cond)
			        {
			            // Replaces the whole dictionary with a new instance; a null value clears
			            // it, and a later deeper path into it then throws.
			            this._attacksLeft = (value == null) ? null : new DispatchingDictionary<string, int, int?>((string k) => k, new ClanWarMember_Dispatch_514__Fun().Delegate, value);
			            if (this.attacksLeftChanged != null)
			            {
			                this.attacksLeftChanged(this._attacksLeft);
			            }
			            
			        }
			        else
			        {
			            if (this._attacksLeft == null)
			            {
			                throw new System.Exception("Invalid change dispatch: attacksLeft");
			            }
			            
			            // Returns the dictionary's result unchanged, including false.
			            return this._attacksLeft.Dispatch(path, value);
			        }
			        
			        break;
			    }
			    
			    
			    case "successfullDefenceCount" :
			    {
			        if (!cond)
			        {
			            // A null value sets the count to null instead of passing null to toInt;
			            // the non-nullable fields below have no such check.
			            this._successfullDefenceCount = (value == null) ? default(int?) : ((int?)haxe.lang.Runtime.toInt(value));
			            if (this.successfullDefenceCountChanged != null)
			            {
			                this.successfullDefenceCountChanged(this._successfullDefenceCount);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: successfullDefenceCount");
			        }
			        
			        break;
			    }
			    
			    
			    case "userId" :
			    {
			        if (!cond)
			        {
			            this._userId = haxe.lang.Runtime.toString(value);
			            if (this.userIdChanged != null)
			            {
			                this.userIdChanged(this._userId);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: userId");
			        }
			        
			        break;
			    }
			    
			    
			    case "warDamage" :
			    {
			        if (!cond)
			        {
			            this._warDamage = haxe.lang.Runtime.toInt(value);
			            if (this.warDamageChanged != null)
			            {
			                this.warDamageChanged(this._warDamage);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: warDamage");
			        }
			        
			        break;
			    }
			    
			    
			    case "winsCount" :
			    {
			        if (!cond)
			        {
			            // Same null handling as successfullDefenceCount: null clears the count,
			            // and any other value goes through toInt.
			            this._winsCount = (value == null) ? default(int?) : ((int?)haxe.lang.Runtime.toInt(value));
			            if (this.winsCountChanged != null)
			            {
			                this.winsCountChanged(this._winsCount);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: winsCount");
			        }
			        
			        break;
			    }
			    
			    
			    case "orderId" :
			    {
			        if (!cond)
			        {
			            this._orderId = haxe.lang.Runtime.toInt(value);
			            if (this.orderIdChanged != null)
			            {
			                this.orderIdChanged(this._orderId);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: orderId");
			        }
			        
			        break;
			    }
			    
			    
			    case "points" :
			    {
			        if (!cond)
			        {
			            this._points = haxe.lang.Runtime.toInt(value);
			            if (this.pointsChanged != null)
			            {
			                this.pointsChanged(this._points);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: points");
			        }
			        
			        break;
			    }
			    
			    
			    default :
			    {
			        // Puts the name back so the stack is as it was and the caller can try another
			        // handler.
			        path.Push(field);
			        return false;
			    }
			    
			}
			
			// True means the change was applied at this level.
			return true;
		}
	}
}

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

		public event Action<int?> successfullDefenceCountChanged;

		public event Action<string> userIdChanged;

		public event Action<int> warDamageChanged;

		public event Action<int?> winsCountChanged;

		public DispatchingDictionary<string, int, int?> attacksLeft
		{
			get
			{
				return this._get_attacksLeft();
			}
		}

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

		protected DispatchingDictionary<string, int, int?> _attacksLeft;

		protected int? _successfullDefenceCount;

		protected string _userId;

		protected int _warDamage;

		protected int? _winsCount;

		public ClanWarMember(object value)
		{
			if (haxe.root.Reflect.hasField(value, "attacksLeft"))
			{
				this._attacksLeft = new DispatchingDictionary<string, int, int?>((string k) => k, new ClanWarMember_Dispatch_514__Fun().Delegate, haxe.lang.Runtime.getField(value, "attacksLeft", 2116041042, true));
			}
			if (haxe.root.Reflect.hasField(value, "successfullDefenceCount"))
			{
				this._successfullDefenceCount = ((int?)haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "successfullDefenceCount", 1098865425, true)));
			}
			this._userId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "userId", 1106197254, true));
			if (haxe.root.Reflect.hasField(value, "warDamage"))
			{
				this._warDamage = haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "warDamage", 291304375, true));
			}
			if (haxe.root.Reflect.hasField(value, "winsCount"))
			{
				this._winsCount = ((int?)haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "winsCount", 985454712, true)));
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
			    case "attacksLeft" :
			    {
			        if (!cond)
			        {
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
			            
			            return this._attacksLeft.Dispatch(path, value);
			        }
			        
			        break;
			    }
			    
			    
			    case "successfullDefenceCount" :
			    {
			        if (!cond)
			        {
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

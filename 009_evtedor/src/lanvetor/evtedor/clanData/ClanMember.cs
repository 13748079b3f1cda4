using elravan.clientapi;
using System;
using System.Collections.Generic;

namespace lanvetor.evtedor.clanData
{
	/// <summary>
	/// One member of a clan: the player (userId) and the role (leader, officer, member...).
	/// </summary>
	public class ClanMember: IDispatcher
	{
		public event Action<string> roleChanged;

		public event Action<string> userIdChanged;

		public string role
		{
			get
			{
				return this._get_role();
			}
		}

		public string userId
		{
			get
			{
				return this._get_userId();
			}
		}

		protected string _role;

		protected string _userId;

		public ClanMember(object value)
		{
			this._role = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "role", 1269754742, true));
			this._userId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "userId", 1106197254, true));
		}

		protected string _get_role()
		{
			return this._role;
		}

		protected string _get_userId()
		{
			return this._userId;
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
			    case "role" :
			    {
			        if (!cond)
			        {
			            this._role = haxe.lang.Runtime.toString(value);
			            if (this.roleChanged != null)
			            {
			                this.roleChanged(this._role);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: role");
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

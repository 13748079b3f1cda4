using elravan.clientapi;
using System;
using System.Collections.Generic;

namespace evtedor.lanvetor.stateTypes
{
	/// <summary>
	/// Players who joined through the player's invites.
	/// </summary>
	public class InvitersServiceData: IDispatcher
	{
		public event Action<string[]> userIdsChanged;

		public string[] userIds
		{
			get
			{
				return this._get_userIds();
			}
		}

		protected string[] _userIds;

		public InvitersServiceData(object value)
		{
			this._userIds = ToStrings(haxe.lang.Runtime.getField(value, "userIds", 1868851885, true));
		}

		protected string[] _get_userIds()
		{
			return this._userIds;
		}

		protected static string[] ToStrings(object value)
		{
			haxe.root.Array source = (haxe.root.Array)value;
			string[] result = new string[source.length];
			for (int i = 0; i < source.length; i++)
			{
				result[i] = haxe.lang.Runtime.toString(source[i]);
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
			    case "userIds" :
			    {
			        if (!cond)
			        {
			            this._userIds = (value == null) ? null : ToStrings(value);
			            if (this.userIdsChanged != null)
			            {
			                this.userIdsChanged(this._userIds);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: userIds");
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

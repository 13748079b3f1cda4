using elravan.clientapi;
using System;
using System.Collections.Generic;

namespace lanvetor.evtedor.gameData
{
	/// <summary>
	/// The level the player has reached in one unit, action or mine line.
	/// </summary>
	public class ResearchItem: IDispatcher
	{
		public event Action<int> levelChanged;

		public int level
		{
			get
			{
				return this._get_level();
			}
		}

		protected int _level;

		public ResearchItem(object value)
		{
			this._level = (int)haxe.lang.Runtime.getField_f(value, "level", 1919096196, true);
		}

		protected int _get_level()
		{
			return this._level;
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
			    case "level" :
			    {
			        if (!cond)
			        {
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

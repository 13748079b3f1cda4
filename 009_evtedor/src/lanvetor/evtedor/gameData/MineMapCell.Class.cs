using elravan.clientapi;
using System;
using System.Collections.Generic;

namespace lanvetor.evtedor.gameData
{
	/// <summary>
	/// A mine cell of the global map: a global map cell with the mine's level.
	/// </summary>
	public class MineMapCell: GlobalMapCell, IDispatcher
	{
		public event Action<int?> mineLevelChanged;

		public int? mineLevel
		{
			get
			{
				return this._get_mineLevel();
			}
		}

		protected int? _mineLevel;

		public MineMapCell(object value): base(value)
		{
			if (haxe.root.Reflect.hasField(value, "mineLevel"))
			{
				this._mineLevel = ((int?)haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "mineLevel", 206537201, true)));
			}
		}

		protected int? _get_mineLevel()
		{
			return this._mineLevel;
		}

		/// <summary>
		/// Pops one name: a leaf sets the field and raises its event; a deeper path goes on to the
		/// field's own Dispatch. An unknown name is pushed back and false returned.
		/// The base class's fields are tried first.
		/// </summary>
		public override bool Dispatch(Stack<string> path, object value)
		{
			if (base.Dispatch(path, value))
			{
				return true;
			}
			
			string field = path.Pop();
			bool cond = path.Count > 0;
			switch (field)
			{
			    case "mineLevel" :
			    {
			        if (!cond)
			        {
			            this._mineLevel = (value == null) ? default(int?) : ((int?)haxe.lang.Runtime.toInt(value));
			            if (this.mineLevelChanged != null)
			            {
			                this.mineLevelChanged(this._mineLevel);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: mineLevel");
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

/*
 * Holds one clan's four integer war stats, first built from a loosely typed source object and then
 * kept current by path-based change messages. The constructor copies a stat only when the source
 * has a field of that name, so a missing stat stays 0. Later, Dispatch takes a stack of field
 * names, stores the new value for the named stat and raises that stat's changed event. It returns
 * false for names this class does not own, so the caller can try them elsewhere.
 */
using elravan.clientapi;
using System;
using System.Collections.Generic;

namespace lanvetor.evtedor.gameData
{
	/// <summary>
	/// One clan's side of a clan war as its end report tells it: war points, attacks used, damage
	/// taken by its carrier (hundredths of a percent) and battles won.
	/// </summary>
	public class ClanWarInfo: IDispatcher
	{
		/// <summary>
		/// Raised only by Dispatch, after _attackUsed has been written, so a handler that reads
		/// attackUsed sees the same number it was passed.
		/// </summary>
		public event Action<int> attackUsedChanged;

		public event Action<int> carrierDamageChanged;

		public event Action<int> warPointChanged;

		public event Action<int> winRateChanged;

		public int attackUsed
		{
			get
			{
				return this._get_attackUsed();
			}
		}

		public int carrierDamage
		{
			get
			{
				return this._get_carrierDamage();
			}
		}

		public int warPoint
		{
			get
			{
				return this._get_warPoint();
			}
		}

		public int winRate
		{
			get
			{
				return this._get_winRate();
			}
		}

		/// <summary>
		/// Within this class only the constructor and Dispatch write these; the public properties
		/// have no setters.
		/// </summary>
		protected int _attackUsed;

		protected int _carrierDamage;

		protected int _warPoint;

		protected int _winRate;

		public ClanWarInfo(object value)
		{
			if (haxe.root.Reflect.hasField(value, "attackUsed"))
			{
				this._attackUsed = haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "attackUsed", 131350053, true));
			}
			if (haxe.root.Reflect.hasField(value, "carrierDamage"))
			{
				this._carrierDamage = haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "carrierDamage", 1411462279, true));
			}
			if (haxe.root.Reflect.hasField(value, "warPoint"))
			{
				this._warPoint = haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "warPoint", 1182880264, true));
			}
			if (haxe.root.Reflect.hasField(value, "winRate"))
			{
				this._winRate = haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "winRate", 1552180508, true));
			}
		}

		protected int _get_attackUsed()
		{
			return this._attackUsed;
		}

		protected int _get_carrierDamage()
		{
			return this._carrierDamage;
		}

		protected int _get_warPoint()
		{
			return this._warPoint;
		}

		protected int _get_winRate()
		{
			return this._winRate;
		}

		/// <summary>
		/// Pops one name: a leaf sets the field and raises its event; a deeper path goes on to the
		/// field's own Dispatch. An unknown name is pushed back and false returned.
		/// </summary>
		public virtual bool Dispatch(Stack<string> path, object value)
		{
			// Pop takes the outermost name, and cond is true when more names lie under it, meaning
			// the change aims inside this field rather than at it.
			string field = path.Pop();
			bool cond = path.Count > 0;
			switch (field)
			{
			    case "attackUsed" :
			    {
			        // Every stat here is a plain int with nothing inside it, so a longer path
			        // always ends in the exception below rather than being forwarded. Example:
			        // path ["carrierDamage"] with value 2500 stores 2500, raises
			        // carrierDamageChanged(2500) and returns true.
			        if (!cond)
			        {
			            this._attackUsed = haxe.lang.Runtime.toInt(value);
			            if (this.attackUsedChanged != null)
			            {
			                this.attackUsedChanged(this._attackUsed);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: attackUsed");
			        }
			        
			        break;
			    }
			    
			    
			    case "carrierDamage" :
			    {
			        if (!cond)
			        {
			            this._carrierDamage = haxe.lang.Runtime.toInt(value);
			            if (this.carrierDamageChanged != null)
			            {
			                this.carrierDamageChanged(this._carrierDamage);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: carrierDamage");
			        }
			        
			        break;
			    }
			    
			    
			    case "warPoint" :
			    {
			        if (!cond)
			        {
			            this._warPoint = haxe.lang.Runtime.toInt(value);
			            if (this.warPointChanged != null)
			            {
			                this.warPointChanged(this._warPoint);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: warPoint");
			        }
			        
			        break;
			    }
			    
			    
			    case "winRate" :
			    {
			        if (!cond)
			        {
			            this._winRate = haxe.lang.Runtime.toInt(value);
			            if (this.winRateChanged != null)
			            {
			                this.winRateChanged(this._winRate);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: winRate");
			        }
			        
			        break;
			    }
			    
			    
			    // Putting the name back leaves the stack as the caller passed it, which a
			    // subclass's Dispatch relies on when it tries the same name after this one
			    // declines.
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

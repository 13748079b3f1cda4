/*
 * Holds what one opened chest gave, as up to three optional fields read from a dynamic object and
 * then changed by Dispatch. Each field is set only if the raw value has it, so the others stay
 * null. Dispatch treats all three as whole values, including heroPart, which is rebuilt rather
 * than updated in place.
 */
using elravan.clientapi;
using System;
using System.Collections.Generic;

namespace lanvetor.evtedor.gameData
{
	/// <summary>
	/// One reward out of an opened chest: a hero, hero parts or a hero boost consumable.
	/// </summary>
	public class OpenChestResult: IDispatcher
	{
		public event Action<string> heroChanged;

		public event Action<string> heroBoostConsumableChanged;

		public event Action<AddHeroPartsClientResult> heroPartChanged;

		public string hero
		{
			get
			{
				return this._get_hero();
			}
		}

		public string heroBoostConsumable
		{
			get
			{
				return this._get_heroBoostConsumable();
			}
		}

		public AddHeroPartsClientResult heroPart
		{
			get
			{
				return this._get_heroPart();
			}
		}

		protected string _hero;

		protected string _heroBoostConsumable;

		protected AddHeroPartsClientResult _heroPart;

		public OpenChestResult(object value)
		{
			// hasField guards each read, so which fields are non-null shows what the raw value
			// carried.
			if (haxe.root.Reflect.hasField(value, "hero"))
			{
				this._hero = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "hero", 1158363130, true));
			}
			if (haxe.root.Reflect.hasField(value, "heroBoostConsumable"))
			{
				this._heroBoostConsumable = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "heroBoostConsumable", 1380487884, true));
			}
			if (haxe.root.Reflect.hasField(value, "heroPart"))
			{
				this._heroPart = new AddHeroPartsClientResult(haxe.lang.Runtime.getField(value, "heroPart", 1472908557, true));
			}
		}

		protected string _get_hero()
		{
			return this._hero;
		}

		protected string _get_heroBoostConsumable()
		{
			return this._heroBoostConsumable;
		}

		protected AddHeroPartsClientResult _get_heroPart()
		{
			return this._heroPart;
		}

		/// <summary>
		/// Pops one name: a leaf sets the field and raises its event; a deeper path goes on to the
		/// field's own Dispatch. An unknown name is pushed back and false returned.
		/// </summary>
		public virtual bool Dispatch(Stack<string> path, object value)
		{
			string field = path.Pop();
			// cond is true when names remain below the popped one. Every case here then throws,
			// since no field takes a nested path.
			bool cond = path.Count > 0;
			switch (field)
			{
			    case "hero" :
			    {
			        if (!cond)
			        {
			            // Setting hero does not clear the other two fields; each field is updated
			            // on its own.
			            this._hero = haxe.lang.Runtime.toString(value);
			            if (this.heroChanged != null)
			            {
			                this.heroChanged(this._hero);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: hero");
			        }
			        
			        break;
			    }
			    
			    
			    case "heroBoostConsumable" :
			    {
			        if (!cond)
			        {
			            this._heroBoostConsumable = haxe.lang.Runtime.toString(value);
			            if (this.heroBoostConsumableChanged != null)
			            {
			                this.heroBoostConsumableChanged(this._heroBoostConsumable);
			            }
			            
			        }
			        else
			        {
			            throw new System.Exception("Invalid change dispatch: heroBoostConsumable");
			        }
			        
			        break;
			    }
			    
			    
			    case "heroPart" :
			    {
			        if (!cond)
			        {
			            // Null clears heroPart; any other value builds a new
			            // AddHeroPartsClientResult, so handlers holding the old object keep its
			            // old data.
			            this._heroPart = (value == null) ? null : new AddHeroPartsClientResult(value);
			            if (this.heroPartChanged != null)
			            {
			                this.heroPartChanged(this._heroPart);
			            }
			            
			        }
			        else
			        {
			            // Unlike MapItem's nested fields, a path inside heroPart is not forwarded
			            // and is an error.
			            throw new System.Exception("Invalid change dispatch: heroPart");
			        }
			        
			        break;
			    }
			    
			    
			    default :
			    {
			        // The name goes back on the stack before false, leaving the path as the caller
			        // gave it.
			        path.Push(field);
			        return false;
			    }
			    
			}
			
			return true;
		}
	}
}

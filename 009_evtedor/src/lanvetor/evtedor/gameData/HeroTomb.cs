/*
 * Extends MapItem with a required rarity string and its change event. Dispatch gives the base the
 * first chance at each change and only then handles rarity. A path going deeper than rarity
 * throws, and any other name is pushed back with false returned.
 */
using elravan.clientapi;
using System;
using System.Collections.Generic;

namespace lanvetor.evtedor.gameData
{
	public class HeroTomb: MapItem, IDispatcher
	{
		public event Action<string> rarityChanged;

		public string rarity
		{
			get
			{
				return this._get_rarity();
			}
		}

		protected string _rarity;

		public HeroTomb(object value): base(value)
		{
			// rarity is read with no presence check, after the base constructor has taken its own
			// fields.
			this._rarity = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "rarity", 976735275, true));
		}

		protected string _get_rarity()
		{
			return this._rarity;
		}

		public override bool Dispatch(System.Collections.Generic.Stack<string> path, object value)
		{
			if (base.Dispatch(path, value))
			{
				return true;
			}
			
			string field = path.Pop();
			bool cond = path.Count > 0;
			if (string.Equals(field, "rarity"))
			{
				if (!cond)
				{
					this._rarity = haxe.lang.Runtime.toString(value);
					if (this.rarityChanged != null)
					{
						this.rarityChanged(this._rarity);
					}
					
				}
				else
				{
					throw new System.Exception("Invalid change dispatch: rarity");
				}
				
			}
			else
			{
				path.Push(field);
				return false;
			}
			
			return true;
		}
	}
}

/*
 * Extends MapItem with a required heroId string and its change event. Dispatch lets the base
 * handle each change first and tries heroId only after that, so base fields take precedence. A
 * path continuing past heroId throws.
 */
using elravan.clientapi;
using System;
using System.Collections.Generic;

namespace lanvetor.evtedor.gameData
{
	public class HeroPlace: MapItem, IDispatcher
	{
		public event Action<string> heroIdChanged;

		public string heroId
		{
			get
			{
				return this._get_heroId();
			}
		}

		protected string _heroId;

		public HeroPlace(object value): base(value)
		{
			this._heroId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "heroId", 138734197, true));
		}

		protected string _get_heroId()
		{
			return this._heroId;
		}

		public override bool Dispatch(System.Collections.Generic.Stack<string> path, object value)
		{
			// The pop below expects the field name still on top, so this relies on the base
			// leaving the stack as it was whenever it returns false.
			if (base.Dispatch(path, value))
			{
				return true;
			}
			
			string field = path.Pop();
			bool cond = path.Count > 0;
			if (string.Equals(field, "heroId"))
			{
				if (!cond)
				{
					this._heroId = haxe.lang.Runtime.toString(value);
					if (this.heroIdChanged != null)
					{
						this.heroIdChanged(this._heroId);
					}
					
				}
				else
				{
					throw new System.Exception("Invalid change dispatch: heroId");
				}
				
			}
			else
			{
				// Other names are pushed back before returning false.
				path.Push(field);
				return false;
			}
			
			return true;
		}
	}
}

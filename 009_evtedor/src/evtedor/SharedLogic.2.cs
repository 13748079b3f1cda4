using System;
using haxe.root;

namespace evtedor {
	public class ClientMapHelper {
		public ClientMapHelper() {
			this.bvh = new global::evtedor.battle.BVH_evtedor__ClientMapHelper_MapItem(null);
			this.items = new global::evtedor._ClientMapHelper.MapItem[0];
		}

		public global::evtedor.battle.BVH_evtedor__ClientMapHelper_MapItem bvh;

		public global::evtedor._ClientMapHelper.MapItem[] items;

		public virtual void addItem(int id, int size, int x, int y) {
			global::evtedor._ClientMapHelper.MapItem item = new global::evtedor._ClientMapHelper.MapItem(id, size, x, y);
			global::evtedor._ClientMapHelper.MapItem[] grown = new global::evtedor._ClientMapHelper.MapItem[this.items.Length + 1];
			global::System.Array.Copy(this.items, 0, grown, 0, this.items.Length);
			grown[this.items.Length] = item;
			this.items = grown;
			// The BVH is rebuilt from the whole array after every add, move and remove.
			this.bvh.build(this.items);
		}

		public virtual void moveItem(int id, int x, int y) {
			int _g = 0;
			global::evtedor._ClientMapHelper.MapItem[] _g1 = this.items;
			while (_g < _g1.Length) {
				global::evtedor._ClientMapHelper.MapItem item = _g1[_g];
				++_g;
				// Every item with this id is moved, not just the first.
				if (item.id == id) {
					item.move(x, y);
				}
			}
			this.bvh.build(this.items);
		}

		public virtual void removeItem(int id) {
			// The new array is shorter by the number of items that have this id.
			int newLength = this.items.Length;
			foreach (global::evtedor._ClientMapHelper.MapItem match in this.items) {
				if (match.id == id) {
					newLength--;
				}
			}
			global::evtedor._ClientMapHelper.MapItem[] @new = new global::evtedor._ClientMapHelper.MapItem[newLength];
			int nextIndex = 0;
			int _g = 0;
			global::evtedor._ClientMapHelper.MapItem[] _g1 = this.items;
			while (_g < _g1.Length) {
				global::evtedor._ClientMapHelper.MapItem item = _g1[_g];
				++_g;
				if (item.id == id) {
					continue;
				}
				@new[nextIndex++] = item;
			}
			this.items = @new;
			this.bvh.build(this.items);
		}

		public virtual int[] getItemsInRadius(int x, int y, int radius) {
			global::evtedor.ClientMapHelper _gthis = this;
			// A zero radius means no limit, and every item id is returned in array order.
			if (radius == 0) {
				int[] all = new int[this.items.Length];
				{
					int _g = 0;
					int _g1 = this.items.Length;
					while (_g < _g1) {
						int i = _g++;
						all[i] = this.items[i].id;
					}
				}
				return all;
			}
			global::haxe.root.Array result = new global::haxe.root.Array(new object[0]);
			// Map positions are in units of 8 per cell, and the +4 puts the point at the cell's
			// centre, e.g. cell (3,5) becomes (28,44).
			int posX = x * 8 + 4;
			int posY = y * 8 + 4;
			// The radius is in hundredths of a cell, truncated toward zero: 250 gives 20 units
			// (2.5 cells). Any radius from 1 to 12 gives 0, so only items exactly at the centre
			// match.
			int rangeUnits = radius * 8 / 100;
			int rangeSq = rangeUnits * rangeUnits;
			// The callback gets indices into items, so the BVH must have been built from the
			// current array. Every mutator rebuilds it for this reason.
			this.bvh.query(posX, posY, rangeSq, new global::evtedor.ClientMapHelper_getItemsInRadius_104__Fun(result, rangeSq, posY, posX, _gthis));
			int[] ret = new int[result.length];
			{
				int _g4 = 0;
				int _g5 = result.length;
				while (_g4 < _g5) {
					int i2 = _g4++;
					ret[i2] = global::haxe.lang.Runtime.toInt(result.__get(i2));
				}
			}
			return ret;
		}

		public virtual bool isItemInRadius(int id, int itemX, int itemY, int x, int y, int radius) {
			// With a zero radius this returns true before the id is looked up, so an unknown id
			// does not throw here.
			if (radius == 0) {
				return true;
			}
			global::evtedor._ClientMapHelper.MapItem targetItem = null;
			int _g = 0;
			global::evtedor._ClientMapHelper.MapItem[] _g1 = this.items;
			while (_g < _g1.Length) {
				global::evtedor._ClientMapHelper.MapItem item = _g1[_g];
				++_g;
				if (item.id == id) {
					targetItem = item;
					break;
				}
			}
			if (targetItem == null) {
				throw global::haxe.lang.HaxeException.wrap(global::haxe.lang.Runtime.concat("no such item ", global::haxe.lang.Runtime.toString(id)));
			}
			int oldItemX = targetItem.x;
			int oldItemY = targetItem.y;
			// The item is moved only to read its position at the tested cell, then moved back
			// before returning. Stored state is unchanged and the BVH is not rebuilt.
			targetItem.move(itemX, itemY);
			int rangeUnits = radius * 8 / 100;
			int dx = targetItem.posX - (x * 8 + 4);
			int dy = targetItem.posY - (y * 8 + 4);
			targetItem.move(oldItemX, oldItemY);
			// This uses the same centre offset and radius scaling as getItemsInRadius, so both
			// methods agree on which items are in range.
			return (dx * dx + dy * dy) <= (rangeUnits * rangeUnits);
		}
	}
}




namespace evtedor {
	public class ClientMapHelper_getItemsInRadius_104__Fun : global::haxe.lang.Function {
		public ClientMapHelper_getItemsInRadius_104__Fun(global::haxe.root.Array result1, int rangeSq, int posY, int posX, global::evtedor.ClientMapHelper _gthis) : base(1, 1) {
			this.result1 = result1;
			this.rangeSq = rangeSq;
			this.posY = posY;
			this.posX = posX;
			this._gthis = _gthis;
		}

		public global::haxe.root.Array result1;

		public int rangeSq;

		public int posY;

		public int posX;

		public global::evtedor.ClientMapHelper _gthis;

		/// <summary>
		/// The argument is an index into the helper's items array. Undefined dynamic means the
		/// index arrived in the float slot.
		/// </summary>
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			int i = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((int)(__fn_float1)) : global::haxe.lang.Runtime.toInt(__fn_dyn1));
			global::evtedor._ClientMapHelper.MapItem item = this._gthis.items[i];
			int dx = item.posX - this.posX;
			int dy = item.posY - this.posY;
			// The BVH query may pass items outside the circle, and this exact squared-distance
			// test filters them out.
			if (((dx * dx + dy * dy) <= this.rangeSq)) {
				{
					int x = item.id;
					this.result1.push(x);
				}
			}
			return ((double)(this.rangeSq));
		}

	}


}


namespace evtedor {
	public class Event : global::haxe.lang.ParamEnum {
		public Event(int index, object[] @params) : base(index, @params) {
		}

		/// <summary>
		/// Names must stay in constructor-index order, because getTag indexes this array with the
		/// event's index.
		/// </summary>
		public static readonly string[] __hx_constructs = new string[]{"ChangeRating", "BoostHero", "GainResource", "OpenChest", "CaptureCell", "LoseCell", "UpgradeMapItem", "BuildMapItem", "ClearObstacle", "BattleEnd", "ResearchComplete", "DefendBase", "AddHero", "CollectHeroTomb"};
		/// <summary>
		/// ResearchComplete and DefendBase take no parameters, so they are single shared instances
		/// rather than factory methods.
		/// </summary>
		public static readonly global::evtedor.Event ResearchComplete = new global::evtedor.Event(10, null);

		public static readonly global::evtedor.Event DefendBase = new global::evtedor.Event(11, null);

		public static global::evtedor.Event ChangeRating(int delta, int newValue) {
			return new global::evtedor.Event(0, new object[]{delta, newValue});
		}

		public static global::evtedor.Event BoostHero(string heroId, int numLevels) {
			return new global::evtedor.Event(1, new object[]{heroId, numLevels});
		}

		public static global::evtedor.Event GainResource(string name, int amount, global::evtedor.ResourceChangeReason source) {
			return new global::evtedor.Event(2, new object[]{name, amount, source});
		}

		public static global::evtedor.Event OpenChest(string defId) {
			return new global::evtedor.Event(3, new object[]{defId});
		}

		public static global::evtedor.Event CaptureCell(global::evtedor.battle.ProcessResult result, string cellId, bool player) {
			return new global::evtedor.Event(4, new object[]{result, cellId, player});
		}

		public static global::evtedor.Event LoseCell(string cellId) {
			return new global::evtedor.Event(5, new object[]{cellId});
		}

		public static global::evtedor.Event UpgradeMapItem(string defId, int level) {
			return new global::evtedor.Event(6, new object[]{defId, level});
		}

		public static global::evtedor.Event BuildMapItem(string defId) {
			return new global::evtedor.Event(7, new object[]{defId});
		}

		public static global::evtedor.Event ClearObstacle(string defId) {
			return new global::evtedor.Event(8, new object[]{defId});
		}

		public static global::evtedor.Event BattleEnd(global::evtedor.battle.ProcessResult result, bool player, int level) {
			return new global::evtedor.Event(9, new object[]{result, player, level});
		}

		public static global::evtedor.Event AddHero(string defId) {
			return new global::evtedor.Event(12, new object[]{defId});
		}

		public static global::evtedor.Event CollectHeroTomb(string rarity) {
			return new global::evtedor.Event(13, new object[]{rarity});
		}

		public override string getTag() {
			return global::evtedor.Event.__hx_constructs[this.index];
		}
	}


}


namespace evtedor {
	public class CommandEvents : global::haxe.lang.HxObject {
		public CommandEvents() {
			global::evtedor.CommandEvents.__hx_ctor_evtedor_CommandEvents(this);
		}

		public static void __hx_ctor_evtedor_CommandEvents(global::evtedor.CommandEvents __hx_this) {
			__hx_this.events = new global::haxe.root.Array(new object[0]);
		}

		/// <summary>
		/// This constructor leaves events null; only the default constructor creates the empty
		/// array.
		/// </summary>
		public CommandEvents(global::haxe.lang.EmptyObject empty) {
		}

		public global::haxe.root.Array events;

		public override object __hx_setField(string @field, int hash, object value, bool handleProperties) {
			int __temp_expr4662 = hash;
			switch (__temp_expr4662) {
				// This hash identifies the "events" field and must match the one in __hx_getField.
				case 376065817:
				{
					this.events = ((global::haxe.root.Array) (value) );
					return value;
				}

				
				default:
				{
					return base.__hx_setField(@field, hash, value, handleProperties);
				}

			}
		}

		public override object __hx_getField(string @field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			int __temp_expr4664 = hash;
			switch (__temp_expr4664) {
				case 376065817:
				{
					return this.events;
				}

				
				default:
				{
					return base.__hx_getField(@field, hash, throwErrors, isCheck, handleProperties);
				}

			}
		}

		public override void __hx_getFields(global::haxe.root.Array baseArr) {
			baseArr.push("events");
			{
				base.__hx_getFields(baseArr);
			}
		}
	}


}

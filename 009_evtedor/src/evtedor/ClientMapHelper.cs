/*
 * Keeps the client's list of map items, each with an id, size and cell position, plus a
 * bounding-volume tree built over that array for range lookups. addItem, moveItem and removeItem
 * each change the array and then rebuild the tree from it, so the tree's indices always refer to
 * the current array. getItemsInRadius queries the tree with a callback object that reads items
 * back from this helper. isItemInRadius checks one item against a position it might move to.
 */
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

		/// <summary>
		/// Grows the array by copying it each time. Ids are not checked, so a repeated id gives two
		/// items that are moved and removed together.
		/// </summary>
		public virtual void addItem(int id, int size, int x, int y) {
			global::evtedor._ClientMapHelper.MapItem item = new global::evtedor._ClientMapHelper.MapItem(id, size, x, y);
			global::evtedor._ClientMapHelper.MapItem[] grown = new global::evtedor._ClientMapHelper.MapItem[this.items.Length + 1];
			global::System.Array.Copy(this.items, 0, grown, 0, this.items.Length);
			grown[this.items.Length] = item;
			this.items = grown;
			// The tree holds indices into the array it was built from, so it is rebuilt after
			// every change.
			this.bvh.build(this.items);
		}

		/// <summary>
		/// Every item with this id moves. An unknown id moves nothing, but the tree is still
		/// rebuilt.
		/// </summary>
		public virtual void moveItem(int id, int x, int y) {
			int _g = 0;
			global::evtedor._ClientMapHelper.MapItem[] _g1 = this.items;
			while (_g < _g1.Length) {
				global::evtedor._ClientMapHelper.MapItem item = _g1[_g];
				++_g;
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
			// With no match, newLength equals the old length and the array is copied unchanged.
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
			// A radius of 0 means no limit: every item's id is returned in array order without
			// using the tree.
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
			// The query point is x*8+4 and the radius is scaled by 8/100 with integer division.
			// For example, x=3 and radius=250 give posX 28, rangeUnits 20 and rangeSq 400; any
			// radius below 13 scales to 0.
			int posX = x * 8 + 4;
			int posY = y * 8 + 4;
			int rangeUnits = radius * 8 / 100;
			int rangeSq = rangeUnits * rangeUnits;
			// Ids collect in result through the callback, which reads items from this helper's
			// array at the time of the query.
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
			if (radius == 0) {
				return true;
			}
			// Only the first item with the id is used.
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
			// The item is moved to the given position only for the distance check, then moved back
			// to its old x and y. The tree is not rebuilt, so it still matches the stored
			// positions.
			targetItem.move(itemX, itemY);
			int rangeUnits = radius * 8 / 100;
			int dx = targetItem.posX - (x * 8 + 4);
			int dy = targetItem.posY - (y * 8 + 4);
			targetItem.move(oldItemX, oldItemY);
			return (dx * dx + dy * dy) <= (rangeUnits * rangeUnits);
		}
	}
}

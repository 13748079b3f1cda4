/*
 * Callback that getItemsInRadius passes to the tree query. For each item index it receives, it
 * compares the squared distance from the query point with rangeSq and records the item's id when
 * it is within range.
 */
using System;
using haxe.root;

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

		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			// The index arrives either as the float argument or, when the dynamic one is set, as a
			// boxed value.
			int i = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((int)(__fn_float1)) : global::haxe.lang.Runtime.toInt(__fn_dyn1));
			global::evtedor._ClientMapHelper.MapItem item = this._gthis.items[i];
			int dx = item.posX - this.posX;
			int dy = item.posY - this.posY;
			if (((dx * dx + dy * dy) <= this.rangeSq)) {
				{
					int x = item.id;
					this.result1.push(x);
				}
			}
			// Always hands back the rangeSq it was built with, so the query gets the same range it
			// started from.
			return ((double)(this.rangeSq));
		}

	}


}

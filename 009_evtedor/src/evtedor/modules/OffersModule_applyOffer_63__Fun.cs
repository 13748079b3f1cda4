/*
 * Raises the first builders' base found among the player's map items by one level, and does
 * nothing when that base is already at its last level. Map items whose defs are not builders'
 * bases are skipped. The call throws when the map holds no items object or an item's def is
 * missing from defs mapItems.
 */
using elravan.clientapi;

namespace evtedor.modules {
	public class OffersModule_applyOffer_63__Fun : global::haxe.lang.Function
	{
		public OffersModule_applyOffer_63__Fun(global::evtedor.modules.OffersModule _g4) : base(1, 0) {
			this._g4 = _g4;
		}
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object item = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? (((object) (__fn_float1) )) : (__fn_dyn1) );
			object mapItems = default(object);
			// A missing items object throws instead of leaving the map unchanged.
			object storedItems = this._g4.context.storage._get(global::haxe.root.Array<object>.__hx_cast<object>(new global::haxe.root.Array<object>(new object[]{"map", "items"})));
			if (( storedItems != default(object) )) {
				mapItems = storedItems;
			}
			else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/OffersModule.hx:64: characters 31-68)");
			}
			
			object items = mapItems;
			int index = 0;
			global::haxe.root.Array<object> keys = global::haxe.root.Reflect.fields(items);
			while (( index < keys.length )) {
				string key = global::haxe.lang.Runtime.toString(keys.__get(index));
				index = ( index + 1 );
				object mi = global::haxe.root.Reflect.field(items, key);
				object mapItemDef = default(object);
				object storedDef = this._g4.context.defs._get(global::haxe.root.Array<object>.__hx_cast<object>(new global::haxe.root.Array<object>(new object[]{"mapItems", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(mi, "defId", 1461859584, true))})));
				if (( storedDef != default(object) )) {
					mapItemDef = storedDef;
				}
				else {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/OffersModule.hx:67: characters 30-78)");
				}
				
				// A null cast marks an item that is not a builders' base, so the loop moves on to
				// the next key.
				object buildersBaseDef = global::evtedor.CastTools.as_BuildersBaseDef(mapItemDef);
				if (( buildersBaseDef == null )) {
					continue;
				}
				
				// Levels are indexed from 0. With 4 def levels, a base at level 3 is at the top,
				// so the call ends without change; a later base is never looked at.
				if (( global::haxe.lang.Runtime.compare(((object) (((int) (global::haxe.lang.Runtime.getField_f(mi, "level", 1919096196, true)) )) ), ((object) (( ((global::haxe.root.Array<object>) (global::haxe.lang.Runtime.getField(buildersBaseDef, "levels", 609205871, true)) ).length - 1 )) )) >= 0 )) {
					return default(object);
				}
				
				// The level is written under the item's own itemId field rather than the key.
				// Returning right after means at most one base is raised per call.
				this._g4.context.storage._set(global::haxe.root.Array<object>.__hx_cast<object>(new global::haxe.root.Array<object>(new object[]{"map", "items", global::haxe.root.Std.@string(((int) (global::haxe.lang.Runtime.getField_f(mi, "itemId", 151629774, true)) )), "level"})), ((int) (( (int)(global::haxe.lang.Runtime.getField_f(mi, "level", 1919096196, true)) + (int)(1) )) ));
				return default(object);
			}
			
			return default(object);
		}
		
		
		/// <summary>
		/// The offers module whose context supplies the storage and defs used above.
		/// </summary>
		public global::evtedor.modules.OffersModule _g4;
		
	}
	
}

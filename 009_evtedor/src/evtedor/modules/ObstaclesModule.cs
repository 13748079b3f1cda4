/*
 * Clears an obstacle from the map. It looks up the map item and its definition, enforces the
 * level's optional restriction, charges the clear cost, grants the reward, removes the item and
 * records an event. All of this goes through the context, whose storage, defs, modules, mapStorage
 * and commandEvents must be set before clear runs. The remaining overrides expose the context
 * field and the clear method to the Haxe reflection layer by name hash.
 */
using System;
using haxe.root;

namespace evtedor.modules {
	public class ObstaclesModule : global::haxe.lang.HxObject {
		public    ObstaclesModule(global::haxe.lang.EmptyObject empty) {
		}
		
		
		public    ObstaclesModule(global::evtedor.Context ctx) {
			global::evtedor.modules.ObstaclesModule.__hx_ctor_evtedor_modules_ObstaclesModule(this, ctx);
		}
		
		
		public static   void __hx_ctor_evtedor_modules_ObstaclesModule(global::evtedor.modules.ObstaclesModule __hx_this, global::evtedor.Context ctx) {
			__hx_this.context = ctx;
		}
		
		
		public    global::evtedor.Context context = default(global::evtedor.Context);
		
		/// <summary>
		/// The steps run in a fixed order. The restriction check comes before any resource change,
		/// the cost is spent before the reward is added, and the item is deleted and the event
		/// pushed only after both. spendReal is passed only to spendResources.
		/// </summary>
		public virtual   void clear(int itemId, double time, bool spendReal) {
			// Items are keyed by the id as a string, so item 42 is read from the path map, items,
			// "42". A missing item throws at once with a location message rather than failing
			// later on a null.
			object item = this.context.storage._get(new global::haxe.root.Array(new object[]{"map", "items", global::haxe.root.Std.@string(itemId)}));
			if (( item == default(object) )) {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/ObstaclesModule.hx:13: characters 19-64)");
			}
			
			// The definition is looked up under mapItems by the item's defId, and a missing one
			// throws the same way.
			object def = this.context.defs._get(new global::haxe.root.Array(new object[]{"mapItems", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(item, "defId", 1461859584, true))}));
			if (( def == default(object) )) {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/ObstaclesModule.hx:15: characters 18-63)");
			}
			
			object _def = global::evtedor.CastTools.to_ObstacleDef(def);
			// item.level is read as a number and truncated to an int index into the definition's
			// levels, so level 0 selects the first entry.
			object level = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(_def, "levels", 609205871, true)) ).__get(( ( int ) (global::haxe.lang.Runtime.getField_f(item, "level", 1919096196, true)) ));
			// Only levels whose clear block has a restriction field are checked; the others go
			// straight to spending.
			if (global::haxe.root.Reflect.hasField(global::haxe.lang.Runtime.getField(level, "clear", 1213952397, true), "restriction")) {
				this.context.modules.restrictions.ensureRestrictionsMet(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(level, "clear", 1213952397, true), "restriction", 996864012, true));
			}
			
			// The same reason, tagged with the item's defId, is used for both the spend and the
			// add.
			global::evtedor.ResourceChangeReason reason = global::evtedor.ResourceChangeReason.@ObstacleClear(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(item, "defId", 1461859584, true)));
			this.context.modules.player.spendResources(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(level, "clear", 1213952397, true), "cost", 1103412813, true), reason, spendReal);
			// The reward comes from indexing levels again with the same item level, which gives
			// the same level object as above.
			this.context.modules.player.addResources(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(_def, "levels", 609205871, true)) ).__get(( ( int ) (global::haxe.lang.Runtime.getField_f(item, "level", 1919096196, true)) )), "clear", 1213952397, true), "reward", 186260335, true), reason);
			// The item is removed through mapStorage by id, not through the storage path used for
			// the lookup.
			this.context.mapStorage.deleteItem(itemId);
			this.context.commandEvents.events.push(global::evtedor.Event.@ClearObstacle(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(item, "defId", 1461859584, true))));
		}
		
		
		public override   object __hx_setField(string field, int hash, object @value, bool handleProperties) {
			switch (hash) {
				case 427267567:
				{
					this.context = ((global::evtedor.Context) (@value) );
					return @value;
				}
				
				
				default:
				{
					return base.__hx_setField(field, hash, @value, handleProperties);
				}
				
			}
		}
		
		
		/// <summary>
		/// Reading clear yields a new Closure bound to this instance.
		/// </summary>
		public override   object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			switch (hash) {
				case 1213952397:
				{
					return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "clear", 1213952397)) );
				}
				
				
				case 427267567:
				{
					return this.context;
				}
				
				
				default:
				{
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
		}
		
		
		/// <summary>
		/// Arguments are converted positionally to int, double and bool before clear is called.
		/// </summary>
		public override   object __hx_invokeField(string field, int hash, global::haxe.root.Array dynargs) {
			switch (hash) {
				case 1213952397:
				{
					this.clear(global::haxe.lang.Runtime.toInt(dynargs.__get(0)), global::haxe.lang.Runtime.toDouble(dynargs.__get(1)), global::haxe.lang.Runtime.toBool(dynargs.__get(2)));
					break;
				}
				
				
				default:
				{
					return base.__hx_invokeField(field, hash, dynargs);
				}
				
			}
			
			return default(object);
		}
		
		
		public override   void __hx_getFields(global::haxe.root.Array baseArr) {
			baseArr.push("context");
			base.__hx_getFields(baseArr);
		}
		
	}
}

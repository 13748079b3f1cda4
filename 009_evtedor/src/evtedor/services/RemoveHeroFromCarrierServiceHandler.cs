/*
 * Takes a hero off the clan carrier and back into the player's storage. applyResult passes heroId
 * to the static removeFromCarrier, which LeaveClanServiceHandler.leave also calls for every hero.
 * Removal deletes only the hero's mapItemId and reports whether the hero was on the carrier.
 * Records are filed under self.services and read back under the key removeHeroFromCarrier.
 */
using static evtedor.modules.ModuleTools;

namespace evtedor.services {
	/// <summary>
	/// A hero (heroId) left the clan's carrier and is back in the player's storage.
	/// </summary>
	public class RemoveHeroFromCarrierServiceHandler : global::evtedor.EvtedorServiceHandler {
		public RemoveHeroFromCarrierServiceHandler(global::haxe.lang.EmptyObject empty) : base(global::haxe.lang.EmptyObject.EMPTY) {
		}
		
		
		public RemoveHeroFromCarrierServiceHandler(global::evtedor.Context context) : base(global::haxe.lang.EmptyObject.EMPTY) {
			global::evtedor.EvtedorServiceHandler.__hx_ctor_evtedor_EvtedorServiceHandler(this, context);
		}
		
		
		public virtual void applyResult(double time, object data) {
			// The result is ignored, so a hero that is not on the carrier is skipped without
			// error.
			removeFromCarrier(this.context, global::haxe.lang.Runtime.toString(field(data, "heroId")));
		}
		
		
		/// <summary>
		/// Stores the record by id as {id, type, data: {removeHeroFromCarrier: payload}}.
		/// </summary>
		public override void storeResult(object result) {
			string id = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(result, "id", 23515, true));
			// The payload is kept whole under removeHeroFromCarrier; heroId is read only when the
			// record is used.
			object data = new global::haxe.lang.DynamicObject(new int[]{644313072}, new object[]{global::haxe.lang.Runtime.getField(result, "data", 1113806378, true)}, new int[]{}, new double[]{});
			this.context.storage._set(path("self", "services", id), new global::haxe.lang.DynamicObject(new int[]{23515, 1113806378, 1292432058}, new object[]{id, data, global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(result, "type", 1292432058, true))}, new int[]{}, new double[]{}));
		}
		
		
		public override void useResult(string id, double time) {
			object record = this.context.storage._get(path("self", "services", id));
			if (record == null) {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/macro/ServiceHandlerBuilder.hx:47: characters 33-78)");
			}
			
			object stored = global::haxe.lang.Runtime.getField(record, "data", 1113806378, true);
			if (global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(stored).__get(0)) != "removeHeroFromCarrier") {
				throw global::haxe.lang.HaxeException.wrap("Невалидные данные для сервиса с id = " + id + ". Ожидается removeHeroFromCarrier");
			}
			
			this.applyResult(time, global::haxe.lang.Runtime.getField(stored, "removeHeroFromCarrier", 644313072, true));
		}

		/// <summary>
		/// A hero on the carrier has a mapItemId but no mapId; false when the hero was not there.
		/// </summary>
		public static bool removeFromCarrier(global::evtedor.Context context, string heroId) {
			object hero = context.storage._get(path("self", "heroes", heroId));
			// A missing hero, a hero without mapItemId, or one that also has mapId is left
			// untouched and reported false.
			if (hero == null || !global::haxe.root.Reflect.hasField(hero, "mapItemId") || global::haxe.root.Reflect.hasField(hero, "mapId")) {
				return false;
			}
			
			// Deletes just this field by its path, keeping the rest of the hero record.
			context.storage._delete(path("self", "heroes", heroId, "mapItemId"));
			return true;
		}
	}
}

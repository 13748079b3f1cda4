/*
 * Handles the player leaving a clan, either by choice or by being kicked. Records are stored and
 * reused under the key leaveClan, as in the other handlers. applyResult reads the optional kicked
 * flag and calls the static leave, which needs only a Context. leave clears self.clanId and
 * self.clanRole and takes every hero off the clan carrier through
 * RemoveHeroFromCarrierServiceHandler.removeFromCarrier. It then queues a ClanRemoved client event
 * carrying the kicked flag and the ids of the heroes actually removed.
 */
using static evtedor.modules.ModuleTools;

namespace evtedor.services {
	/// <summary>
	/// The player left the clan or was kicked (kicked): the clan is forgotten and its heroes on the
	/// clan's carrier come back.
	/// </summary>
	public class LeaveClanServiceHandler : global::evtedor.EvtedorServiceHandler {
		public LeaveClanServiceHandler(global::haxe.lang.EmptyObject empty) : base(global::haxe.lang.EmptyObject.EMPTY) {
		}
		
		
		public LeaveClanServiceHandler(global::evtedor.Context context) : base(global::haxe.lang.EmptyObject.EMPTY) {
			global::evtedor.EvtedorServiceHandler.__hx_ctor_evtedor_EvtedorServiceHandler(this, context);
		}
		
		
		public virtual void applyResult(double time, object data) {
			// A payload without kicked counts as a voluntary leave (false).
			leave(this.context, toBoolOr(field(data, "kicked"), false));
		}
		
		
		/// <summary>
		/// Stores the record by id as {id, type, data: {leaveClan: payload}}.
		/// </summary>
		public override void storeResult(object result) {
			string id = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(result, "id", 23515, true));
			object data = new global::haxe.lang.DynamicObject(new int[]{1385304173}, new object[]{global::haxe.lang.Runtime.getField(result, "data", 1113806378, true)}, new int[]{}, new double[]{});
			this.context.storage._set(path("self", "services", id), new global::haxe.lang.DynamicObject(new int[]{23515, 1113806378, 1292432058}, new object[]{id, data, global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(result, "type", 1292432058, true))}, new int[]{}, new double[]{}));
		}
		
		
		public override void useResult(string id, double time) {
			object record = this.context.storage._get(path("self", "services", id));
			if (record == null) {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/macro/ServiceHandlerBuilder.hx:47: characters 33-78)");
			}
			
			object stored = global::haxe.lang.Runtime.getField(record, "data", 1113806378, true);
			if (global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(stored).__get(0)) != "leaveClan") {
				throw global::haxe.lang.HaxeException.wrap("Невалидные данные для сервиса с id = " + id + ". Ожидается leaveClan");
			}
			
			this.applyResult(time, global::haxe.lang.Runtime.getField(stored, "leaveClan", 1385304173, true));
		}

		public static bool toBoolOr(object value, bool absent) {
			// Returns absent only for null; any other value, including false or 0, goes through
			// Runtime.toBool.
			return value == null ? absent : global::haxe.lang.Runtime.toBool(value);
		}
		
		
		public static void leave(global::evtedor.Context context, bool kicked) {
			// Each key is deleted only when present, so leaving twice, or leaving without a clan,
			// deletes nothing.
			if (context.storage._get(path("self", "clanId")) != null) {
				context.storage._delete(path("self", "clanId"));
			}
			
			if (context.storage._get(path("self", "clanRole")) != null) {
				context.storage._delete(path("self", "clanRole"));
			}
			
			// Collects only heroes that were really on the carrier. For example, heroes a, b and c
			// where only b has mapItemId and no mapId gives removed = [b].
			global::haxe.root.Array removed = new global::haxe.root.Array<object>(new object[]{});
			object heroes = context.storage._get(path("self", "heroes"));
			// With no heroes object the id list is empty, the loop is skipped and the event
			// carries an empty list.
			global::haxe.root.Array ids = heroes == null ? new global::haxe.root.Array<object>(new object[]{}) : global::haxe.root.Reflect.fields(heroes);
			for (int i = 0; i < ids.length; i++) {
				string heroId = global::haxe.lang.Runtime.toString(ids.__get(i));
				if (global::evtedor.services.RemoveHeroFromCarrierServiceHandler.removeFromCarrier(context, heroId)) {
					removed.push(heroId);
				}
			}
			
			// Queued last, after storage reflects the leave, and pushed even when nothing was
			// deleted or removed.
			context.storage.changes.push(global::elravan.core.Change.ClientEvent(global::evtedor.ClientEvent.ClanRemoved(kicked, removed)));
		}
	}
}

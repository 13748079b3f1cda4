/*
 * Handles the service result that removes the player from a locked clan. storeResult keeps the
 * payload under self.services.<id>. useResult reads it back, checks that it is a clanLocked
 * record, and calls applyResult, which passes only the context and true to
 * LeaveClanServiceHandler.leave.
 */
using static evtedor.modules.ModuleTools;

namespace evtedor.services {
	/// <summary>
	/// The player's clan was locked: the player is out of it as if kicked.
	/// </summary>
	public class ClanLockedServiceHandler : global::evtedor.EvtedorServiceHandler {
		public ClanLockedServiceHandler(global::haxe.lang.EmptyObject empty) : base(global::haxe.lang.EmptyObject.EMPTY) {
		}
		
		
		public ClanLockedServiceHandler(global::evtedor.Context context) : base(global::haxe.lang.EmptyObject.EMPTY) {
			global::evtedor.EvtedorServiceHandler.__hx_ctor_evtedor_EvtedorServiceHandler(this, context);
		}
		
		
		public virtual void applyResult(double time, object data) {
			// Neither time nor the payload is read; all the work happens in the shared leave
			// routine.
			global::evtedor.services.LeaveClanServiceHandler.leave(this.context, true);
		}
		
		
		/// <summary>
		/// Stores the record by id as {id, type, data: {clanLocked: payload}}.
		/// </summary>
		public override void storeResult(object result) {
			string id = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(result, "id", 23515, true));
			// The payload is wrapped under the single key clanLocked, which useResult expects
			// back.
			object data = new global::haxe.lang.DynamicObject(new int[]{1935041920}, new object[]{global::haxe.lang.Runtime.getField(result, "data", 1113806378, true)}, new int[]{}, new double[]{});
			// The record is kept by service id until used; storing the same id again replaces it.
			this.context.storage._set(path("self", "services", id), new global::haxe.lang.DynamicObject(new int[]{23515, 1113806378, 1292432058}, new object[]{id, data, global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(result, "type", 1292432058, true))}, new int[]{}, new double[]{}));
		}
		
		
		public override void useResult(string id, double time) {
			object record = this.context.storage._get(path("self", "services", id));
			// An id with no stored record throws.
			if (record == null) {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/macro/ServiceHandlerBuilder.hx:47: characters 33-78)");
			}
			
			object stored = global::haxe.lang.Runtime.getField(record, "data", 1113806378, true);
			// Only the first key of the stored data is tested, so data wrapped by another handler
			// is rejected.
			if (global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(stored).__get(0)) != "clanLocked") {
				throw global::haxe.lang.HaxeException.wrap("Невалидные данные для сервиса с id = " + id + ". Ожидается clanLocked");
			}
			
			// The payload is unwrapped and applied; the record itself is left in storage by this
			// method.
			this.applyResult(time, global::haxe.lang.Runtime.getField(stored, "clanLocked", 1935041920, true));
		}
	}
}

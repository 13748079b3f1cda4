/*
 * Releases a mine cell when the player's hold on it runs out. applyResult passes the payload's
 * cellId to the static releaseMine, which MineLostServiceHandler also calls. releaseMine clears
 * the cell's ownership fields and reports whether it did. Records are stored and reused under the
 * key mineExpire, as in the other handlers.
 */
using static evtedor.modules.ModuleTools;

namespace evtedor.services {
	/// <summary>
	/// The time the player held a mine (cellId) is over: the mine is released.
	/// </summary>
	public class MineExpireServideHandler : global::evtedor.EvtedorServiceHandler {
		public MineExpireServideHandler(global::haxe.lang.EmptyObject empty) : base(global::haxe.lang.EmptyObject.EMPTY) {
		}
		
		
		public MineExpireServideHandler(global::evtedor.Context context) : base(global::haxe.lang.EmptyObject.EMPTY) {
			global::evtedor.EvtedorServiceHandler.__hx_ctor_evtedor_EvtedorServiceHandler(this, context);
		}
		
		
		public virtual void applyResult(double time, object data) {
			// The boolean from releaseMine is ignored here, so an expiry for a cell that is not
			// held changes nothing and raises no error.
			releaseMine(this.context, global::haxe.lang.Runtime.toString(field(data, "cellId")));
		}
		
		
		/// <summary>
		/// Stores the record by id as {id, type, data: {mineExpire: payload}}.
		/// </summary>
		public override void storeResult(object result) {
			string id = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(result, "id", 23515, true));
			object data = new global::haxe.lang.DynamicObject(new int[]{1500214994}, new object[]{global::haxe.lang.Runtime.getField(result, "data", 1113806378, true)}, new int[]{}, new double[]{});
			this.context.storage._set(path("self", "services", id), new global::haxe.lang.DynamicObject(new int[]{23515, 1113806378, 1292432058}, new object[]{id, data, global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(result, "type", 1292432058, true))}, new int[]{}, new double[]{}));
		}
		
		
		public override void useResult(string id, double time) {
			object record = this.context.storage._get(path("self", "services", id));
			if (record == null) {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/macro/ServiceHandlerBuilder.hx:47: characters 33-78)");
			}
			
			object stored = global::haxe.lang.Runtime.getField(record, "data", 1113806378, true);
			if (global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(stored).__get(0)) != "mineExpire") {
				throw global::haxe.lang.HaxeException.wrap("Невалидные данные для сервиса с id = " + id + ". Ожидается mineExpire");
			}
			
			this.applyResult(time, global::haxe.lang.Runtime.getField(stored, "mineExpire", 1500214994, true));
		}

		/// <summary>
		/// The mine's cell loses the player's ownership (playerId, mineLevel); false when it was not
		/// the player's.
		/// </summary>
		public static bool releaseMine(global::evtedor.Context context, string cellId) {
			object cell = context.storage._get(path("self", "globalMap", "openCells", cellId));
			// A cell that is not open, or has no playerId, is left as it is and reported as false.
			// For example, a cell already released by an earlier expiry returns false.
			if (cell == null || !global::haxe.root.Reflect.hasField(cell, "playerId")) {
				return false;
			}
			
			// The copy is edited and then written back as a single replacement of the cell.
			cell = global::elravan.core.CopyObject.copyObjectDynamic(cell);
			global::haxe.root.Reflect.deleteField(cell, "playerId");
			// mineLevel goes along with playerId, so a released cell keeps neither.
			global::haxe.root.Reflect.deleteField(cell, "mineLevel");
			context.storage._set(path("self", "globalMap", "openCells", cellId), cell);
			// True means the ownership fields were removed and the cell was written back.
			return true;
		}
	}
}

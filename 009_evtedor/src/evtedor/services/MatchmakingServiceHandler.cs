/*
 * Merges an opponent found by the server into an open cell of the global map. applyResult copies
 * the cell at self.globalMap.openCells.<cellId> and overwrites it with every field of the payload.
 * It drops npcMapId when a player map arrives, then writes the copy back. Records are stored and
 * reused under the key matchmaking, as in the other handlers.
 */
using static evtedor.modules.ModuleTools;

namespace evtedor.services {
	/// <summary>
	/// The server found the opponent of a global map cell (cellId, with the opponent's playerId,
	/// playerMapId, level and rating): the cell's record takes them.
	/// </summary>
	public class MatchmakingServiceHandler : global::evtedor.EvtedorServiceHandler {
		public MatchmakingServiceHandler(global::haxe.lang.EmptyObject empty) : base(global::haxe.lang.EmptyObject.EMPTY) {
		}
		
		
		public MatchmakingServiceHandler(global::evtedor.Context context) : base(global::haxe.lang.EmptyObject.EMPTY) {
			global::evtedor.EvtedorServiceHandler.__hx_ctor_evtedor_EvtedorServiceHandler(this, context);
		}
		
		
		public virtual void applyResult(double time, object data) {
			string cellId = global::haxe.lang.Runtime.toString(field(data, "cellId"));
			object cell = this.context.storage._get(path("self", "globalMap", "openCells", cellId));
			// Matchmaking applies only to a cell already opened; an unknown cellId throws instead
			// of creating the cell.
			if (cell == null) {
				throw error("Клетка " + cellId + " не открыта");
			}
			
			// Changes go to a copy that replaces the stored cell in a single _set.
			cell = global::elravan.core.CopyObject.copyObjectDynamic(cell);
			global::haxe.root.Array names = global::haxe.root.Reflect.fields(data);
			// Every payload field is copied, cellId included. For example, {cellId: c1, playerId:
			// p, level: 5} sets those three fields on the cell and keeps its other fields.
			for (int i = 0; i < names.length; i++) {
				string name = global::haxe.lang.Runtime.toString(names.__get(i));
				global::haxe.root.Reflect.setField(cell, name, field(data, name));
			}
			
			// An opponent's player map replaces an NPC map: a cell with npcMapId loses it only
			// when the payload carries playerMapId.
			if (global::haxe.root.Reflect.hasField(cell, "npcMapId") && global::haxe.root.Reflect.hasField(data, "playerMapId")) {
				global::haxe.root.Reflect.deleteField(cell, "npcMapId");
			}
			
			// Written back even when the payload had no fields beyond cellId.
			this.context.storage._set(path("self", "globalMap", "openCells", cellId), cell);
		}
		
		
		/// <summary>
		/// Stores the record by id as {id, type, data: {matchmaking: payload}}.
		/// </summary>
		public override void storeResult(object result) {
			string id = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(result, "id", 23515, true));
			object data = new global::haxe.lang.DynamicObject(new int[]{156730800}, new object[]{global::haxe.lang.Runtime.getField(result, "data", 1113806378, true)}, new int[]{}, new double[]{});
			this.context.storage._set(path("self", "services", id), new global::haxe.lang.DynamicObject(new int[]{23515, 1113806378, 1292432058}, new object[]{id, data, global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(result, "type", 1292432058, true))}, new int[]{}, new double[]{}));
		}
		
		
		public override void useResult(string id, double time) {
			object record = this.context.storage._get(path("self", "services", id));
			if (record == null) {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/macro/ServiceHandlerBuilder.hx:47: characters 33-78)");
			}
			
			object stored = global::haxe.lang.Runtime.getField(record, "data", 1113806378, true);
			if (global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(stored).__get(0)) != "matchmaking") {
				throw global::haxe.lang.HaxeException.wrap("Невалидные данные для сервиса с id = " + id + ". Ожидается matchmaking");
			}
			
			this.applyResult(time, global::haxe.lang.Runtime.getField(stored, "matchmaking", 156730800, true));
		}
	}
}

/*
 * Applies a stored battle result to the player's state and trims hero tombs. storeResult saves the
 * payload under self.services.<id>, wrapped in a one-key object. useResult later reads it back,
 * checks that the key belongs to this handler, and hands the payload to applyResult. applyResult
 * changes resources, rating, stored damage, reports, tombs and events in a fixed order, skipping
 * each step whose field is absent.
 */
using static evtedor.modules.ModuleTools;

namespace evtedor.services {
	/// <summary>
	/// Another player attacked the player's base: the report joins the battle reports, the lost
	/// resources and rating go, the heroes who fell leave tombs (heroTombs: coords, rarity), the
	/// buildings' damage waits in lastBattleResult for the next session, and a held base counts as
	/// defended.
	/// </summary>
	public class BattleResultServiceHandler : global::evtedor.EvtedorServiceHandler {
		public BattleResultServiceHandler(global::haxe.lang.EmptyObject empty) : base(global::haxe.lang.EmptyObject.EMPTY) {
		}
		
		
		public BattleResultServiceHandler(global::evtedor.Context context) : base(global::haxe.lang.EmptyObject.EMPTY) {
			global::evtedor.EvtedorServiceHandler.__hx_ctor_evtedor_EvtedorServiceHandler(this, context);
		}
		
		
		public virtual void applyResult(double time, object data) {
			object lost = field(data, "lostResources");
			if (lost != null) {
				// The lost resources are taken with reason BattleLossApply.
				this.context.modules.player.removeResources(lost, global::evtedor.ResourceChangeReason.BattleLossApply);
			}
			
			int lostRating = toInt(field(data, "lostRating"));
			if (lostRating != 0) {
				// lostRating is given as a positive loss, so it is applied negated; 0 changes
				// nothing.
				this.context.modules.player.changeRating(-lostRating);
			}
			
			if (field(data, "damage") != null) {
				// This overwrites any earlier lastBattleResult, so only the latest battle's damage
				// waits.
				this.context.storage._set(path("self", "lastBattleResult"), obj("damage", field(data, "damage")));
			}
			
			if (field(data, "battleReport") != null) {
				this.context.modules.battleReports.addReport(global::elravan.core.CopyObject.copyObjectDynamic(field(data, "battleReport")));
			}
			
			global::haxe.root.Array tombs = (global::haxe.root.Array) field(data, "heroTombs");
			for (int i = 0; tombs != null && i < tombs.length; i++) {
				this.context.modules.map.createHeroTomb(time, field(tombs.__get(i), "coords"), global::haxe.lang.Runtime.toString(field(tombs.__get(i), "rarity")));
			}
			
			// Trimming runs after new tombs are created, and even when none came, so the cap holds
			// across the whole map.
			this.updateHeroTombs();
			// A missing defended flag counts as false.
			if (global::haxe.lang.Runtime.toBool(field(data, "defended") ?? false)) {
				this.context.commandEvents.events.push(global::evtedor.Event.DefendBase);
			}
		}
		
		
		/// <summary>
		/// At most commonVariables.maxHeroTombs tombs stay on the map: the newest.
		/// </summary>
		public virtual void updateHeroTombs() {
			object items = this.context.storage._get(path("map", "items"));
			global::haxe.root.Array tombs = new global::haxe.root.Array<object>(new object[]{});
			global::haxe.root.Array ids = items == null ? new global::haxe.root.Array<object>(new object[]{}) : global::haxe.root.Reflect.fields(items);
			for (int i = 0; i < ids.length; i++) {
				object item = field(items, global::haxe.lang.Runtime.toString(ids.__get(i)));
				if (global::evtedor.CastTools.as_HeroTomb(item) != null) {
					tombs.push(item);
				}
			}
			
			tombs.sort(new global::evtedor.services.BattleResultServiceHandler_updateHeroTombs_154__Fun());
			// When maxHeroTombs is unset, the limit is the tomb count itself, so nothing is
			// deleted.
			int max = toInt(this.context.defs._get(path("commonVariables", "maxHeroTombs")), tombs.length);
			// Example: with maxHeroTombs 3 and 5 tombs, the tombs sorted to positions 3 and 4 are
			// deleted.
			for (int i = max; i < tombs.length; i++) {
				this.context.mapStorage.deleteItem(toInt(field(tombs.__get(i), "itemId")));
			}
		}
		
		
		/// <summary>
		/// Stores the record by id as {id, type, data: {battleResult: payload}}.
		/// </summary>
		public override void storeResult(object result) {
			string id = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(result, "id", 23515, true));
			// The payload is wrapped in a one-key object named after this service, the key
			// useResult checks.
			object data = new global::haxe.lang.DynamicObject(new int[]{2097765429}, new object[]{global::haxe.lang.Runtime.getField(result, "data", 1113806378, true)}, new int[]{}, new double[]{});
			// A second result with the same id overwrites the stored record.
			this.context.storage._set(path("self", "services", id), new global::haxe.lang.DynamicObject(new int[]{23515, 1113806378, 1292432058}, new object[]{id, data, global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(result, "type", 1292432058, true))}, new int[]{}, new double[]{}));
		}
		
		
		public override void useResult(string id, double time) {
			object record = this.context.storage._get(path("self", "services", id));
			// Using an id that was never stored throws.
			if (record == null) {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/macro/ServiceHandlerBuilder.hx:47: characters 33-78)");
			}
			
			object stored = global::haxe.lang.Runtime.getField(record, "data", 1113806378, true);
			// Only the first key of the stored data is compared, so a record saved by another
			// handler is refused.
			if (global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(stored).__get(0)) != "battleResult") {
				throw global::haxe.lang.HaxeException.wrap("Невалидные данные для сервиса с id = " + id + ". Ожидается battleResult");
			}
			
			// The unwrapped payload is applied with the caller's time.
			this.applyResult(time, global::haxe.lang.Runtime.getField(stored, "battleResult", 2097765429, true));
		}
	}
}

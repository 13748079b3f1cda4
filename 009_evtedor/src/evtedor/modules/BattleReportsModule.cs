/*
 * Stores battle reports under ascending numeric ids and trims the oldest once there are too many.
 * addReport assigns the id, writes the report and evicts old ones. forReportsOfTypes is the shared
 * walk behind marking reports viewed and removing them, filtering on each report's type field. The
 * test methods create or duplicate reports through addReport, so they get ids and trimming like
 * real ones.
 */
using static evtedor.modules.ModuleTools;

namespace evtedor.modules {
	/// <summary>
	/// Reports of battles fought against the player (self.battleReports.id, numbered by
	/// self.lastBattleReportId), at most commonVariables.maxBattleReportsCount of them.
	/// </summary>
	public class BattleReportsModule : global::haxe.lang.HxObject {
		public BattleReportsModule(global::evtedor.Context context) {
			this.context = context;
		}
		
		
		public global::evtedor.Context context;
		
		public virtual void addReport(object report) {
			// The id written into the report and into lastBattleReportId is one past the last id
			// handed out, so ids keep rising even after old reports are deleted.
			int id = toInt(this.context.storage._get(path("self", "lastBattleReportId"))) + 1;
			global::haxe.root.Reflect.setField(report, "id", id);
			this.context.storage._set(path("self", "lastBattleReportId"), id);
			this.context.storage._set(path("self", "battleReports", global::haxe.root.Std.@string(id)), report);
			global::haxe.root.Array ids = global::haxe.root.Reflect.fields(this.context.storage._get(path("self", "battleReports")));
			int max = toInt(this.context.defs._get(path("commonVariables", "maxBattleReportsCount")), 20);
			int oldest = id;
			// Each pass scans every id for the smallest number and removes it from both the id
			// list and storage. It then resets oldest to the new id for the next scan. With max 20
			// and ids 5 to 25, one pass removes report 5.
			while (ids.length > max) {
				for (int i = 0; i < ids.length; i++) {
					oldest = global::System.Math.Min(oldest, global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(global::haxe.lang.Runtime.toString(ids.__get(i)))));
				}
				
				ids.remove(global::haxe.root.Std.@string(oldest));
				this.context.storage._delete(path("self", "battleReports", global::haxe.root.Std.@string(oldest)));
				oldest = id;
			}
		}
		
		
		public virtual void markReportsAsViewed(global::haxe.root.Array types) {
			this.forReportsOfTypes(types, (id, report) => this.context.storage._set(path("self", "battleReports", id, "viewed"), true));
		}
		
		
		public virtual void removeReports(global::haxe.root.Array types) {
			this.forReportsOfTypes(types, (id, report) => this.context.storage._delete(path("self", "battleReports", id)));
		}
		
		
		public virtual void forReportsOfTypes(global::haxe.root.Array types, global::System.Action<string, object> action) {
			object reports = this.context.storage._get(path("self", "battleReports"));
			// The ids and the reports object are read once before any action runs, so
			// removeReports can delete entries without changing the list being walked.
			global::haxe.root.Array ids = reports == null ? new global::haxe.root.Array<object>(new object[]{}) : global::haxe.root.Reflect.fields(reports);
			for (int i = 0; i < ids.length; i++) {
				string id = global::haxe.lang.Runtime.toString(ids.__get(i));
				object report = field(reports, id);
				if (types.indexOf(field(report, "type"), null) != -1) {
					action(id, report);
				}
			}
		}
		
		
		public virtual object calculateBattleReportRewardResourceWithBonus(int battleReportId) {
			return global::evtedor.modules.BattleModule.withBonus(this.context, this.context.storage._get(path("self", "battleReports", global::haxe.root.Std.@string(battleReportId), "battleReward", "resources")));
		}
		
		
		public virtual void testAddReport(double time, string type, bool success) {
			this.addReport(obj("type", type, "time", time, "success", success, "viewed", false, "cellId", "", "reward", new global::haxe.root.Array<object>(new object[]{})));
		}
		
		
		public virtual void test_cloneLastBattleReport(int count) {
			object last = this.context.storage._get(path("self", "battleReports", global::haxe.root.Std.@string(toInt(this.context.storage._get(path("self", "lastBattleReportId"))))));
			// last is read once, so every clone comes from the same report, and addReport sets a
			// fresh id on each copy.
			for (int i = 0; last != null && i < count; i++) {
				this.addReport(global::elravan.core.CopyObject.copyObjectDynamic(last));
			}
		}
	}
}

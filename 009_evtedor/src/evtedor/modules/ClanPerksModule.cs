using static evtedor.modules.ModuleTools;

namespace evtedor.modules {
	/// <summary>
	/// The clan's perk trees (defs clanPerksTrees.treeId: rootPackIds, packs.packId: grades,
	/// prevPackIds). The grades the clan has researched are self.clanPerksTrees.treeId.packId (the last
	/// grade index reached); the server grants them through the addClanPerk service.
	/// </summary>
	public class ClanPerksModule : global::haxe.lang.HxObject {
		public ClanPerksModule(global::evtedor.Context context) {
			this.context = context;
		}
		
		
		public global::evtedor.Context context;
		
		public virtual void addGrade(string treeId, string packId, int gradeIndex) {
			global::haxe.root.Array grades = (global::haxe.root.Array) this.context.defs._get(path("clanPerksTrees", treeId, "packs", packId, "grades"));
			if (grades == null || gradeIndex < 0 || gradeIndex >= grades.length) {
				throw error("Нет уровня " + gradeIndex + " у перка " + treeId + "." + packId);
			}
			
			if (gradeIndex > toInt(this.context.storage._get(path("self", "clanPerksTrees", treeId, packId)), -1)) {
				this.context.storage._set(path("self", "clanPerksTrees", treeId, packId), gradeIndex);
			}
		}
		
		
		/// <summary>
		/// A pack can be researched while it has grades left and it is a root of its tree or one
		/// of the packs before it is researched to its last grade.
		/// </summary>
		public virtual bool isClanPerkPackAvailable(string treeId, string packId) {
			object tree = this.context.defs._get(path("clanPerksTrees", treeId));
			object pack = field(field(tree, "packs"), packId);
			if (pack == null || this.isComplete(treeId, packId)) {
				return false;
			}
			
			global::haxe.root.Array roots = (global::haxe.root.Array) field(tree, "rootPackIds");
			if (roots != null && roots.indexOf(packId, null) != -1) {
				return true;
			}
			
			global::haxe.root.Array prev = (global::haxe.root.Array) field(pack, "prevPackIds");
			for (int i = 0; prev != null && i < prev.length; i++) {
				if (this.isComplete(treeId, global::haxe.lang.Runtime.toString(prev.__get(i)))) {
					return true;
				}
			}
			
			return false;
		}
		
		
		public virtual bool isComplete(string treeId, string packId) {
			global::haxe.root.Array grades = (global::haxe.root.Array) this.context.defs._get(path("clanPerksTrees", treeId, "packs", packId, "grades"));
			return grades != null && toInt(this.context.storage._get(path("self", "clanPerksTrees", treeId, packId)), -1) >= grades.length - 1;
		}
	}
}

using static evtedor.modules.ModuleTools;

namespace evtedor.modules {
	/// <summary>
	/// The player's clan: creating one (asked of the server, paid when the createClan service
	/// confirms it), joining (self.clanId, clanRole, clanJoinCooldowns), clan levels (defs
	/// clanLevels) and the squads of clan war attacks (self.clanWarSquads.attackId.squadId).
	/// </summary>
	public class ClanModule : global::haxe.lang.HxObject {
		public ClanModule(global::evtedor.Context context) {
			this.context = context;
		}
		
		
		public global::evtedor.Context context;
		
		/// <summary>
		/// Checks what the client can check (no clan yet, a name, the creation cost payable) and
		/// asks the server to create the clan; the cost is paid when the server's answer comes.
		/// </summary>
		public virtual void createClan(double time, string name, string desc, bool open, int minLevel, int minRating, int logo, bool spendReal) {
			if (this.context.storage._get(path("self", "clanId")) != null) {
				throw error("Игрок уже в клане");
			}
			
			if (name == null || name.Trim().Length == 0) {
				throw error("Пустое название клана");
			}
			
			object missing = this.context.modules.player.haveResources(this.context.defs._get(path("clan", "creationCost")));
			if (missing != null && (!spendReal || this.context.modules.resourceExchange.getResourcesCost(missing) > toInt(this.context.storage._get(path("self", "player", "resources", "real"))))) {
				throw error("Недостаточно ресурсов");
			}
			
			string userId = global::haxe.lang.Runtime.toString(this.context.storage._get(path("self", "userId")));
			this.context.storage.changes.push(global::elravan.core.Change.CreateService("createClan", "player", userId, obj("name", name, "desc", desc, "open", open, "minLevel", minLevel, "minRating", minRating, "logo", logo, "spendReal", spendReal, "time", time)));
		}
		
		
		/// <summary>
		/// The player is in the clan now: its id is kept unless already there (a joining member gets the soldier role)
		/// and the client hears of it.
		/// </summary>
		public virtual void applyClanJoin(object clanInfo, bool join) {
			string clanId = global::haxe.lang.Runtime.toString(field(clanInfo, "id"));
			if (!object.Equals(this.context.storage._get(path("self", "clanId")), clanId)) {
				this.context.storage._set(path("self", "clanId"), clanId);
			}
			
			if (this.context.storage._get(path("self", "clanRole")) == null || join) {
				this.context.storage._set(path("self", "clanRole"), join ? "soldier" : "leader");
			}
			
			if (this.context.storage._get(path("self", "clanJoinCooldowns", clanId)) != null) {
				this.context.storage._delete(path("self", "clanJoinCooldowns", clanId));
			}
			
			this.context.storage.changes.push(global::elravan.core.Change.ClientEvent(global::evtedor.ClientEvent.ClanCreated(clanInfo, join)));
		}
		
		
		public virtual void clearExpiredClanJoinCooldowns(double time) {
			object cooldowns = this.context.storage._get(path("self", "clanJoinCooldowns"));
			global::haxe.root.Array ids = cooldowns == null ? new global::haxe.root.Array<object>(new object[]{}) : global::haxe.root.Reflect.fields(cooldowns);
			for (int i = 0; i < ids.length; i++) {
				string id = global::haxe.lang.Runtime.toString(ids.__get(i));
				if (toDouble(field(cooldowns, id)) <= time) {
					this.context.storage._delete(path("self", "clanJoinCooldowns", id));
				}
			}
		}
		
		
		public virtual void setClanWarHero(int attackId, int squadId, string heroId) {
			if (heroId != null && this.context.storage._get(path("self", "heroes", heroId)) == null) {
				throw error("Нет героя " + heroId);
			}
			
			this.context.storage._set(path("self", "clanWarSquads", global::haxe.root.Std.@string(attackId), global::haxe.root.Std.@string(squadId), "heroId"), heroId);
		}
		
		
		public virtual void setClanWarUnits(int attackId, int squadId, string unitId, bool spendReal) {
			object recruit = this.calculateClanWarUnitRecruit(attackId, squadId, unitId);
			this.context.modules.player.spendResources(field(recruit, "cost"), global::evtedor.ResourceChangeReason.ClanSquadRecruit(unitId), spendReal);
			this.context.storage._set(path("self", "clanWarSquads", global::haxe.root.Std.@string(attackId), global::haxe.root.Std.@string(squadId), "units"), obj("defId", unitId, "count", field(recruit, "count")));
		}
		
		
		/// <summary>
		/// How many of the unit fill a clan war squad (defs clan.warSquadCapacity over the unit's
		/// requiredSpace) and what they cost at the player's unit level.
		/// </summary>
		public virtual object calculateClanWarUnitRecruit(int attackId, int squadId, string unitId) {
			int capacity = toInt(this.context.defs._get(path("clan", "warSquadCapacity")), 10);
			int count = capacity / global::System.Math.Max(1, toInt(this.context.defs._get(path("units", unitId, "requiredSpace")), 1));
			object unitLevel = this.context.modules.units.unitLevel(unitId);
			return obj("count", count, "cost", global::evtedor.ResourceTools.mul(field(unitLevel, "buyCost"), count));
		}
		
		
		public virtual int getClanLevel(int exp) {
			global::haxe.root.Array levels = (global::haxe.root.Array) this.context.defs._get(path("clanLevels"));
			int level = 0;
			for (int i = 0; levels != null && i < levels.length; i++) {
				if (exp >= toInt(field(levels.__get(i), "exp"))) {
					level = i;
				}
			}
			
			return level;
		}
		
		
		public virtual int getAttacksCountPerWar() {
			return toInt(this.context.defs._get(path("clan", "attacksPerWar")), 1);
		}
		
		
		/// <summary>
		/// A clan war point for each percent of the carrier's HQ health the attack took.
		/// </summary>
		public virtual int calcPointsForCarrierDamage(int initialHqHpPercent, int resultingHqHpPercent) {
			return global::System.Math.Max(0, initialHqHpPercent - resultingHqHpPercent);
		}
	}
}
